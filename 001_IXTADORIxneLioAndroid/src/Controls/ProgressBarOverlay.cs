/*
 * Overlay layout that is either shown and clickable, so it takes touches meant for views beneath
 * it, or gone and not clickable; OverlayVisible switches both together.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Runtime;

namespace IXTADOR.IxneLio.Android.Controls
{
    public class ProgressBarOverlay : LinearLayout
    {
        /// <summary>
        /// Mirrors the last value given to OverlayVisible, not the live Visibility, so setting
        /// Visibility directly leaves the two out of step.
        /// </summary>
        private bool _overlayVisible;
        protected ProgressBarOverlay(global::System.IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
        /// <summary>
        /// Only this constructor starts the view hidden; instances inflated from XML keep their
        /// attribute visibility until OverlayVisible is set.
        /// </summary>
        public ProgressBarOverlay(Context context)
            : base(context)
        {
            Clickable = false;
            Visibility = ViewStates.Gone;
        }

        public ProgressBarOverlay(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public ProgressBarOverlay(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
        }

        public bool OverlayVisible
        {
            get { return _overlayVisible; }
            set
            {
                if (value)
                {
                    Clickable = true;
                    Visibility = ViewStates.Visible;
                }
                else
                {
                    Clickable = false;
                    Visibility = ViewStates.Gone;
                }
                _overlayVisible = value;
            }
        }
    }  
}
