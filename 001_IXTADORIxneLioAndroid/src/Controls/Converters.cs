/*
 * Groups one shared instance of each value converter as public readonly fields. All of them are
 * created together when a Converters object is built. Building it also builds
 * JoinChellangeDrawableIdValueConverter, which resolves the current top activity and the user
 * settings service in its field initialisers. Those registrations must therefore exist before a
 * Converters instance is created.
 */
using Cirrious.CrossCore.Converters;
using Cirrious.CrossCore.Converters.StringValueConversions;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;
using Android.Content;
using Android.App;
using Android.Content.Res;

namespace IXTADOR.IxneLio.Android.Controls
{
    public class Converters
    {
        public readonly HighScoreImagesConverter HighScoreImage = new HighScoreImagesConverter();
        public readonly RallaraAgeDrawableValueConverter RallaraAgeDrawable = new RallaraAgeDrawableValueConverter();
        public readonly RallaraAgeThumbDrawableValueConverter RallaraAgeThumbDrawable = new RallaraAgeThumbDrawableValueConverter();
        public readonly RallaraAgeLargeThumbDrawableValueConverter RallaraAgelargeThumbDrawable = new RallaraAgeLargeThumbDrawableValueConverter();
        public readonly JoinChellangeDrawableIdValueConverter JoinChallengeDrawableConverter = new JoinChellangeDrawableIdValueConverter();
        public readonly TrainingImageConverter TrainingDrawable = new TrainingImageConverter();
        public readonly TrainingThumbImageConverter TrainingThumbDrawable = new TrainingThumbImageConverter();
        public readonly DrawableVideoImageConverter VideoImageConverter = new DrawableVideoImageConverter();
        public readonly NewAppImageValueConverter NewAppImage = new NewAppImageValueConverter();
    }
}
