/*
 * Builds a UserEvent from an Event by copying the shared properties one to one, and returns null
 * for a null event.
 */
using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared.Extensions
{
    public static class EventExtensions
    {
        public static UserEvent ConvertToUserEvent(this Event e)
        {
           if(e == null)
            {
                return null;
            }
            
           // Every property except Participating is copied as it is. Participating always starts
           // false, so a caller that knows the user has joined has to set it afterwards.
           return new UserEvent
           {
                AllowAds = e.AllowAds,
                AllowPurchase = e.AllowPurchase,
                Start = e.Start,
                End = e.End,
                CountryCodes = e.CountryCodes,
                Participating = false,
                Url = e.Url,
                DownloadUrl = e.DownloadUrl,
                GooglePlayBrowserUrl = e.GooglePlayBrowserUrl,
                GooglePlayUrl = e.GooglePlayUrl,
                BottomText = e.BottomText,
                Description = e.Description,
                HighScoreListSize = e.HighScoreListSize,
                Id = e.Id,
                ImageUrl = e.ImageUrl,
                JoinButtonText = e.JoinButtonText,
                Name = e.Name,
                Organzier = e.Organzier,
                RegisterText = e.RegisterText,
                TopText = e.TopText,
                RegisteredText = e.RegisteredText,
                UrlText = e.UrlText,
                EventType = e.EventType
            };
        }
    }
}
