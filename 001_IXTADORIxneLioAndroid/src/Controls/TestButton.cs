/*
 * A CustomButton that is shown only when the Configuration resolved from the MvvmCross container
 * has GodMode set in its environment. Otherwise the button is Gone.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using IXTADOR.IxneLio.Shared;

namespace IXTADOR.IxneLio.Android.Controls
{
    public class TestButton : CustomButton
    {
        protected TestButton(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public TestButton(Context context)
            : base(context)
        {
        }

        public TestButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public TestButton(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
        }

        protected override void OnAttachedToWindow()
        {
            // This runs on every attach to a window, so it replaces any visibility set before.
            // Gone, unlike Invisible, also removes the button from layout.
            Visibility = Mvx.Resolve<Configuration>().Environment.GodMode ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
