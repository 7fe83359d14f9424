/*
 * Picks the crown drawable for one crown slot on a game-over screen. The parameter is the slot
 * index, and the result colour depends on whether the game was won, lost or drawn.
 */
using Cirrious.CrossCore.Converters;
using IXTADOR.IxneLio.Shared.ViewModels;
using System;
using System.Globalization;

namespace IXTADOR.IxneLio.Android.Controls
{
    public class CrownDrawableValueConverter : MvxValueConverter<GameOverResult, int>
    {
        protected override int Convert(GameOverResult gameOverResult, Type targetType, object parameter, CultureInfo culture)
        {
            int index = System.Convert.ToInt32(parameter);
            // A performance below 1 is raised to 1, so the first slot always gets a crown. For
            // example, a Win with performance 0 and index 1 returns crown_uncolored.
            int performance = gameOverResult.GamePerformance;
            if (performance < 1) performance = 1;
            switch (gameOverResult.GameResult)
            {
                case ChessGameResult.Win:
                    // Slots beyond the performance value return 0 instead of a drawable id. For
                    // example, a Draw with performance 2 gives crown_purple for indexes 1 and 2,
                    // and 0 for index 3.
                    if (index <= performance)
                    {
                        return Resource.Drawable.crown_uncolored;
                    }
                    else
                    {
                        return 0;
                    }
                case ChessGameResult.Lose:
                    if (index <= performance)
                    {
                        return Resource.Drawable.crown_red;
                    }
                    else
                    {
                        return 0;
                    }
                case ChessGameResult.Draw:
                    if (index <= performance)
                    {
                        return Resource.Drawable.crown_purple;
                    }
                    else
                    {
                        return 0;
                    }
                // Any GameResult other than Win, Lose or Draw throws.
                default:
                    throw new ArgumentOutOfRangeException(
                        string.Format("Invalid gameResult: {0}", gameOverResult.GameResult));
            }
        }
    }
}
