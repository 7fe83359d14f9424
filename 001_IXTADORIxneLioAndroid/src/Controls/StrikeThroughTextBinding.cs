/*
 * MvvmCross target binding that shows a bound bool as strike-through on a TextView. True sets the
 * StrikeThruText paint flag and false clears it, leaving the other flags unchanged.
 */
using System;
using Android.Graphics;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.Target;

namespace IXTADOR.IxneLio.Android.Controls
{
    public class StrikeThroughTextBinding : MvxAndroidTargetBinding
    {
        public StrikeThroughTextBinding(object target) : base(target)
        {
        }

        public override Type TargetType { get { return typeof(bool); } }

        protected override void SetValueImpl(object target, object value)
        {
            // The target must be a TextView and the value a non-null bool, otherwise these casts
            // throw.
            var textView = (TextView)target;
            if ((bool)value)
            {
                textView.PaintFlags |= PaintFlags.StrikeThruText;
            }
            else
            {
                textView.PaintFlags &= ~PaintFlags.StrikeThruText;
            }
        }
    }
}
