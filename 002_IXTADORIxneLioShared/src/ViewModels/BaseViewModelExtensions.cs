/*
 * Extension helpers for view models. One opens the web page view model by packing HTML and a title
 * into a navigation bundle. The other turns a year string and a month into the first day of that
 * month in UTC.
 */
using System;
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Extensions;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public static class BaseViewModelExtensions
    {
        public static bool ShowWebView(this BaseViewModel vm, string html, string title)
        {
            return vm.ShowViewModel<WebViewModel>(new MvxBundle(new Dictionary<string, string>
			{
				{
					"html",
					html
				},
				{
					"title",
					title
				}
			}));
        }

        public static DateTime? ParseBirthDate(this BaseViewModel vm, string year, int month)
        {
            var intYear = year.AsInteger();
            if (intYear.HasValue)
                return DateTime.SpecifyKind(new DateTime(intYear.Value, month, 1), DateTimeKind.Utc);
            return null;
        }
    }
}
