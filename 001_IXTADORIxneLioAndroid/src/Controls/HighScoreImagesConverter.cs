/*
 * Picks a level badge drawable from a numeric competition value. Unparsable input and values below
 * 101 give level1, and values of 200 or more give level5. Values in between are mapped through
 * levelImages, with level1 for any that have no entry.
 */
using Cirrious.CrossCore.Converters;
using IXTADOR.IxneLio.Shared.Model;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace IXTADOR.IxneLio.Android.Controls {

    public class HighScoreImagesConverter : IMvxValueConverter {
        private readonly IDictionary<CompetitionEnum, int> levelImages = new Dictionary<CompetitionEnum, int>
        {
            { CompetitionEnum.No, Resource.Drawable.level1 },
            { CompetitionEnum.Simultaneous, Resource.Drawable.level2 },
            { CompetitionEnum.UserCompetition, Resource.Drawable.level3 },
            { CompetitionEnum.MentorSimul, Resource.Drawable.level4 },
        };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // Parses value.ToString(), so value must not be null; the string "150" and a boxed 150
            // are treated alike.
            if (!Int32.TryParse(value.ToString(), out var enumVal))
                return Resource.Drawable.level1;
            if (enumVal >= 200) {
                return Resource.Drawable.level5;
            }
            if (enumVal < 101) {
                return Resource.Drawable.level1;
            }
            var level = (CompetitionEnum)Enum.ToObject(typeof(CompetitionEnum), enumVal);

            return levelImages.TryGetValue(level, out var img) ? img : Resource.Drawable.level1;

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // One-way only: binding back from the view throws.
            throw new NotSupportedException();
        }
    }
}
