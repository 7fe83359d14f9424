// Stands in for MvvmCross 3 for Android (Cirrious.MvvmCross.Binding.Droid.Target): base of the app's custom
// view bindings.
using Cirrious.MvvmCross.Binding.Bindings.Target;

namespace Cirrious.MvvmCross.Binding.Droid.Target
{
    public abstract class MvxAndroidTargetBinding : MvxConvertingTargetBinding
    {
        protected MvxAndroidTargetBinding(object target) : base(target)
        {
        }
    }
}
