/*
 * A ProgressBar whose visibility is driven by the bindable ProgressBarEnabled flag. True brings it
 * to the front, activates it and shows it; false clears its animation, deactivates it and removes
 * it from layout. Any animation assigned is forced to restart mode before it is stored and passed
 * to the base view.
 */
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using System;

namespace IXTADOR.IxneLio.Android.Controls {
    public class BindableProgressBar : ProgressBar {
        private bool _progressBarEnabled;

        protected BindableProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// Only this constructor starts the bar hidden and inactive; the XML-inflation constructors
        /// keep the defaults from the attributes.
        /// </summary>
        public BindableProgressBar(global::Android.Content.Context context) : base(context) {
            //no algo is spinning, so not activated
            Activated = false;
            Visibility = ViewStates.Gone;
        }

        public BindableProgressBar(global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
        }

        public BindableProgressBar(global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) {
        }

        private Animation animation;
        public override Animation Animation {
            get => animation;
            set {
                // A null animation is stored as it is; any other has its RepeatMode changed on the
                // passed object itself.
                if (value != null && value.RepeatMode != RepeatMode.Restart)
                    value.RepeatMode = RepeatMode.Restart;

                animation = value;
                base.Animation = value;
            }
        }

        /// <summary>
        /// The getter returns the last value set, not the current Visibility.
        /// </summary>
        public bool ProgressBarEnabled {
            get => _progressBarEnabled;
            set
            {
                if (value) {
                    BringToFront();
                    Activated = true;
                    Visibility = ViewStates.Visible;
                } else {
                    ClearAnimation();
                    Activated = false;
                    Visibility = ViewStates.Gone;
                }
                _progressBarEnabled = value;
            }
        }
    }
}
