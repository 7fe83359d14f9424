/*
 * A header-capable list view for high scores that always uses a HighScoresListViewAdapter. Its
 * dividers have zero height, so rows show none, and its transparent selector gives pressed rows no
 * highlight.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using IXTADOR.IxneLio.Android.Controls.Adapters;

namespace IXTADOR.IxneLio.Android.Controls {
    public class HighScoresListView : MvxListViewWithHeader {
        public HighScoresListView(Context context, IAttributeSet attrs) : base(context, attrs, new HighScoresListViewAdapter(context)) {
            Divider = new ColorDrawable(Resources.GetColor(Resource.Color.vlpWhiteTransparent));
            DividerHeight = 0;
            Selector = new ColorDrawable(Color.Transparent);
        }
    }
}
