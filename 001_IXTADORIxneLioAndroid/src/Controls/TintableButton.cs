/*
 * A CustomButton that fades to 70% opacity when pressed and back to full opacity when released,
 * each over 40 ms. Press feedback applies only while the button is enabled. Every touch event
 * still reaches the base button, so clicks keep working. Visibility is mirrored in a public field.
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
    public class TintableButton : CustomButton
    {
        /// <summary>
        /// Set on Down and cleared on Up, so a repeated Down does not restart the fade.
        /// </summary>
        private bool mIsSelected;

        public ViewStates visibility;

        public override ViewStates Visibility
        {
            // Returns the mirrored field rather than the base view's state, so it reads Visible
            // until the setter is first used.
            get { return visibility; }
            set
            {
                if (value == ViewStates.Gone)
                {
                    // Hiding the button also stops any fade that is still running.
                    this.ClearAnimation();
                }

                base.Visibility = visibility = value;
            }
        }

        protected TintableButton(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public TintableButton(Context context)
            : base(context)
        {
        }

        public TintableButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public TintableButton(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (Enabled)
            {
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
            }

            return base.OnTouchEvent(e);
        }
    }
}
