/*
 * Declares the text, media and date of one feed entry, all as settable strings.
 */
namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Model
{
    public interface IFeedItem
    {
        string Text { get; set; }

        string Media { get; set; }

        string Date { get; set; }
    }
}
