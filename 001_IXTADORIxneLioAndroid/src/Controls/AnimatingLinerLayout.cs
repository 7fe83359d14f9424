/*
 * A LinearLayout child that animates its own layout weight. The two exported Java methods give
 * ObjectAnimator a "LayoutWeight" property: it reads the start value through getLayoutWeight and
 * writes each frame through setLayoutWeight. AnimateLayoutWeight runs that animation over 1.9
 * seconds.
 */
using System;
using Android.Util;
using Android.Content;
using Android.Widget;
using Android.Animation;
using Android.Runtime;
using Android.Views;
using Java.Interop;
using Android.Views.Animations;

namespace IXTADOR.IxneLio.Android.Controls
{
	public class AnimatingLinerLayout : LinearLayout
	{
		private ObjectAnimator anim;
		private ViewGroup.LayoutParams layoutParameters;

		protected AnimatingLinerLayout(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		public AnimatingLinerLayout(Context context) : base(context) {}
		public AnimatingLinerLayout(Context context, IAttributeSet attrs) : base(context, attrs) {}
		public AnimatingLinerLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) {}

		/// <summary>
		/// A width of 0 with a height of -1 (match parent) lets the weight alone decide the width
		/// in a horizontal parent.
		/// </summary>
		[Export]
		public void setLayoutWeight(float weight)
		{
			this.LayoutParameters = new LinearLayout.LayoutParams(0, -1, weight);
		}

		[Export]
		public float getLayoutWeight()
		{
			return (this.LayoutParameters as LinearLayout.LayoutParams).Weight;
		}

		public void AnimateLayoutWeight(float weight)
		{
			// Without LinearLayout params there is no weight to read a start value from, so the
			// target weight is applied at once.
			if (!(this.LayoutParameters is LinearLayout.LayoutParams))
			{
				this.LayoutParameters = new LinearLayout.LayoutParams(0, -1, weight);
				return;
			}

			// Cancelling the running animator keeps two animations from writing the weight at the
			// same time.
			if (anim != null)
			{
				this.anim.Cancel();
			}

			this.anim = ObjectAnimator.OfFloat(this, "LayoutWeight", weight);
			this.anim.SetDuration(1900); 
			this.anim.SetInterpolator(new AccelerateDecelerateInterpolator());
			this.anim.Start();
		}

		protected override void Dispose (bool disposing)
		{
			if (Handle != IntPtr.Zero) {
				this.ClearAnimation ();
			}

			base.Dispose (disposing);
		}
	}
}
