/*
 * A binding converter that maps a bool to an edit text input type. False gives masked password
 * text and true gives visible password text. Both combine ClassText with a password variation, and
 * a dictionary built once in the constructor holds both cases.
 */
namespace IXTADOR.IxneLio.Android.Controls
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using global::Android.Text;
	using Cirrious.CrossCore.Converters;

	public class PasswordInputTypeValueConverter : MvxValueConverter<bool, InputTypes>
	{
		private readonly IDictionary<bool, InputTypes> drawables;

		protected override InputTypes Convert(bool value, Type targetType, object parameter, CultureInfo culture)
		{
			return this.drawables[value];
		}

		public PasswordInputTypeValueConverter()
		{
			var dictionary = new Dictionary<bool, InputTypes>();
			dictionary.Add(false, InputTypes.ClassText | InputTypes.TextVariationPassword);
			dictionary.Add(true, InputTypes.ClassText | InputTypes.TextVariationVisiblePassword);
			drawables = dictionary;
		}
	}
}
