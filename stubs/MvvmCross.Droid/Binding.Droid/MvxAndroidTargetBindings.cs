// Stands in for MvvmCross 3 for Android (Cirrious.MvvmCross.Binding.Droid.Target): the platform's built-in
// view bindings that layouts name: Visible/Hidden on views, DrawableId/Bitmap on image views, two-way
// Checked on compound buttons.
using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;

namespace Cirrious.MvvmCross.Binding.Droid.Target
{
    public static class MvxAndroidTargetBindings
    {
        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<View>("Visible", v => new MvxViewVisibleBinding(v, false));
            registry.RegisterCustomBindingFactory<View>("Hidden", v => new MvxViewVisibleBinding(v, true));
            registry.RegisterCustomBindingFactory<ImageView>("DrawableId", v => new MvxImageViewDrawableIdBinding(v));
            registry.RegisterCustomBindingFactory<ImageView>("Bitmap", v => new MvxImageViewBitmapBinding(v));
            registry.RegisterCustomBindingFactory<CompoundButton>("Checked", v => new MvxCompoundButtonCheckedBinding(v));
        }

        /// <summary>false for null, false, 0, an empty text; true otherwise.</summary>
        public static bool IsTrue(object value)
        {
            switch (value)
            {
                case null:
                    return false;
                case bool b:
                    return b;
                case string s:
                    return s.Length > 0;
                case IConvertible c when value.GetType().IsPrimitive || value is decimal:
                    return Convert.ToDouble(c) != 0;
                default:
                    return true;
            }
        }
    }

    /// <summary>Visible: a true value shows the view, otherwise it is gone (Hidden: the other way round).</summary>
    public class MvxViewVisibleBinding : MvxAndroidTargetBinding
    {
        private readonly bool _inverted;

        public MvxViewVisibleBinding(View target, bool inverted) : base(target)
        {
            _inverted = inverted;
        }

        public override Type TargetType => typeof(object);

        protected override void SetValueImpl(object target, object value)
            => ((View)target).Visibility = MvxAndroidTargetBindings.IsTrue(value) != _inverted ? ViewStates.Visible : ViewStates.Gone;
    }

    public class MvxImageViewDrawableIdBinding : MvxAndroidTargetBinding
    {
        public MvxImageViewDrawableIdBinding(ImageView target) : base(target)
        {
        }

        public override Type TargetType => typeof(int);

        protected override void SetValueImpl(object target, object value) => ((ImageView)target).SetImageResource((int)value);
    }

    public class MvxImageViewBitmapBinding : MvxAndroidTargetBinding
    {
        public MvxImageViewBitmapBinding(ImageView target) : base(target)
        {
        }

        public override Type TargetType => typeof(Bitmap);

        protected override void SetValueImpl(object target, object value) => ((ImageView)target).SetImageBitmap((Bitmap)value);
    }

    /// <summary>Two-way: a change of the button's state goes back to the source.</summary>
    public class MvxCompoundButtonCheckedBinding : MvxAndroidTargetBinding
    {
        private CompoundButton _subscribed;

        public MvxCompoundButtonCheckedBinding(CompoundButton target) : base(target)
        {
        }

        public override Type TargetType => typeof(bool);

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(object target, object value) => ((CompoundButton)target).Checked = (bool)value;

        public override void SubscribeToEvents()
        {
            if (_subscribed != null || !(Target is CompoundButton button))
                return;
            _subscribed = button;
            button.CheckedChange += OnCheckedChange;
        }

        private void OnCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e) => FireValueChanged(e.IsChecked);

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _subscribed != null)
                _subscribed.CheckedChange -= OnCheckedChange;
            _subscribed = null;
            base.Dispose(isDisposing);
        }
    }
}
