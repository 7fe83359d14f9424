/*
 * A TextView that counts its number up or down when AnimatedText is set to an integer string, and
 * shows any other string as it is. Each new number cancels the running animation and starts a
 * one-second animator from the last value shown, which is kept in currentIntValue.
 */
using System;
using Android.Util;
using Android.Content;
using Android.Widget;
using Android.Animation;
using Android.Runtime;
using Android.Views;

namespace IXTADOR.IxneLio.Android.Controls
{
	public class AnimatedTextView : TextView
	{
		/// <summary>
		/// This is the last value the animator wrote. It starts at 0 and is left unchanged when
		/// plain text is shown, so the next count starts from the last number displayed.
		/// </summary>
		int currentIntValue;
		private string animatedText;
		public string AnimatedText {
			get {
				return this.animatedText;
			} set {
				this.animatedText = value;
				int intValue;
				if (Int32.TryParse (value, out intValue)) {
					this.CountAnimation (intValue);
				} else {
					this.Text = value;
				}
			}
		}

		ValueAnimator animator = new ValueAnimator();

		protected AnimatedTextView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		public AnimatedTextView(Context context) : base(context) {}
		public AnimatedTextView(Context context, IAttributeSet attrs) : base(context, attrs) {}
		public AnimatedTextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) {}

		private void animator_Update(object sender, ValueAnimator.AnimatorUpdateEventArgs e)
		{
			this.currentIntValue = (int)this.animator.AnimatedValue;
			// "N0" formats with group separators and no decimals for the current culture; for
			// example, 12345 becomes "12,345" under en-US.
			this.Text = this.currentIntValue.ToString ("N0");
		}

		protected override void Dispose (bool disposing)
		{
			if (animator != null) {
				animator.Update -= animator_Update;

				if (Handle != IntPtr.Zero) {
					this.ClearAnimation ();
				}
			}

			base.Dispose (disposing);
		}
			
		private void CountAnimation(int requestedBalance)
		{
			if (animator != null) {
				// Unhooking the handler and cancelling stops the old animator from writing its
				// frames into Text while the new one runs.
				this.animator.Update -= this.animator_Update;
				this.animator.Cancel ();
			}
			animator = ValueAnimator.OfInt (this.currentIntValue, requestedBalance);
			this.animator.SetInterpolator (new global::Android.Views.Animations.AccelerateDecelerateInterpolator ());
			this.animator.Update += this.animator_Update;
			this.animator.SetDuration (1000);
			this.animator.Start ();
		}
	}
}
