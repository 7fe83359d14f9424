/*
 * Chooses a high-score layout for each row from its HighScoreRowType and makes every non-header
 * row clickable through this adapter.
 */
using Android.Content;
using IXTADOR.IxneLio.Android.Controls.Adapters;
using IXTADOR.IxneLio.Shared.Model;
using Android.Views;

namespace IXTADOR.IxneLio.Android.Controls
{
	public class HighScoresLinearlayoutAdapter : BindableLinearLayoutAdapter
	{

		public HighScoresLinearlayoutAdapter(Context context) : base(context)
		{
		}

		protected override View GetBindableView(View convertView, object dataContext, int templateId)
		{
			return GetHighScoresTemplate (convertView, dataContext, templateId);
		}

		/// <summary>
		/// Data that is not a HighScoreListItem uses the base view with the incoming templateId. A
		/// RowType missing from the switch also keeps the incoming templateId.
		/// </summary>
		private View GetHighScoresTemplate(View convertView, object dataContext, int templateId)
		{
			var highScoreListItem = dataContext as HighScoreListItem;
			if (highScoreListItem == null)
				return base.GetBindableView(convertView, dataContext, templateId);

			switch (highScoreListItem.RowType)
			{
				case HighScoreRowType.Header:
					templateId = Resource.Layout.highscore_header;
					break;
				case HighScoreRowType.Footer:
					templateId = Resource.Layout.highscore_footer;
					break;
				case HighScoreRowType.MonthlyTab:
					templateId = Resource.Layout.highscore_monthly_tab;
					break;
				case HighScoreRowType.OverallTab:
					templateId = Resource.Layout.highscore_overall_tab;
					break;
				case HighScoreRowType.LastMonthTab:
					templateId = Resource.Layout.highscore_lastmonth_tab;
					break;
				case HighScoreRowType.LeaderBoardButton:
					templateId = Resource.Layout.highscore_leaderboard_button;
					break;
				case HighScoreRowType.Normal:
					templateId = Resource.Layout.highscore_list_row;
					break;
				case HighScoreRowType.HighestRatedLastMonth:
					templateId = Resource.Layout.highscores_highest_rated_last_month;
					break;
			}

			var view = base.GetBindableView(convertView, dataContext, templateId);
			// Header rows get no click listener from this adapter. All other rows report clicks to
			// it.
			if (highScoreListItem.RowType != HighScoreRowType.Header)
			{
				view.SetOnClickListener(this);
			}
			return view;
		}
	}
}
