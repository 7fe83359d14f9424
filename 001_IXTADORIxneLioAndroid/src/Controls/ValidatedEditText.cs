/*
 * An EditText that marks invalid input with a right-side compound drawable and runs a
 * caller-supplied action when that drawable is tapped. Setting IsValid adds or removes the
 * drawable. Each constructor registers the view as its own touch listener, so OnTouch receives
 * every touch and decides whether it landed on the drawable.
 */
using System;

using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;

namespace IXTADOR.IxneLio.Android.Controls
{
	public class ValidatedEditText : EditText, View.IOnTouchListener
	{
		/// <summary>
		/// Index of the right drawable in the array from GetCompoundDrawables, which is ordered
		/// left, top, right, bottom.
		/// </summary>
		const int DRAWABLE_RIGHT = 2;

		bool _isValid;
		Action onErrorClick;

		public bool IsValid
		{
			get { return _isValid; }
			set
			{
				_isValid = value;
				if (_isValid)
					DeleteValidationMessage();
				else
					CreateValidationMessage();
			}
		}

		private void Init()
		{
			SetOnTouchListener(this);
		}

		protected ValidatedEditText(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
			Init();
		}

		public ValidatedEditText(Context context): base(context)
		{
			Init();
		}
		public ValidatedEditText(Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Init();
		}
		public ValidatedEditText(Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
			Init();
		}

		private void CreateValidationMessage()
		{
			// Current application resources
			SetCompoundDrawablesWithIntrinsicBounds(null, null, Resources.GetDrawable(Resource.Drawable.fv_required), null);
		}

		private void DeleteValidationMessage()
		{
			SetCompoundDrawablesWithIntrinsicBounds(null, null, null, null);
		}


		public bool OnTouch(View v, MotionEvent e)
		{
			var drableRight = GetCompoundDrawables() [DRAWABLE_RIGHT];
			
			// With no right drawable, returning false leaves the touch to normal EditText
			// handling.
			if (drableRight == null)
				return false;
			
			// A touch is on the icon when x falls within the drawable's width from the right edge;
			// with Width 400 and an icon 48 wide, x must exceed 352.
			if (e.GetX() > Width - drableRight.Bounds.Width())
			{
				// Down and move events on the icon are consumed too, but the action runs and focus
				// is cleared only once, on release.
				if (e.Action == MotionEventActions.Up)
				{
					onErrorClick?.Invoke();
					ClearFocus();
				}
				
				return true;
			}
				
			return false;
		}

		public void SetOnErrorClickAction(Action action)
		{
			// Replaces any earlier action; with none set, a release on the icon only clears focus.
			this.onErrorClick = action;
		}
	}
}
