/*
 * An image view that fades to 70% opacity while pressed and runs a click action when the finger
 * lifts inside its bounds. The base class calls ChildSetup from every constructor, and that makes
 * the view clickable and registers the view as its own touch listener. OnTouch then tracks the
 * press state in mIsSelected. A bound MvvmCross command is wrapped into the OnClick action.
 */
namespace IXTADOR.IxneLio.Android.Controls
{
	using System;
	using global::Android.Content;
	using global::Android.Util;
	using global::Android.Views;
	using Cirrious.MvvmCross.ViewModels;

	public class CloudinaryClickableImage : CloudinaryImage, View.IOnTouchListener
	{
		private bool mIsSelected;

		public Action OnClick { get; set; }

		public IMvxCommand OnClickCommand
		{
			set
			{
				// The wrapper asks CanExecute at each click, not when the command is bound, so a
				// command that becomes disabled later is skipped.
				OnClick = () =>
				{
					if (value.CanExecute())
					{
						value.Execute();
					}
				};
			}
		}

		protected override void ChildSetup()
		{
			this.Clickable = true;
			this.SetOnTouchListener(this);
		}

		void SetTouchAlpha()
		{
			this.Animate().SetDuration(40).Alpha(0.7f);
			// This flag stops repeated Down events from restarting the fade while the view is
			// already dimmed.
			mIsSelected = true;
		}

		void ResetAlpha()
		{
			this.Animate().SetDuration(40).Alpha(1f);
			mIsSelected = false;
		}

		public bool OnTouch(View v, MotionEvent e)
		{
			var x = e.GetX();
			var y = e.GetY();

			// A touch at or beyond an edge, or a cancel, restores full opacity and consumes the
			// event without clicking. Both 0 and Width count as outside.
			if ((x < v.Width && x > 0 && y < v.Height && y > 0) == false || e.Action == MotionEventActions.Cancel)
			{
				ResetAlpha();
				return true;
			}

			if (e.Action == MotionEventActions.Down && !mIsSelected)
			{
				SetTouchAlpha();
			}
			else if (e.Action == MotionEventActions.Up)
			{
				ResetAlpha();

				// OnClick fires only on an Up inside the bounds, after the opacity is restored.
				OnClick?.Invoke();
			}

			// Events not handled above fall through to the view's own touch handling, whose result
			// is returned to the caller.
			return base.OnTouchEvent(e);
		}

		public CloudinaryClickableImage(Context context) : base(context)
		{
		}

		public CloudinaryClickableImage(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public CloudinaryClickableImage(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
		}

		protected CloudinaryClickableImage(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}
}
