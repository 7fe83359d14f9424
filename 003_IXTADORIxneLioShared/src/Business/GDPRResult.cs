/*
 * The user's settings list, such as GDPR consents, returned with a status code.
 */
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class GDPRResult : ServiceResult
    {
        public List<UserSettingsResult> SettingsList { get; set; }
    }
}
