/*
 * Builds an image source string for an MvvmCross binding from a Training by putting "res:" before
 * its image filename, so a filename x becomes "res:x".
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore.Converters;
using IXTADOR.IxneLio.Shared.Model;

namespace IXTADOR.IxneLio.Android.Controls
{
	public class TrainingImageConverter : MvxValueConverter<Training, string>
	{
		protected override string Convert(Training value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return string.Format("res:{0}", value.ImageFilename);
		}
	}
}
