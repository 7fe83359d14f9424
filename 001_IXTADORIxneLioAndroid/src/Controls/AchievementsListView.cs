/*
 * A header-capable MvvmCross list view that always uses an AchievementsListAdapter, draws no
 * highlight on pressed rows and reports that it is not a scroll container.
 */
using IXTADOR.IxneLio.Android.Controls.Adapters;
using Android.Content;
using Android.Util;
using Cirrious.MvvmCross.Droid.Views;
using Android.Graphics.Drawables;
using Android.Graphics;

namespace IXTADOR.IxneLio.Android.Controls
{
	public class AchievementsListView : MvxListViewWithHeader
	{
		public AchievementsListView(Context context, IAttributeSet attrs)
			: base(context, attrs, new AchievementsListAdapter(context))
		{
			this.DividerHeight = 0;
			this.Divider = new ColorDrawable(this.Resources.GetColor(Resource.Color.MainScreenColor));
			// With a transparent selector, pressed or focused rows show no highlight.
			this.Selector = new ColorDrawable(Color.Transparent);
		}

		/// <summary>
		/// Android consults this flag when it decides whether to resize the window for the soft
		/// keyboard.
		/// </summary>
		public override bool IsScrollContainer
		{
			get
			{
				return false;
			}
		}
	}
}
