/*
 * Offers the app's supported languages as a single-selection dialog whose values and results are
 * language-code strings. A title read from the navigation bundle under TitleKey becomes a header
 * row. One item per language from the resolved Configuration follows it, each labelled with the
 * resource string whose key is the language code itself.
 */
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Model;
using System.Linq;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Services.Localization;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class LanguageSelectionDialogViewModel : SingleSelectionDialogViewModel<string, string>
    {
		[ViewModelState]
		protected string HeaderText { get; set; }

		public static readonly string TitleKey = "Title"; 
        public LanguageSelectionDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext) : base(dialogService, authenticationContext, false)
        {
        }

		private List<ListItem<string>> _languages;
		protected IEnumerable<ListItem<string>> Languages
    	{
			get
            {
				// Built on first use from services resolved through the Mvx container, then
				// cached; if the configuration lists no languages, the list stays empty and is
				// rebuilt on every access.
				if (_languages != null && _languages.Any())
					return _languages;

				var configuration = Mvx.Resolve<Configuration>();
                var resourceHandler = Mvx.Resolve<IResourceHandler>();
				_languages = new List<ListItem<string>>();
				foreach (var lang in configuration.SupportedLanguages)
					_languages.Add(new ListItem<string>(lang.LanguageCode, resourceHandler.GetString(lang.LanguageCode)));

				return _languages;
			}
		}

		protected override void InitFromBundle(IMvxBundle parameters)
		{
			string title;
			if (parameters.Data.TryGetValue(TitleKey, out title))
				HeaderText = title;
			
			base.InitFromBundle(parameters);
		}

		protected override IEnumerable<ListItem<string>> GetItems()
        {
            // The header row always comes first, even when HeaderText was never set.
            return new[] { ListItem<string>.Header(HeaderText) }.Concat(Languages);
        }

        /// <summary>
        /// Value and result share one type, so the chosen language code is returned unchanged.
        /// </summary>
        protected override string GetSelectedItem(string selectedValue)
        {
            return selectedValue;
        }
    }
}
