/*
 * Serves English HTML pages embedded in the assembly as resources. GetFile turns a file name into
 * a resource name and reads the whole stream. The about pages are chosen by platform, with the
 * version and sponsor-class placeholders filled in. Terms, privacy and rules are returned
 * unchanged.
 */
using System.IO;
using System.Reflection;
using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared.Services.HtmlPageProvider.StaticHtmlPageProvider
{
    public class StaticHtmlPageProvider : IHtmlPageProvider
    {
        private const string AndroidAboutEn = "android_about_en.html";
        private const string IosAboutEn = "ios_about_en.html";
        private const string PrivacyEn = "privacy_en.html";
        private const string TermsEn = "terms_en.html";
        private const string RulesEn = "rules_en.html";
        private const string HideSponsorsClass = "hideSponsor";

        private string GetFile(string fileName)
        {
            var type = typeof(StaticHtmlPageProvider);
            // For an assembly named Foo and terms_en.html, the name is
            // "Foo.Services.HtmlPageProvider.StaticHtmlPageProvider.terms_en.html", which must
            // match the embedded resource name.
            var fullFileName = new AssemblyName(type.GetTypeInfo().Assembly.FullName).Name + string.Format(".Services.HtmlPageProvider.StaticHtmlPageProvider.{0}", fileName);
            var stream = type.GetTypeInfo().Assembly.GetManifestResourceStream(fullFileName);
            // A missing resource gives an empty string, not an exception.
            if (stream == null) return string.Empty;
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        public string GetAboutApp(Platforms platformType, string versionNumber, bool hideSponsors)
        {
            // When sponsors are shown, the placeholder is replaced with nothing.
            var hideSponsorClass = hideSponsors ? HideSponsorsClass : string.Empty;

            switch (platformType)
            {
                case Platforms.Android:
                    // A null versionNumber removes the placeholder, because string.Replace treats
                    // null as empty.
                    return GetFile(AndroidAboutEn).Replace("%%VERSION_NUMBER%%", versionNumber).Replace("%%HIDE_SPONSOR%%", hideSponsorClass);
                case Platforms.Ios:
                    return GetFile(IosAboutEn).Replace("%%VERSION_NUMBER%%", versionNumber).Replace("%%HIDE_SPONSOR%%", hideSponsorClass);
                // Any other platform gets an empty page.
                default:
                    return string.Empty;
            }
        }

        public string GetTerms()
        {
            return GetFile(TermsEn);
        }

        public string GetPrivacy()
        {
            return GetFile(PrivacyEn);
        }

	    public string GetRules()
	    {
		    return GetFile(RulesEn);
	    }
	}
}
