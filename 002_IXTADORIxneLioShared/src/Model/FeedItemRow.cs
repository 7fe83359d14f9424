/*
 * Wraps a feed item for list display, taking the profile image from the parent view model and
 * reformatting the item's date text.
 */
using System;
using System.Globalization;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.Model
{
    public class FeedItemRow
    {
        private readonly FeedBaseViewModel _parentViewModel;

        public bool IsHeader { get; set; }

        public FeedItemRow(FeedBaseViewModel parentViewModel, IFeedItem item)
        {
            _parentViewModel = parentViewModel;
            Item = item;
        }

        public IFeedItem Item { get; private set; }

        public string ProfileImage
        {
            get { return _parentViewModel.ProfileImage; }
        }

        public string DateFormatted
        {
            // The date is parsed again on every read and throws FormatException when Item.Date
            // does not match the exact pattern. Its offset is applied during parsing, so day and
            // month come out in local time.
            get { return DateTime.ParseExact(Item.Date, "ddd MMM dd HH:mm:ss zzzz yyyy", CultureInfo.InvariantCulture).ToString("d MMM"); }
        }
    }
}
