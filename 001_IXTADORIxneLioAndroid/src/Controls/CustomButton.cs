/*
 * A Button with a bindable bool Visible property that switches the view between Visible and Gone.
 * Gone removes the button from layout entirely rather than leaving blank space.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using IXTADOR.IxneLio.Android.Common;
using IXTADOR.IxneLio.Android.Controls;
using System;
using Cirrious.CrossCore;

namespace IXTADOR.IxneLio.Android.Controls
{
	public class CustomButton : Button
    {
        /// <summary>
        /// Starts false, but Visibility is only changed when the setter runs. Until then the getter
        /// can report false while the button is shown.
        /// </summary>
        private bool _visible;

        protected CustomButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            
        }

        public CustomButton(Context context) : base(context)
        {
        }

        public CustomButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CustomButton(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        /// <summary>
        /// The getter returns the last value assigned, not the view's actual Visibility.
        /// </summary>
        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                _visible = value;
                if(value)
                {
                    this.Visibility = ViewStates.Visible;
                }
                else
                {
                    this.Visibility = ViewStates.Gone;
                }
                
            }
        }
    }
}
