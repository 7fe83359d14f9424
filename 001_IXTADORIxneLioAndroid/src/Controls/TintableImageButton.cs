/*
 * An ImageButton with the same press fade and visibility mirroring as TintableButton. Here the
 * fade runs whether or not the button is enabled. A BackgroundId property sets the background from
 * a resource id.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace IXTADOR.IxneLio.Android.Controls
{
    public class TintableImageButton : ImageButton
    {
        private bool mIsSelected;

        /// <summary>
        /// Holds the last assigned id, even one that was not applied.
        /// </summary>
        private int _backgroundId;

        public ViewStates visibility;

        public override ViewStates Visibility
        {
            // Reads the field, which starts as Visible, not the base view's actual visibility.
            get { return visibility; }
            set
            {
                if (value == ViewStates.Gone)
                {
                    this.ClearAnimation();
                }

                base.Visibility = visibility = value;
            }
        }

        protected TintableImageButton(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public TintableImageButton(Context context)
            : base(context)
        {
        }

        public TintableImageButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public TintableImageButton(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
        }

        public int BackgroundId
        {
            get { return _backgroundId; }
            set
            {
                _backgroundId = value;
                // Only positive ids are applied. Zero or a negative value is stored but leaves the
                // current background in place.
                if (value > 0)
                {
                    SetBackgroundResource(value);
                }
            }
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Down fades the button to 0.7 alpha over 40 ms, and Up restores 1.0. Events such as
            // Move leave alpha unchanged.
            if (e.Action == MotionEventActions.Down && !mIsSelected)
            {
                this.Animate().SetDuration(40L).Alpha(0.7f);
                mIsSelected = true;
            }
            else if (e.Action == MotionEventActions.Up)
            {
                this.Animate().SetDuration(40L).Alpha(1.0f);
                mIsSelected = false;
            }

            // The base ImageButton still receives the event, so pressed state and clicks work as
            // usual.
            return base.OnTouchEvent(e);
        }
    }
}
