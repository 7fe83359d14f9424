/*
 * An ImageView that plays a one-shot trophy flash. Flash shows the view and scales it about its
 * centre to 1.4 times over 300 ms, then back to full size over the next 300 ms. It holds there
 * until 2000 ms, fades out by 3500 ms, and then the view is set to Gone. Each Flash replaces the
 * animation set and moves the end handler onto the new set. ClearAnimations detaches the handler,
 * stops the animation and disposes the current drawable's Java object.
 */
namespace IXTADOR.IxneLio.Android.Controls
{
	using System;
	using global::Android.Content;
	using global::Android.Graphics;
	using global::Android.Util;
	using global::Android.Views.Animations;
	using global::Android.Widget;

	public class WinningTrophyView : ImageView
	{
		/// <summary>
		/// The initial set makes the handler removal in Flash and ClearAnimations work even before
		/// the first Flash.
		/// </summary>
		private AnimationSet animationSet = new AnimationSet(true);
		private ScaleAnimation growAnimation;

		private ScaleAnimation shrinkAnimation;
		private AlphaAnimation fadeOutAnimation;

		protected WinningTrophyView(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public WinningTrophyView(Context context) : base(context)
		{
		}

		public WinningTrophyView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public WinningTrophyView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
		}

		public void Flash()
		{
			Visibility = global::Android.Views.ViewStates.Visible;

			growAnimation = new ScaleAnimation(1.0f, 1.4f, 1.0f, 1.4f, Dimension.RelativeToSelf, 0.5f, Dimension.RelativeToSelf, 0.5f)
			{
				Duration = 300,
			};

			// Since 0.71428573 is about 1/1.4, the combined scale after both animations is 1.4 ×
			// 0.714 ≈ 1.0. The shrink starts at 300 ms, when the grow ends.
			shrinkAnimation = new ScaleAnimation(1f, 0.71428573f, 1f, 0.71428573f, Dimension.RelativeToSelf, 0.5f, Dimension.RelativeToSelf, 0.5f)
			{
				Duration = 300,
				StartOffset = 300,
			};

			// Alpha goes from 1 to 0 between 2000 and 3500 ms.
			fadeOutAnimation = new AlphaAnimation(1f, 0f)
			{
				Duration = 1500,
				StartOffset = 2000,
			};

			// A new set is built for each call to Flash, holding only these three animations and
			// one end handler.
			animationSet.AnimationEnd -= OnAnimationSetOnAnimationEnd;
			animationSet = new AnimationSet(true);
			animationSet.AddAnimation(growAnimation);
			animationSet.AddAnimation(shrinkAnimation);
			animationSet.AddAnimation(fadeOutAnimation);

			// The set was created with shared interpolation, so this linear interpolator drives
			// all three animations.
			animationSet.Interpolator = new LinearInterpolator();

			animationSet.AnimationEnd += OnAnimationSetOnAnimationEnd;

			StartAnimation(animationSet);
		}

		public void ClearAnimations()
		{
			// The handler is detached before Cancel so that this handler does not run for the
			// cancelled set.
			animationSet.AnimationEnd -= OnAnimationSetOnAnimationEnd;
			animationSet.Cancel();
			ClearAnimation();
			((Java.Lang.Object)this.Drawable).Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		private void OnAnimationSetOnAnimationEnd(object sender, global::Android.Views.Animations.Animation.AnimationEndEventArgs args)
		{
			// Gone, rather than Invisible, also frees the layout space the view took.
			Visibility = global::Android.Views.ViewStates.Gone;
		}
	}
}
