/*
 * Supplies version values for HTTP service requests: dictionaries carrying the API or live-event
 * version, and an anonymous body object with the same API version.
 */
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.Business
{
  /// <summary>
  /// Default parameters for every services that perform http requests.
  /// </summary>
  public class ServiceBase
  {
    /// <summary>
    /// Each call builds a new dictionary, so callers can add entries without affecting other
    /// requests.
    /// </summary>
    public static Dictionary<string, string> DefaultParameters()
    {
      var parameters = new Dictionary<string, string> {{"apiVersion", "1.4.0"}};

      return parameters;
    }

    public static Dictionary<string, string> LiveEventParameters()
    {
      var parameters = new Dictionary<string, string>
      {
        {
          "liveEventVersion", "1.0.0"
        }
      };

      return parameters;
    }

    public static object DefaultBody()
    {
      return new
      {
        apiVersion = "1.4.0"
      };
    }
  }
}
