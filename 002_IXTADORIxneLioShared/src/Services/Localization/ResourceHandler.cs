namespace IXTADOR.IxneLio.Shared.Services.Localization
{
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Resources;

    using Newtonsoft.Json;

    using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;

    /// <summary>
    /// The resource accessor.
    /// </summary>
    public partial class ResourceHandler : IResourceHandler
    {
        #region Fields

        /// <summary>
        /// The _resources.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> _resources;

        /// <summary>
        /// The user settings service.
        /// </summary>
        private readonly IUserSettingsService _userSettings;

        #endregion

        /// <summary>
        /// The texts are read from the embedded Translations.json: key, then language, then text.
        /// </summary>
        public ResourceHandler(IUserSettingsService userSettings)
        {
            _userSettings = userSettings;
            var assembly = typeof(ResourceHandler).GetTypeInfo().Assembly;
            using (var reader = new StreamReader(assembly.GetManifestResourceStream(assembly.GetName().Name + ".Services.Localization.Translations.json")))
            {
                _resources = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(reader.ReadToEnd());
            }
        }
    }
}
