/*
 * Default 0, User 1, Magnometer 2. TemperatureRating aliases User and XpPoints aliases Magnometer.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels.WhatsNew
{
    public enum HighlightedSection
    {
        Default,
        User,
        Magnometer,
        TemperatureRating = User,
        XpPoints = Magnometer
    }
}
