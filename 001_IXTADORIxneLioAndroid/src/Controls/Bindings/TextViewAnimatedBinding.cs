/*
 * Binds a string to an AnimatedTextView's AnimatedText property. Other targets are ignored, and
 * the text is set only when the view's context is an Activity.
 */
using Android.App;
using Cirrious.MvvmCross.Binding.Droid.Target;
using System;

namespace IXTADOR.IxneLio.Android.Controls.Bindings
{
	public class TextViewAnimatedBinding : MvxAndroidTargetBinding
	{
		public TextViewAnimatedBinding(object target)
			: base (target)
		{
		}

		public override Type TargetType
		{
			get
			{
				return typeof(string);
			}
		}

		protected override void SetValueImpl(object target, object value)
		{
			var targetTextView = target as AnimatedTextView;
			if (targetTextView == null)
				return;
			if (targetTextView.Context is Activity)
			{
				targetTextView.AnimatedText = (string)value;
			}
		}
	}
}
