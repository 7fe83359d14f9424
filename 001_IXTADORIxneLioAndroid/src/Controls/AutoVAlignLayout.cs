/*
 * Splits a LinearLayout's height evenly among its visible children. After each layout pass,
 * OnLayout calls SetVerticalMargins, which sets every visible child's height to Height divided by
 * the visible count and then requests a new layout. The _whileMarginResize flag makes the pass
 * triggered by that request skip the resize, so the two calls do not loop.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace IXTADOR.IxneLio.Android.Controls {
    public class AutoVAlignLayout : LinearLayout {
        /// <summary>
        /// Set by SetVerticalMargins and cleared by the next OnLayout. When no child is visible it
        /// stays set, so the next layout pass skips resizing once.
        /// </summary>
        private bool _whileMarginResize = false;

        public AutoVAlignLayout(Context context) : base(context) { }

        //! This constructors required for inflation form XML
        public AutoVAlignLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        //! This constructors required for full inflation form XML
        public AutoVAlignLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        protected AutoVAlignLayout(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        protected override void OnLayout(bool changed, int l, int t, int r, int b) {
            base.OnLayout(changed, l, t, r, b);

            if (_whileMarginResize) {
                _whileMarginResize = false;
            } else {
                SetVerticalMargins();
            }
        }

        public void SetVerticalMargins() {
            _whileMarginResize = true;

            int visibleChildCount = 0;

            for (int i = 0; i < this.ChildCount; i++) {
                if (this.GetChildAt(i).Visibility == ViewStates.Visible) {
                    visibleChildCount++;
                }
            }
            if (visibleChildCount == 0) {
                return;
            }

            // This is integer division: a Height of 100 with 3 visible children gives 33 each,
            // leaving 1 pixel unassigned. Gone and Invisible children keep their own height.
            int topOfFooterChildren = Height / visibleChildCount;
            for (int i = 0; i < this.ChildCount; i++) {
                View child = this.GetChildAt(i);
                if (child.Visibility == ViewStates.Visible) {
                    child.LayoutParameters.Height = topOfFooterChildren;
                }
            }
            // The existing layout params were changed in place, and only this request makes the
            // new heights take effect.
            RequestLayout();
        }
    }
}
