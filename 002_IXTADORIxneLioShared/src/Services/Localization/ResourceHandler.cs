namespace IXTADOR.IxneLio.Shared.Services.Localization
{
    using System.Collections.Generic;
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
    }
}
