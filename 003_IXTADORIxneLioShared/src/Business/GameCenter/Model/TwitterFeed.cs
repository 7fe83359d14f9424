namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Model
{
    /// <summary>
    /// A tweet of the Twitter feed; same fields as a news feed item.
    /// </summary>
    public class TwitterFeed : NewsFeed
    {
    }
}
