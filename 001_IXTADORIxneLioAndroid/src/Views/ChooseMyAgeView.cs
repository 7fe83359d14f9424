/*
 * Sizes a header to the chooseMyAge bitmap's aspect ratio, keeps extra pager pages alive, and
 * slides two arrow images in from opposite sides as a hint. OnViewCreated builds both animations
 * and only then binds UserHasStartedInteraction to the view model. When the view model reports
 * true, the setter cancels both animations; a false value is only stored.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore.WeakSubscription;
using IXTADOR.IxneLio.Android.Common;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.ViewModels;
using Android.Views.Animations;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace IXTADOR.IxneLio.Android.Views
{
	public class ChooseMyAgeView : FragmentBase<ChooseMyAgeViewModel>
	{
		ImageView _leftArrow;
		ImageView _rightArrow;
		TranslateAnimation _leftToRightAnimation;
		TranslateAnimation _rightToLeftAnimation;
		/// <summary>
		/// Starts false, so the arrows animate until the binding reports interaction.
		/// </summary>
		bool _userHasStartedInteraction = false;

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// base call needed to call ViewCreated method
			// ReSharper disable once RedundantCall
			base.OnCreateView(inflater, container, savedInstanceState);
			return this.BindingInflate (Resource.Layout.View_ChooseMyAge, null);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			// layout is square bitmap
			var headerLayout = view.FindViewById<RelativeLayout> (Resource.Id.headerLayout);
			var bitmapSize = view.GetAdjustedBitmapDrawableSize (Resource.Drawable.chooseMyAge);
			// Screen width scaled by the bitmap's height-to-width ratio: a 1080 px screen and a
			// 400x300 bitmap give 1080*300/400 = 810 px; multiplying first keeps integer
			// precision.
			int squareWidth = Activity.Resources.DisplayMetrics.WidthPixels * bitmapSize.Height / bitmapSize.Width;
            headerLayout.LayoutParameters.Height = squareWidth;

			var pager = view.FindViewById<global::Android.Support.V4.View.ViewPager>(Resource.Id.pager);
			// Keeps two pages on each side of the current one alive instead of the default one.
			pager.OffscreenPageLimit = 2;

            base.OnViewCreated(view, savedInstanceState);

			_leftArrow = this.View.FindViewById<ImageView>(Resource.Id.LeftArrow);
			_rightArrow = this.View.FindViewById<ImageView>(Resource.Id.RightArrow);

			// Starts one own width to the left and ends at its laid-out place; plays once for 1 s
			// after a 2 s delay.
			_leftToRightAnimation = new TranslateAnimation (Dimension.RelativeToSelf, -1.0f, Dimension.RelativeToSelf, 0, Dimension.RelativeToSelf, 0, Dimension.RelativeToSelf, 0);
            _leftToRightAnimation.Duration = 1000;
            _leftToRightAnimation.StartOffset = 2000;
			
			// Mirror of the left arrow: starts one own width to the right.
			_rightToLeftAnimation = new TranslateAnimation(Dimension.RelativeToSelf, 1.0f, Dimension.RelativeToSelf, 0, Dimension.RelativeToSelf, 0, Dimension.RelativeToSelf, 0);
			_rightToLeftAnimation.Duration = 1000;
			_rightToLeftAnimation.StartOffset = 2000;

			_leftArrow.StartAnimation (_leftToRightAnimation);
			_rightArrow.StartAnimation (_rightToLeftAnimation);

            // The binding is applied last, once the animations exist, so a view model that already
            // reports interaction stops them at once.
            this.CreateBindingSet<ChooseMyAgeView, ChooseMyAgeViewModel>().Bind (this).For (v => v.UserHasStartedInteraction).To (vm => vm.UserHasStartedInteraction).Apply ();
		}

		/// <summary>
		/// Setting true before OnViewCreated has built the animations would throw, since both
		/// fields are still null.
		/// </summary>
		public bool UserHasStartedInteraction { 
			get { return _userHasStartedInteraction; }	
			set { _userHasStartedInteraction = value;
				
				if (_userHasStartedInteraction == false)
					return;

				_rightToLeftAnimation.Cancel ();
				_leftToRightAnimation.Cancel();
		}
	}
	}
}
