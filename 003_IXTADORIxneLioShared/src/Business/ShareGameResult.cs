using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    /// <summary>
    /// The address where a shared game can be replayed.
    /// </summary>
    public class ShareGameResult : ServiceResult
    {
        [JsonProperty(PropertyName = "url")]
        private string url;

        public string Url()
        {
            return url;
        }
    }
}
