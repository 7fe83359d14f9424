/*
 * Shows a gauge whose needle and speech bubble slide sideways to mark the view model's chance to
 * win, and fades a message bubble over a winning/losing panel. OnViewCreated binds ChanceToWin and
 * Message to the view model. The first ChanceToWin set looks up and measures the child views. Each
 * set then runs a one-second animator whose updates place the needle, text and bubble image.
 * Placement and bubble fades take effect only while the view model reports Purchased. Init must
 * run before OnViewCreated, and OnDestroyView unhooks and cancels the animators.
 */
using System;
using Android.Animation;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Common;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android.Views.Fragments
{
    public class GameMagnometerFragment : FragmentBase<MagnometerViewModel>
    {
        /// <summary>
        /// Holds 1 minus the bound value, which is the fraction of the gauge width where the needle
        /// is centred. It starts at the middle.
        /// </summary>
        private float _chanceToWin = 0.5f;
        private bool _isInScrollView;
        /// <summary>
        /// Runs 1 to 0, and its handler sets the quote alpha to 1 - value, so the quote fades in
        /// while the winning/losing panel fades out. The hide animator below runs the opposite way.
        /// </summary>
        private readonly ValueAnimator _showBubbleAnimator = ValueAnimator.OfFloat(1.0f, 0.0f);
        private readonly ValueAnimator _hideBubbleAnimator = ValueAnimator.OfFloat(0.0f, 1.0f);
        /// <summary>
        /// Its range is replaced by SetFloatValues on every ChanceToWin set before it starts, so
        /// the initial 1 to 1 is never used for placement.
        /// </summary>
        private readonly ValueAnimator _marginAnimator = ValueAnimator.OfFloat(1f, 1f);

        private TextView _quoteTextView;
        private LinearLayout _quoteContainer;
        private LinearLayout _quoteAndNeedleContainer;
        private ImageView _needleImage;
        private ImageView _bubbleImage;
        private FrameLayout _losingWinningContainer;
        private int _needleWidth;
        private int _bubbleWidth;
        private int _actionContainerWidth;
        /// <summary>
        /// Set once by InitAndCalculateDimens. After that the view references and measured widths
        /// are reused.
        /// </summary>
        private bool _dimensionsCalculated;
        /// <summary>
        /// The distance the needle can travel: the fragment width minus the measured action (mana)
        /// container width.
        /// </summary>
        private int _magnometerContainerWidth;
        private int _textBoxWidth;
        private LinearLayout _hintBadge;
        private LinearLayout _undoBadge;
        private Animation _manaUndoBadgeAnimation;
        private Animation _manaHintBadgeAnimation;

        /// <summary>
        /// Must be called before OnViewCreated. The Small and Medium layouts narrow the view by
        /// PercentageMagnometerMargin.
        /// </summary>
        public void Init(GameViewTypes gameViewType)
        {
            _isInScrollView = gameViewType is GameViewTypes.Small || gameViewType is GameViewTypes.Medium;
        }

        public float ChanceToWin
        {
            get => _chanceToWin;
            set
            {
                // The first set also finds the child views. So ChanceToWin must not be set before
                // the fragment's View exists, and Message depends on this having run.
                if (!_dimensionsCalculated)
                {
                    InitAndCalculateDimens();
                }

                // Animates from the last stored position to the new one. For example, a bound 0.7
                // becomes 0.3, which puts the needle centre 30% from the left of the gauge.
                _marginAnimator.SetFloatValues(_chanceToWin, 1 - value);
                // Measure(0, 0) asks for the text's natural width, which is used to centre the
                // bubble on the needle.
                _quoteTextView.Measure(0, 0);
                _textBoxWidth = _quoteTextView.MeasuredWidth;
                _marginAnimator.Start();

                // Stored after the animator starts, so the next set animates on from this
                // position.
                _chanceToWin = 1 - value;
            }
        }

        public const float PercentageMagnometerMargin = 0.05f;

        private string _message;

        public string Message
        {
            get => _message;
            set
            {
                // Ending both animators first finishes any fade still running, so the alpha check
                // below sees a settled value.
                if (!value.IsNullOrEmpty())
                {
                    _hideBubbleAnimator.End();
                    _showBubbleAnimator.End();

                    // Fades the quote in only when it is not already fully shown.
                    if (_quoteContainer.Alpha < 1f)
                    {
                        _showBubbleAnimator.Start();
                    }
                    // When the view model is disabled, the message stays up. Otherwise it is faded
                    // out after the hide animator's 3 s delay.
                    if (!ViewModel.Disabled)
                    {
                        // The show fade takes 500 ms, and the hide fade waits 3000 ms before it
                        // starts, so the two do not overlap.
                        _hideBubbleAnimator.Start();
                    }
                    _quoteContainer.Visibility = ViewStates.Visible;
                }
                else
                {
                    // Invisible keeps the quote's space in the layout, so the needle row does not
                    // shift when the message clears.
                    _quoteContainer.Visibility = ViewStates.Invisible;
                }
                _message = value;
                _quoteTextView.Text = value;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            return this.BindingInflate(Resource.Layout.fragment_game_magnometer, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // With no view model, nothing is set up: no animator handlers, no bindings, no badge
            // animations, and base.OnViewCreated is not called.
            if (ViewModel == null)
            {
                return;
            }
            SetupAnimators();

            this.CreateBindingSet<GameMagnometerFragment, MagnometerViewModel>().Bind(this).For(v => v.ChanceToWin)
                .To(vm => vm.ChanceToWin).Apply();

            // ChanceToWin is bound first because the Message setter reads _quoteContainer and
            // _quoteTextView, which stay null until the first ChanceToWin set runs
            // InitAndCalculateDimens.
            this.CreateBindingSet<GameMagnometerFragment, MagnometerViewModel>().Bind(this).For(v => v.Message)
                .To(vm => vm.Message).Apply();

            var widthPixels = this.View.Resources.DisplayMetrics.WidthPixels;
            // Screen width minus the fragment spacing on both sides. For example, 1080 px with 16
            // px spacing gives 1048.
            var margin = (int)(widthPixels - base.Resources.GetDimension(Resource.Dimension.frag_spacing) * 2);

            this.View.LayoutParameters.Width = margin;
            this.View.Visibility = ViewStates.Visible;
            if (_isInScrollView)
            {
                // In Small and Medium layouts the width shrinks by 5%. For example, 1048 loses
                // (int)52.4 = 52, leaving 996.
                this.View.LayoutParameters.Width -= (int)(margin * PercentageMagnometerMargin);
            }

            // _actionContainerWidth is measured only in InitAndCalculateDimens. If ChanceToWin has
            // not been set yet, it is still 0 and the needle range is the whole width.
            _magnometerContainerWidth = this.View.LayoutParameters.Width - _actionContainerWidth;

            if (ViewModel.Disabled)
            {
                // The getter returns the stored flipped value, so it is flipped back before reassigning.
                ChanceToWin = 1 - ChanceToWin; // causes the arrow to move to its position
            }

            var frag_spacing = base.Resources.GetDimension(Resource.Dimension.frag_spacing);
            // Replaces the layout params with a new LinearLayout.LayoutParams of the full screen
            // width minus spacing. _magnometerContainerWidth keeps the value computed above.
            this.View.LayoutParameters = new LinearLayout.LayoutParams((int)((base.Resources.DisplayMetrics.WidthPixels) - frag_spacing * 2), this.View.LayoutParameters.Height);

            _hintBadge = view.FindViewById<LinearLayout>(Resource.Id.hint_badge);
            _undoBadge = view.FindViewById<LinearLayout>(Resource.Id.undo_badge);

            // Loaded only after the early return above, so AnimateHintBadge and AnimateUndoBadge
            // do nothing until a view model is present.
            _manaUndoBadgeAnimation = AnimationUtils.LoadAnimation(this.Activity, Resource.Animation.mana_bottom_up_out);
            _manaHintBadgeAnimation = AnimationUtils.LoadAnimation(this.Activity, Resource.Animation.mana_in_out);

            base.OnViewCreated(view, savedInstanceState);
        }

        /// <summary>
        /// OnDestroyView removes these same handlers, so a recreated view does not leave duplicates
        /// attached to the long-lived animators.
        /// </summary>
        private void SetupAnimators()
        {
            _showBubbleAnimator.SetDuration(500);
            _showBubbleAnimator.SetInterpolator(new DecelerateInterpolator());
            _showBubbleAnimator.Update += OnShowBubleAnimatorUpdate;

            _hideBubbleAnimator.SetDuration(2000);
            // A message therefore stays fully shown for about 3 s, then fades over 2 s.
            _hideBubbleAnimator.StartDelay = 3000;
            _hideBubbleAnimator.SetInterpolator(new DecelerateInterpolator());
            _hideBubbleAnimator.Update += OnHideBubbleAnimatorOnUpdate;

            _marginAnimator.SetDuration(1000);
            _marginAnimator.Update += OnMarginAnimatorOnUpdate;
        }

        private void OnHideBubbleAnimatorOnUpdate(object sender, ValueAnimator.AnimatorUpdateEventArgs args)
        {
            // Without a purchase, the bubble alphas are left alone.
            if (ViewModel == null || !ViewModel.Purchased)
            {
                return;
            }
            // At the end of the hide run, the winning/losing panel is opaque and the quote is
            // fully transparent.
            _losingWinningContainer.Alpha = (float)args.Animation.AnimatedValue;
            _quoteContainer.Alpha = 1 - (float)args.Animation.AnimatedValue;
        }

        private void OnMarginAnimatorOnUpdate(object sender, ValueAnimator.AnimatorUpdateEventArgs args)
        {
            // The current needle fraction, moving between the previous and the new _chanceToWin.
            var update = (float)args.Animation.AnimatedValue;

            if (ViewModel != null && ViewModel.Purchased)
            {
                var imageMargin = (int)(base.Resources.GetDimension(Resource.Dimension.frag_spacing_v2));
                // Centres each element on the needle position. For example, width 800, update 0.3
                // and needle width 40 give 240 - 20 = 220.
                var needleMargin = (int)(Math.Floor((double)(_magnometerContainerWidth * update))) - _needleWidth / 2;
                var bubblemargin = (int)(Math.Floor((double)(_magnometerContainerWidth * update))) - _textBoxWidth / 2;

                // Make sure we center to the middle and dont leave the container
                bubblemargin = Math.Max(imageMargin, bubblemargin);
                // Together with the Max above, this clamps the text box to between imageMargin and
                // the container width minus its own width and imageMargin, so it cannot run off
                // either edge.
                bubblemargin = Math.Min(_magnometerContainerWidth - _textBoxWidth - imageMargin, bubblemargin);

                needleMargin = Math.Max(imageMargin, needleMargin);
                // The same clamp for the needle. For example, update 0 would give -20, which
                // becomes imageMargin.
                needleMargin = Math.Min(_magnometerContainerWidth - _needleWidth - imageMargin, needleMargin);

                // Centres the bubble image on the clamped needle by taking the needle centre minus
                // half the bubble width.
                var bubbleImageMargin = needleMargin + _needleWidth / 2 - _bubbleWidth / 2;

                // Move the needle
                _needleImage.SetPadding(needleMargin - imageMargin, 0, 0, 0);

                // Move the text box
                var textBoxParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent,
                    ViewGroup.LayoutParams.WrapContent)
                {
                    LeftMargin = bubblemargin - imageMargin
                };
                // A new LayoutParams is assigned each frame, so the text box's left margin follows
                // the needle.
                _quoteTextView.LayoutParameters = textBoxParams;

                // move the bubble image
                _bubbleImage.SetPadding(bubbleImageMargin - imageMargin, 0, 0, 0);

                // move the whole container under the actions
                _quoteAndNeedleContainer.SetGravity(GravityFlags.Top);
                _quoteContainer.SetGravity(GravityFlags.NoGravity);
            }
            else
            {
                // Without a purchase, the needle and quote stay centred instead of following the
                // chance to win.
                _quoteAndNeedleContainer.SetGravity(GravityFlags.CenterHorizontal);
                _quoteContainer.SetGravity(GravityFlags.CenterHorizontal);
            }
        }

        /// <summary>
        /// Mirrors the hide handler. Because this animator runs 1 to 0, the quote appears and the
        /// winning/losing panel fades.
        /// </summary>
        private void OnShowBubleAnimatorUpdate(object sender, ValueAnimator.AnimatorUpdateEventArgs args)
        {
            if (ViewModel == null || !ViewModel.Purchased)
            {
                return;
            }
            _quoteContainer.Alpha = 1 - (float)args.Animation.AnimatedValue;
            _losingWinningContainer.Alpha = (float)args.Animation.AnimatedValue;

        }

        /// <summary>
        /// The flag is set first and the lookups run once. Measure(0, 0) uses unspecified measure
        /// specs, so the widths are the views' natural sizes and do not wait for a layout pass.
        /// </summary>
        private void InitAndCalculateDimens()
        {
            _dimensionsCalculated = true;
            _quoteTextView = this.View.FindViewById<TextView>(Resource.Id.quote);
            _needleImage = this.View.FindViewById<ImageView>(Resource.Id.needle_image);
            _bubbleImage = this.View.FindViewById<ImageView>(Resource.Id.bubble_image);
            _quoteContainer = this.View.FindViewById<LinearLayout>(Resource.Id.quote_container);
            _quoteAndNeedleContainer = this.View.FindViewById<LinearLayout>(Resource.Id.needle_and_message_container);
            _losingWinningContainer = this.View.FindViewById<FrameLayout>(Resource.Id.losing_winning_container);

            var actionContainer = this.View.FindViewById(Resource.Id.mana_container);
            actionContainer.Measure(0, 0);
            _actionContainerWidth = actionContainer.MeasuredWidth;

            _needleImage.Measure(0, 0);
            _bubbleImage.Measure(0, 0);
            _needleWidth = _needleImage.MeasuredWidth;
            _bubbleWidth = _bubbleImage.MeasuredWidth;
        }

        /// <summary>
        /// Does nothing until OnViewCreated has found the badge and loaded the animation.
        /// </summary>
        public void AnimateHintBadge()
        {
            if (_hintBadge != null && _manaHintBadgeAnimation != null)
            {
                _hintBadge.StartAnimation(_manaHintBadgeAnimation);
            }
        }

        public void AnimateUndoBadge()
        {
            if (_undoBadge != null && _manaUndoBadgeAnimation != null)
            {
                _undoBadge.StartAnimation(_manaUndoBadgeAnimation);
            }
        }

        /// <summary>
        /// Handlers are unhooked before cancelling, so cancellation cannot fire updates on views
        /// that are being torn down. The badge animations are null if OnViewCreated returned early.
        /// </summary>
        public override void OnDestroyView()
        {
            _showBubbleAnimator.Update -= OnShowBubleAnimatorUpdate;
            _hideBubbleAnimator.Update -= OnHideBubbleAnimatorOnUpdate;
            _marginAnimator.Update -= OnMarginAnimatorOnUpdate;

            _showBubbleAnimator.Cancel();
            _hideBubbleAnimator.Cancel();
            _marginAnimator.Cancel();

            _manaUndoBadgeAnimation?.Cancel();
            _manaHintBadgeAnimation?.Cancel();

            base.OnDestroyView();
        }
    }
}
