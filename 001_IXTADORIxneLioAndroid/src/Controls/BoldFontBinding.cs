/*
 * Sets a Button's typeface from a bound bool. True selects Typeface.Serif and false selects
 * Typeface.Monospace, always in TypefaceStyle.Normal.
 */
using Android.Graphics;
using Android.Widget;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Droid.Target;
using System;

namespace IXTADOR.IxneLio.Android.Controls
{
    public class BoldFontBinding : MvxAndroidTargetBinding
    {
        public BoldFontBinding(object target) : base(target)
        {
        }

        public override Type TargetType
        {
            get
            {
                return typeof(Button);
            }
        }

        protected override void SetValueImpl(object target, object value)
        {
            Button button = (Button)target;
            // The unboxing cast requires a bool, so a null or non-bool value throws here before
            // the button is touched.
            bool isPrivate = (bool)value;

            button.SetTypeface(isPrivate ? Typeface.Serif : Typeface.Monospace, TypefaceStyle.Normal);
        }

        public override MvxBindingMode DefaultMode
        {
            get
            {
                return MvxBindingMode.TwoWay;
            }
        }
    }
}
