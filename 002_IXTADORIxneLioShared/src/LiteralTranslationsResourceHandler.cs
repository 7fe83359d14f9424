/*
 * Wraps another IResourceHandler. Keys absent from the translation table go straight to it. Keys
 * found in the table return their template, with each double-braced name replaced by the inner
 * handler's string for that name.
 */
namespace IXTADOR.IxneLio.Shared
{
	using System;
	using System.Collections.Generic;
	using System.Text.RegularExpressions;
	using IXTADOR.IxneLio.Shared.Services.Localization;

	public class LiteralTranslationsResourceHandler : IResourceHandler
	{
		private readonly IResourceHandler innerResourceHandler;
		private readonly IDictionary<String, String> translations;

		public LiteralTranslationsResourceHandler(IResourceHandler innerResourceHandler, IDictionary<String, String> translations = null)
		{
			this.innerResourceHandler = innerResourceHandler;
			// A null table falls back to the shared LiteralTranslations.Instance.
			this.translations = translations ?? LiteralTranslations.Instance;
		}

		public String GetString(String key)
		{
			String translation;
			if (!this.translations.TryGetValue(key, out translation))
			{
				return this.innerResourceHandler.GetString(key);
			}
			// For example, _WelcomeUser gives "{{Welcome}} {0}!"; if the inner handler returns
			// "Hi" for Welcome, the result is "Hi {0}!". Replaced text is not scanned again, so
			// only one level is expanded.
			return Regex.Replace(translation, @"\{\{(?<literal>[^}]*)\}\}", (match) =>
				{
					return this.innerResourceHandler.GetString(match.Groups["literal"].Value);
				});
		}
	}
}
