/*
 * Binds an integer value to an ImageView's alpha through MvvmCross. Targets that are not
 * ImageViews are ignored, and the bound value is cast straight to int.
 */
using Android.App;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.Target;
using System;

namespace IXTADOR.IxneLio.Android.Controls.Bindings
{
	public class ImageAlphaBinding : MvxAndroidTargetBinding
	{
		public ImageAlphaBinding(object target)
			: base(target)
		{
		}

		public override Type TargetType
		{
			get
			{
				return typeof(Int32);
			}
		}

		protected override void SetValueImpl(object target, object value)
		{
			var targetImageView = target as ImageView;
			if (targetImageView == null)
				return;
                targetImageView.SetAlpha((int)value);
		}
	}
}
