/*
 * Picks an icon drawable id for a story category from a four-entry table; NotSet and any category
 * without an entry both get player100.
 */
using Cirrious.CrossCore.Converters;
using IXTADOR.IxneLio.Shared.ViewModels;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace IXTADOR.IxneLio.Android.Controls {
    public class StoryCategoryDrawableValueConverter : MvxValueConverter<StoryCategory, int> {
        private readonly IDictionary<StoryCategory, int> images = new Dictionary<StoryCategory, int>{
            {StoryCategory.Tada, Resource.Drawable.blog_chess},
            {StoryCategory.EndOfLevel, Resource.Drawable.gamesicon},
            {StoryCategory.NotSet, Resource.Drawable.player100},
            {StoryCategory.LevelRaise, Resource.Drawable.report_icon},
        };

        protected override int Convert(StoryCategory value, Type targetType, object parameter, CultureInfo culture) {
            return images.TryGetValue(value, out var image) ? image : Resource.Drawable.player100;
        }
    }
}
