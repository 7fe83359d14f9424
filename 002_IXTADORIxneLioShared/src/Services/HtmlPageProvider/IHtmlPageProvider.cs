/*
 * Returns HTML page strings: an about page built from platform, version and a sponsor flag, plus
 * terms, privacy and rules.
 */
using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared.Services.HtmlPageProvider
{
    public interface IHtmlPageProvider
    {
        string GetAboutApp(Platforms platformType, string versionNumber, bool hideSponsors);
        string GetTerms();
        string GetPrivacy();
        string GetRules();
    }
}
