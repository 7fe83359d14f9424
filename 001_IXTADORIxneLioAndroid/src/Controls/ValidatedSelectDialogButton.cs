/*
 * A TextView used as a select-dialog button whose right compound drawable and right padding follow
 * IsValid. When invalid it shows the required marker with 2dp padding; when valid it shows the
 * select-dialog background drawable with 11dp. The constructors leave the drawables alone, so this
 * state applies only once IsValid is set.
 */
using System;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Util;
using Android.Runtime;

namespace IXTADOR.IxneLio.Android.Controls
{
	public class ValidatedSelectDialogButton : TextView
	{
		bool _isValid;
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

		protected ValidatedSelectDialogButton(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public ValidatedSelectDialogButton(Context context) : base(context)
		{
		}

		public ValidatedSelectDialogButton(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public ValidatedSelectDialogButton(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
		}

		private void CreateValidationMessage()
		{
			// Current application resources
			SetCompoundDrawablesWithIntrinsicBounds(null, null, Resources.GetDrawable(Resource.Drawable.fv_required), null);
		
			SetBackgroundPadding(2); 
		}

		private void DeleteValidationMessage()
		{
			SetCompoundDrawablesWithIntrinsicBounds(null, null, Resources.GetDrawable(Resource.Drawable.background_edittext_selectdialog), null);
			SetBackgroundPadding(11);
		}

		/// <summary>
		/// Converts dp to pixels, rounding to nearest, and changes only the right padding; at
		/// density 1.5, 11dp becomes (int)(16.5 + 0.5) = 17 pixels.
		/// </summary>
		private void SetBackgroundPadding(int dp)
		{
			// Gets the current display density
			float scale = Resources.DisplayMetrics.Density;
			// Convert the dps to pixels, based on density scale
			int pixels = (int)(dp * scale + 0.5f);

			SetPadding(PaddingLeft, PaddingTop, pixels, PaddingBottom);
		}
	}
}
