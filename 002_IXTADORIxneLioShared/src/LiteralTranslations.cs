/*
 * Default table of keys and templates for LiteralTranslationsResourceHandler; a name in double
 * braces is replaced by another resource string, while {0} is left in place.
 */
namespace IXTADOR.IxneLio.Shared
{
	using System;
	using System.Collections.Generic;

	public class LiteralTranslations
	{
		public static readonly IDictionary<String, String> Instance = new Dictionary<String, String>()
		{
			{"_WelcomeUser", "{{Welcome}} {0}!"},
			{"_Identity", "{0}"}
		};
	}
}
