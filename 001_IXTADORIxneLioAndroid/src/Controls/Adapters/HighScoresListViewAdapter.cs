/*
 * Chooses a row layout for each HighScoreListItem from its RowType, with one layout for each of
 * the eight listed row types, before the MvvmCross base creates or rebinds the row view. Items
 * that are not a HighScoreListItem keep the template id passed in.
 */
using Android.Content;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using IXTADOR.IxneLio.Shared.Model;

namespace IXTADOR.IxneLio.Android.Controls.Adapters
{
    public class HighScoresListViewAdapter : MvxAdapter
    {
        public HighScoresListViewAdapter(Context context) : base(context)
        {
        }

        public HighScoresListViewAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
        }

        protected override View GetBindableView(View convertView, object dataContext, int templateId)
        {
			var listItem = dataContext as HighScoreListItem;
			if (listItem == null)
			{
				return base.GetBindableView(convertView, dataContext, templateId);
			}

            // For example, GlobalPlayer rows get ItemHighScoreGroup while LocalPlayer rows get
            // ItemHighScoreMyGroup; a row type without a case keeps the incoming templateId.
            switch (listItem.RowType)
            {
				case HighScoreRowType.GooglePlayTitle:
					templateId = Resource.Layout.ItemHeader;
                    break;
                case HighScoreRowType.GameCenterTitle:
					templateId = Resource.Layout.ItemHighScoreTodaySelected;                    
                    break;
                case HighScoreRowType.YourFriendsTitle:
					templateId = Resource.Layout.ItemHighScoreHeader;                    
                    break;
                case HighScoreRowType.AllPlayersTitle:
					templateId = Resource.Layout.ItemHighScoreNotAdvanceSelected;                    
                    break;
                case HighScoreRowType.GlobalPlayer:
					templateId = Resource.Layout.ItemHighScoreGroup;
                    break;
                case HighScoreRowType.LocalPlayer:
					templateId = Resource.Layout.ItemHighScoreMyGroup;
                    break;
                case HighScoreRowType.FriendPlayer:
					templateId = Resource.Layout.ItemHighScore;
                    break;
                case HighScoreRowType.Bottom:
					templateId = Resource.Layout.ItemHighScoreTop100;
                    break;
            }

            return base.GetBindableView(convertView, dataContext, templateId);
        }
    }
}
