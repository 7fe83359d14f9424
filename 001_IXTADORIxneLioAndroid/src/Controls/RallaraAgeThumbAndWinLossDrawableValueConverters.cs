/*
 * Three MvvmCross value converters turn a RallaraAge from a view model into an Android drawable
 * resource id, one per image set: icon, big icon and winnings graph icon. Each converter holds its
 * own dictionary keyed by age, with half-year steps from 5 to 7.5 and then whole years from 8 to
 * 28, 27 entries in all. Convert looks the age up with TryGetValue. When no key matches, all three
 * converters return the same win_loss_rallara_05 drawable.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Graphics.Drawables;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using IXTADOR.IxneLio.Android;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android.Controls
{
	/// <summary>
	/// Maps each listed age to its regular-size icon; each instance builds its table once, when
	/// constructed, and reuses it for every Convert call.
	/// </summary>
	public class RallaraAgeThumbDrawableValueConverter 
		: MvxValueConverter<RallaraAge, int>
	{
		/// <summary>
		/// Lookup relies on RallaraAge equality and hashing, so FromYears(5.5) here must compare
		/// equal to the age the view model binds, or the default is shown.
		/// </summary>
		readonly IDictionary<RallaraAge, int> images = new Dictionary<RallaraAge, int>
		{
			{RallaraAge.FromYears (5), Resource.Drawable.rallara_icon_05},
			{RallaraAge.FromYears (5.5), Resource.Drawable.rallara_icon_05_5},
			{RallaraAge.FromYears (6), Resource.Drawable.rallara_icon_06},
			{RallaraAge.FromYears (6.5), Resource.Drawable.rallara_icon_06_5},
			{RallaraAge.FromYears (7), Resource.Drawable.rallara_icon_07},
			{RallaraAge.FromYears (7.5), Resource.Drawable.rallara_icon_07_5},
			{RallaraAge.FromYears (8), Resource.Drawable.rallara_icon_08},
			{RallaraAge.FromYears (9), Resource.Drawable.rallara_icon_09},
			{RallaraAge.FromYears (10), Resource.Drawable.rallara_icon_10},
			{RallaraAge.FromYears (11), Resource.Drawable.rallara_icon_11},
			{RallaraAge.FromYears (12), Resource.Drawable.rallara_icon_12},
			{RallaraAge.FromYears (13), Resource.Drawable.rallara_icon_13},
			{RallaraAge.FromYears (14), Resource.Drawable.rallara_icon_14},
			{RallaraAge.FromYears (15), Resource.Drawable.rallara_icon_15},
			{RallaraAge.FromYears (16), Resource.Drawable.rallara_icon_16},
			{RallaraAge.FromYears (17), Resource.Drawable.rallara_icon_17},
			{RallaraAge.FromYears (18), Resource.Drawable.rallara_icon_18},
			{RallaraAge.FromYears (19), Resource.Drawable.rallara_icon_19},
			{RallaraAge.FromYears (20), Resource.Drawable.rallara_icon_20},
			{RallaraAge.FromYears (21), Resource.Drawable.rallara_icon_21},
			{RallaraAge.FromYears (22), Resource.Drawable.rallara_icon_22},
			{RallaraAge.FromYears (23), Resource.Drawable.rallara_icon_23},
			{RallaraAge.FromYears (24), Resource.Drawable.rallara_icon_24},
			{RallaraAge.FromYears (25), Resource.Drawable.rallara_icon_25},
			{RallaraAge.FromYears (26), Resource.Drawable.rallara_icon_26},
			{RallaraAge.FromYears (27), Resource.Drawable.rallara_icon_27},
			{RallaraAge.FromYears (28), Resource.Drawable.rallara_icon_28},
		};

		/// <summary>
		/// Called by the binding engine with the bound age; for example FromYears(6.5) returns
		/// rallara_icon_06_5, while an age between the listed steps, such as 8.5, or beyond them,
		/// such as 29, has no key and falls through to the default.
		/// </summary>
		protected override int Convert(RallaraAge value, Type targetType, object parameter, CultureInfo culture)
		{
			int res;
			if (images.TryGetValue(value, out res))
				return res;

			// Fallback resource id for an age with no entry.
			return Resource.Drawable.win_loss_rallara_05;
		}
	}

	/// <summary>
	/// Uses the same ages as the regular thumbnail converter but maps them to the _big variants;
	/// keeping the two key lists identical keeps small and large images available for the same
	/// ages.
	/// </summary>
	public class RallaraAgeLargeThumbDrawableValueConverter	
		: MvxValueConverter<RallaraAge, int>
	{
		/// <summary>
		/// A collection initializer calls Dictionary.Add for each entry, so a repeated age would
		/// throw when the converter is constructed; each age may appear only once in these tables.
		/// </summary>
		readonly IDictionary<RallaraAge, int> images = new Dictionary<RallaraAge, int>
		{
			{RallaraAge.FromYears (5), Resource.Drawable.rallara_icon_05_big},
			{RallaraAge.FromYears (5.5), Resource.Drawable.rallara_icon_05_5_big},
			{RallaraAge.FromYears (6), Resource.Drawable.rallara_icon_06_big},
			{RallaraAge.FromYears (6.5), Resource.Drawable.rallara_icon_06_5_big},
			{RallaraAge.FromYears (7), Resource.Drawable.rallara_icon_07_big},
			{RallaraAge.FromYears (7.5), Resource.Drawable.rallara_icon_07_5_big},
			{RallaraAge.FromYears (8), Resource.Drawable.rallara_icon_08_big},
			{RallaraAge.FromYears (9), Resource.Drawable.rallara_icon_09_big},
			{RallaraAge.FromYears (10), Resource.Drawable.rallara_icon_10_big},
			{RallaraAge.FromYears (11), Resource.Drawable.rallara_icon_11_big},
			{RallaraAge.FromYears (12), Resource.Drawable.rallara_icon_12_big},
			{RallaraAge.FromYears (13), Resource.Drawable.rallara_icon_13_big},
			{RallaraAge.FromYears (14), Resource.Drawable.rallara_icon_14_big},
			{RallaraAge.FromYears (15), Resource.Drawable.rallara_icon_15_big},
			{RallaraAge.FromYears (16), Resource.Drawable.rallara_icon_16_big},
			{RallaraAge.FromYears (17), Resource.Drawable.rallara_icon_17_big},
			{RallaraAge.FromYears (18), Resource.Drawable.rallara_icon_18_big},
			{RallaraAge.FromYears (19), Resource.Drawable.rallara_icon_19_big},
			{RallaraAge.FromYears (20), Resource.Drawable.rallara_icon_20_big},
			{RallaraAge.FromYears (21), Resource.Drawable.rallara_icon_21_big},
			{RallaraAge.FromYears (22), Resource.Drawable.rallara_icon_22_big},
			{RallaraAge.FromYears (23), Resource.Drawable.rallara_icon_23_big},
			{RallaraAge.FromYears (24), Resource.Drawable.rallara_icon_24_big},
			{RallaraAge.FromYears (25), Resource.Drawable.rallara_icon_25_big},
			{RallaraAge.FromYears (26), Resource.Drawable.rallara_icon_26_big},
			{RallaraAge.FromYears (27), Resource.Drawable.rallara_icon_27_big},
			{RallaraAge.FromYears (28), Resource.Drawable.rallara_icon_28_big},
		};

		/// <summary>
		/// Same lookup as the regular converter: a hit returns the _big id for that age.
		/// </summary>
		protected override int Convert(RallaraAge value, Type targetType, object parameter, CultureInfo culture)
		{
			int res;
			if (images.TryGetValue(value, out res))
				return res;

			// The fallback is the regular-size win_loss_rallara_05 drawable, not a _big one, so an
			// unknown age shows the same image in all three converters.
			return Resource.Drawable.win_loss_rallara_05;
		}
	}

	/// <summary>
	/// Maps ages to the rallara_winnings_graph_icon set, using the same 27 keys as the two
	/// thumbnail converters.
	/// </summary>
	public class RallaraAgeWinLossDrawableValueConverter	
		: MvxValueConverter<RallaraAge, int>
	{
		readonly IDictionary<RallaraAge, int> images = new Dictionary<RallaraAge, int>
		{
			{RallaraAge.FromYears (5), Resource.Drawable.rallara_winnings_graph_icon_05},
			{RallaraAge.FromYears (5.5), Resource.Drawable.rallara_winnings_graph_icon_05_5},
			{RallaraAge.FromYears (6), Resource.Drawable.rallara_winnings_graph_icon_06},
			{RallaraAge.FromYears (6.5), Resource.Drawable.rallara_winnings_graph_icon_06_5},
			{RallaraAge.FromYears (7), Resource.Drawable.rallara_winnings_graph_icon_07},
			{RallaraAge.FromYears (7.5), Resource.Drawable.rallara_winnings_graph_icon_07_5},
			{RallaraAge.FromYears (8), Resource.Drawable.rallara_winnings_graph_icon_08},
			{RallaraAge.FromYears (9), Resource.Drawable.rallara_winnings_graph_icon_09},
			{RallaraAge.FromYears (10), Resource.Drawable.rallara_winnings_graph_icon_10},
			{RallaraAge.FromYears (11), Resource.Drawable.rallara_winnings_graph_icon_11},
			{RallaraAge.FromYears (12), Resource.Drawable.rallara_winnings_graph_icon_12},
			{RallaraAge.FromYears (13), Resource.Drawable.rallara_winnings_graph_icon_13},
			{RallaraAge.FromYears (14), Resource.Drawable.rallara_winnings_graph_icon_14},
			{RallaraAge.FromYears (15), Resource.Drawable.rallara_winnings_graph_icon_15},
			{RallaraAge.FromYears (16), Resource.Drawable.rallara_winnings_graph_icon_16},
			{RallaraAge.FromYears (17), Resource.Drawable.rallara_winnings_graph_icon_17},
			{RallaraAge.FromYears (18), Resource.Drawable.rallara_winnings_graph_icon_18},
			{RallaraAge.FromYears (19), Resource.Drawable.rallara_winnings_graph_icon_19},
			{RallaraAge.FromYears (20), Resource.Drawable.rallara_winnings_graph_icon_20},
			{RallaraAge.FromYears (21), Resource.Drawable.rallara_winnings_graph_icon_21},
			{RallaraAge.FromYears (22), Resource.Drawable.rallara_winnings_graph_icon_22},
			{RallaraAge.FromYears (23), Resource.Drawable.rallara_winnings_graph_icon_23},
			{RallaraAge.FromYears (24), Resource.Drawable.rallara_winnings_graph_icon_24},
			{RallaraAge.FromYears (25), Resource.Drawable.rallara_winnings_graph_icon_25},
			{RallaraAge.FromYears (26), Resource.Drawable.rallara_winnings_graph_icon_26},
			{RallaraAge.FromYears (27), Resource.Drawable.rallara_winnings_graph_icon_27},
			{RallaraAge.FromYears (28), Resource.Drawable.rallara_winnings_graph_icon_28},
		};

		/// <summary>
		/// For FromYears(28) the lookup returns rallara_winnings_graph_icon_28; FromYears(28.5) has
		/// no key and falls through to the default.
		/// </summary>
		protected override int Convert(RallaraAge value, Type targetType, object parameter, CultureInfo culture)
		{
			int res;
			if (images.TryGetValue(value, out res))
				return res;

			// Fallback for unmatched ages, the same drawable the thumbnail converters return.
			return Resource.Drawable.win_loss_rallara_05;
		}
	}
}
