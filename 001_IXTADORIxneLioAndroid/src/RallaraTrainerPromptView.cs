/*
 * Fragment for the trainer prompt screen. It inflates the bound prompt layout and sends
 * positive-button clicks to StartRallaraTrainer. After layout it does two things: it gives the
 * negative button the positive button's height, and, when there is room, it moves the quote text,
 * needle image and character image as one stack to sit centred above the trainer icon.
 */
using Android.Media.TV;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Common;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.UI.Views;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android
{
    [AnimateBottomUp]
    public class RallaraTrainerPromptView : FragmentBase<RallaraTrainerPromptViewModel>, IChildView, View.IOnClickListener
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.RallaraTrainerPromptSection, null);
            view.FindViewById<Button>(Resource.Id.View_RallaraTrainerPromptSection_PositiveButton)
                ?.SetOnClickListener(this);

            var btnDontAsk = view.FindViewById<Button>(Resource.Id.View_RallaraTrainerPromptSection_NegativeButton);
            var btnDownload = view.FindViewById<Button>(Resource.Id.View_RallaraTrainerPromptSection_PositiveButton);
            // Posted so the measured Height of the positive button exists when it is copied.
            btnDownload?.Post(() => btnDontAsk?.SetHeight(btnDownload.Height));

            var quoteView = view.FindViewById<TextView>(Resource.Id.View_RallaraTrainerPromptSection_Text);
            var quoteNeedleView = view.FindViewById<ImageView>(Resource.Id.View_RallaraTrainerPromptSection_NeedleImageView);
            var quoteImageView = view.FindViewById<ImageView>(Resource.Id.View_RallaraTrainerPromptSection_RallaraImageView);
            var trainerIcon = view.FindViewById<ImageView>(Resource.Id.View_RallaraTrainerPromptSection_TrainerIcon);
            // Runs after layout, when Top, Bottom and Height hold measured values.
            view.Post(() =>
            {
                // The stack spans from the quote's top to the image's bottom, and the free space
                // spans from the root's top to the trainer icon's top.
                var viewHeight = quoteImageView.Bottom - quoteView.Top;
                float fullHeight = trainerIcon.Top - view.Top;

                // Moves nothing unless the space is more than twice the stack, so a cramped screen
                // keeps the layout positions.
                if (fullHeight > viewHeight * 2)
                {
                    var quoteHeight = quoteView.Height;
                    var topMargin = (quoteView.LayoutParameters as RelativeLayout.LayoutParams)?.TopMargin ??
                                    0;
                    var otherTopMargin =
                        (quoteImageView.LayoutParameters as RelativeLayout.LayoutParams)?.TopMargin ??
                        0;
                    // viewHeight / 2 is integer division. With fullHeight 1000, viewHeight 301 and
                    // topMargin 20: 500 − 150 − 20 = 330. The needle then goes at 330 plus the
                    // quote height, and the image below the needle plus its own top margin.
                    var height = fullHeight / 2 - viewHeight / 2 - topMargin;
                    quoteView.SetY(height);
                    quoteNeedleView.SetY(height + quoteHeight);
                    quoteImageView.SetY(height + quoteHeight + quoteNeedleView.Height + otherTopMargin);
                    view.RequestLayout();
                }
            });

            return view;
        }

        /// <summary>
        /// Only the positive button registers this listener, so every click here starts the
        /// trainer.
        /// </summary>
        public void OnClick(View v)
        {
            v.StartRallaraTrainer();
        }
    }
}
