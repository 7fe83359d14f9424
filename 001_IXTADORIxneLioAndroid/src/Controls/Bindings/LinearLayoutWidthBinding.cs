/*
 * Applies a bound float as a view's LinearLayout weight, and posts the change to the UI thread of
 * the view's Activity. An AnimatingLinerLayout animates to the new weight, and any other view gets
 * fixed layout parameters.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.Target;
using System;
namespace IXTADOR.IxneLio.Android.Controls.Bindings
{
    public class LinearLayoutWidthBinding : MvxAndroidTargetBinding
    {
        public LinearLayoutWidthBinding (object target)
            : base (target)
        {
        }

        public override Type TargetType
        {
            get
            {
                return typeof (float);
            }
        }

        protected override void SetValueImpl (object target, object value)
        {
            var realTarget = target as View;
            if (realTarget == null) {
                return;
            }
            // Nothing happens when the view's context is not an Activity, because there is then no
            // RunOnUiThread to post through.
            if (realTarget.Context is Activity) {
                (realTarget.Context as Activity).RunOnUiThread (() => {
                    var fValue = (float)value;
                    if (realTarget is AnimatingLinerLayout) {
                        (realTarget as AnimatingLinerLayout).AnimateLayoutWeight (fValue);
                        return;
                    } else {
                        // A width of 0 with full height lets the weight alone set the share of the
                        // parent's width: weights 1 and 3 give 25% and 75%.
                        realTarget.LayoutParameters = new LinearLayout.LayoutParams (0, LinearLayout.LayoutParams.MatchParent, fValue);
                    }
                });
                
            }
        }
    }
}
