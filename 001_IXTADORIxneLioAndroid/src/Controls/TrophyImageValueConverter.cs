/*
 * Maps a TrophyIcon to a drawable resource id for MvvmCross bindings. Partial-win icons pick one
 * of twelve staged images by win count, using a table the constructor builds once per converter.
 * All other icons are matched on their Kind.
 */
using System;
using System.Collections.Generic;
using Cirrious.CrossCore.Converters;
using IXTADOR.IxneLio.Shared.ViewModels;
using IXTADOR.IxneLio.Android;
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Android.Controls
{
	public class TrophyImageValueConverter : MvxValueConverter<TrophyIcon, int>
	{
		/// <summary>
		/// Keys 1 to 12 are win counts that map to staged partial trophy images; the table is
		/// filled in the constructor and only read after that.
		/// </summary>
		private readonly IDictionary<int, int> partialTrophyImages;

		public TrophyImageValueConverter()
		{
			this.partialTrophyImages = new Dictionary<int, int>
			{
				{ 1, Resource.Drawable.trophy_partial_1 },
				{ 2, Resource.Drawable.trophy_partial_2 },
				{ 3, Resource.Drawable.trophy_partial_3 },
				{ 4, Resource.Drawable.trophy_partial_4 },
				{ 5, Resource.Drawable.trophy_partial_5 },
				{ 6, Resource.Drawable.trophy_partial_6 },
				{ 7, Resource.Drawable.trophy_partial_7 },
				{ 8, Resource.Drawable.trophy_partial_8 },
				{ 9, Resource.Drawable.trophy_partial_9 },
				{ 10, Resource.Drawable.trophy_partial_10 },
				{ 11, Resource.Drawable.trophy_partial_11 },
				{ 12, Resource.Drawable.trophy_partial_12 },
			};
		}

		protected override int Convert(TrophyIcon value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// A null icon yields 0 rather than any drawable id.
			if (value == null)
				return 0;

			// The partial-win subtype is checked before Kind, so for these icons the win count
			// alone decides the image.
			var partialTrophyIcon = value as PartialWinTrophyIcon;

			if (partialTrophyIcon != null)
			{
				int trophyImageResourceId;
				if (partialTrophyImages.TryGetValue(partialTrophyIcon.WinCount, out trophyImageResourceId))
					return trophyImageResourceId;

				// Win counts outside 1 to 12, such as 0 or 15, miss the table and fall back to the
				// twelve-win image.
				return Resource.Drawable.trophy_partial_12;
			}

			// A win shows the full trophy, bronze reuses the twelve-win image and copper the
			// six-win image. Every other kind shows the empty trophy.
			if (value.Kind == TrophyKind.Win)
				return Resource.Drawable.trophy;

			if (value.Kind == TrophyKind.Bronze)
				return Resource.Drawable.trophy_partial_12;

			if (value.Kind == TrophyKind.Copper)
				return Resource.Drawable.trophy_partial_6;

			return Resource.Drawable.trophy_empty;
		}
	}
}
