/*
 * A binding converter that maps a bool to a password icon. True gives the password drawable and
 * false gives password_hidden. The lookup table is built once in the constructor, and both keys
 * are present, so every input finds a value.
 */
namespace IXTADOR.IxneLio.Android.Controls
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using Cirrious.CrossCore.Converters;
	using Resource = IXTADOR.IxneLio.Android.Resource;

	public class PasswordFormValueConverter : MvxValueConverter<bool, int>
	{
		private readonly IDictionary<bool, int> drawables;

		protected override int Convert(bool value, Type targetType, object parameter, CultureInfo culture)
		{
			return this.drawables[value];
		}

		public PasswordFormValueConverter()
		{
			var dictionary = new Dictionary<bool, int>();
			dictionary.Add(false, Resource.Drawable.password_hidden);
			dictionary.Add(true, Resource.Drawable.password);
			this.drawables = dictionary;
		}
	}
}
