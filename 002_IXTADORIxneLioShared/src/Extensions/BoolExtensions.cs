/*
 * Turns a boolean into localized yes or no text using the optionYes and optionNo keys of the
 * IResourceHandler, which is resolved from Mvx on each call.
 */
namespace IXTADOR.IxneLio.Shared.Extensions
{
	using System;
	using IXTADOR.IxneLio.Shared.Services.Localization;
	using Cirrious.CrossCore;

	public static class BoolExtensions
	{
		public static String ConvertToText(this Boolean value)
		{
			var resourceHandler = Mvx.Resolve<IResourceHandler>();
			return value ? resourceHandler.GetString("optionYes") : resourceHandler.GetString("optionNo");
		}
	}
}
