/*
 * An MvvmCross target binding that declares int as its target type. SetValueImpl returns at once
 * unless the target is a View, and otherwise unboxes the value as an int.
 */
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.Target;
using Cirrious.MvvmCross.Binding.Droid.Views;
using System;

namespace IXTADOR.IxneLio.Android.Controls
{
    public class ProgressView : MvxAndroidTargetBinding
    {
        public ProgressView(object target) : base(target) { }

        public override Type TargetType => typeof(int);

        protected override void SetValueImpl(object target, object value)
        {
            if (!(target is View))
                return;

            var percentage = (int)value;
        }
    }
}
