/*
 * Declares CheckService in the shared business namespace as a public class with no fields, methods
 * or state, so calling code gets no behaviour from it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GameCenterModel = IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using System.Net.Http;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using System.Net.Http.Headers;
using IXTADOR.IxneLio.Shared.Business.Responses;
using IXTADOR.IxneLio.Shared.Business.Settings;

namespace IXTADOR.IxneLio.Shared.Business
{
  public class CheckService
  {
  }
}
