/*
 * An ImageView holding a bindable CrownImageResource number. None of the code here reads that
 * number. The IntPtr constructor is the one the Java runtime uses to wrap an existing native view.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using IXTADOR.IxneLio.Android.Common;
using System;

namespace IXTADOR.IxneLio.Android.Controls
{
	public class CrownAnimatedImageView : ImageView
	{
		public int CrownImageResource { get; set; }

		protected CrownAnimatedImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public CrownAnimatedImageView(Context context) : base(context)
		{
		}

		public CrownAnimatedImageView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public CrownAnimatedImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
		}
	}
}
