/*
 * Picks the thumbnail drawable id for a Training in MvvmCross bindings. Trainings that are free or
 * unlocked get the play thumbnail, and all others get the plain one.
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
using IXTADOR.IxneLio.Android;

namespace IXTADOR.IxneLio.Android.Controls
{
	public class TrainingThumbImageConverter : MvxValueConverter<Training, int>
	{
		protected override int Convert(Training value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Either flag is enough on its own.
			if (value.Free || value.Unlocked)
				return Resource.Drawable.thumbnail_play;
			
			return Resource.Drawable.thumbnail;
		}
	}
}
