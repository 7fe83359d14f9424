/*
 * Plays the end-of-game reward sequence: up to three crowns appear one after another, then a mana
 * reward spins. OnViewCreated resolves the sound service, finds the views, and loads the
 * animations and sound ids. It then starts with the first crown, or goes straight to mana when
 * that crown has no image. Each crown is shown after a 200 ms wait on a pool thread and a hop back
 * to the UI thread. The end event of its animation starts the next crown that has an image, or the
 * mana step. OnDestroyView stops the animations, unloads the sounds, disposes the images and
 * detaches the end handlers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.ViewModels;
using Android.Views.Animations;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Shared.UI.Views;

namespace IXTADOR.IxneLio.Android.Views
{
    public class GameOverResultView : FragmentBase<GameOverResultViewModel>
    {
        private ImageView manaImage;

        private CrownAnimatedImageView crown1;
        private CrownAnimatedImageView crown2;
        private CrownAnimatedImageView crown3;

        private ImageView emptyCrown1;
        private ImageView emptyCrown2;
        private ImageView emptyCrown3;

        private Animation crownAnimation1;
        private Animation crownAnimation2;
        private Animation crownAnimation3;

        private Animation manaLayoutAnimation;

        private LinearLayout manaRewardLinearLayout;

        private const int animStartDelay = 200;
        private const int manaAnimationCrownDelay = 0;

        /// <summary>
        /// These start empty and are replaced by the id lists that InitializeViews gets from the
        /// sound service. The same lists are handed back to Unload when the view is destroyed.
        /// </summary>
        private List<int> crownPlaylist = new List<int>();
        private List<int> manaPlaylist = new List<int>();

        private ISoundService soundService;

        /// <summary>
        /// Returns the first remaining crown sound id and removes it, so successive crowns take the
        /// ids in list order. Returns 0 only when the list is null; an empty list makes First
        /// throw.
        /// </summary>
        private int FindCrownSound()
        {
            if (crownPlaylist != null)
            {
                int tempValue = crownPlaylist.First();
                crownPlaylist.Remove(tempValue);
                return tempValue;
            }

            return 0;
        }

        #region Platform specific code

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            return this.BindingInflate(Resource.Layout.GameOverResultView, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Must be resolved before InitializeViews, which calls Load on it.
            soundService = Mvx.Resolve<ISoundService>();
            InitializeViews(view);

            // A crown with resource 0 has nothing to show, and later crowns are only started from
            // earlier ones. So when there is no first crown, mana starts right away.
            if (crown1.CrownImageResource == 0)
            {
                AnimateMana();
            }
            else
            {
                AnimateCrowns();
            }
        }

        private void AnimateCrowns()
        {
            if (crown1.CrownImageResource > 0)
            {
                AnimateCrowns(animStartDelay, crown1, emptyCrown1, crownAnimation1);
                return;
            }
        }

        /// <summary>
        /// Waits startOffset ms on a pool thread so the UI thread is not blocked, then does all
        /// view work back on the UI thread.
        /// </summary>
        private void AnimateCrowns(int startOffset, CrownAnimatedImageView crown, ImageView emptyCrown, Animation crownAnimation)
        {
            ThreadPool.QueueUserWorkItem(
                delegate (object o)
                {
                    Thread.Sleep(startOffset);

                    // The fragment can be detached during the wait, leaving Activity null; the
                    // crown step is then dropped.
                    if (Activity != null)
                    {
                        Activity.RunOnUiThread(
                            delegate
                            {
                                // Skips the crown when the fragment is being removed, so no
                                // animation or sound starts on a view about to be destroyed.
                                if (emptyCrown != null && !IsRemoving)
                                {
                                    emptyCrown.SetAlpha(0);
                                    // Every crown shows its own image.
                                    crown.SetImageResource(crown.CrownImageResource);
                                    crown.Visibility = ViewStates.Visible;
                                    crown.StartAnimation(crownAnimation);

                                    soundService?.Play(FindCrownSound());
                                }
                            }
                        );
                    }
                }
            );
        }

        private void AnimateMana()
        {
            // Called both directly and from animation end handlers, so it rechecks that the
            // fragment is still attached and not being removed.
            if (Activity == null || IsRemoving)
            {
                return;
            }

            manaRewardLinearLayout.Visibility = ViewStates.Visible;
            manaRewardLinearLayout.StartAnimation(this.manaLayoutAnimation);

            soundService?.Play(manaPlaylist.First());

            // The reward image's background must be an AnimationDrawable in the layout, otherwise
            // this cast throws.
            AnimationDrawable frameAnimation = (AnimationDrawable)manaImage.Background;

            ThreadPool.QueueUserWorkItem(
                async delegate (object o)
                {
                    // After 1050 ms the frame animation is replaced by a static image and a
                    // rotation animator.
                    const int rotationTime = 1050;
                    Thread.Sleep(rotationTime);

                    if (Activity != null)
                    {
                        Activity.RunOnUiThread(
                            delegate
                            {
                                // Rechecked on the UI thread because, since the post, the activity
                                // may have started finishing or the fragment may be leaving.
                                if (Activity != null && !Activity.IsFinishing  && !IsRemoving)
                                {
                                    frameAnimation.Stop();

                                    manaImage.Visibility = ViewStates.Invisible;
                                    manaImage.SetImageResource(Resource.Drawable.token_berserkmode_1);
                                    // Resource 0 removes the background, so only the static token
                                    // image remains for the rotation.
                                    manaImage.SetBackgroundResource(0);

                                    manaImage.Visibility = ViewStates.Visible;

                                    global::Android.Animation.AnimatorSet animation = (global::Android.Animation.AnimatorSet)global::Android.Animation.AnimatorInflater.LoadAnimator(Activity, Resource.Animation.mana_rotation);
                                    animation.SetTarget(manaImage);
                                    animation.Start();
                                }
                            }
                        );
                    }
                }
            );
        }

        private void InitializeViews(View view)
        {
            crown1 = view.FindViewById<CrownAnimatedImageView>(Resource.Id.crown1);
            crown2 = view.FindViewById<CrownAnimatedImageView>(Resource.Id.crown2);
            crown3 = view.FindViewById<CrownAnimatedImageView>(Resource.Id.crown3);

            emptyCrown1 = view.FindViewById<ImageView>(Resource.Id.imageEmptyCrown1);
            emptyCrown2 = view.FindViewById<ImageView>(Resource.Id.imageEmptyCrown2);
            emptyCrown3 = view.FindViewById<ImageView>(Resource.Id.imageEmptyCrown3);

            // Each crown gets its own Animation instance, so each AnimationEnd handler fires only
            // for its own crown.
            crownAnimation1 = AnimationUtils.LoadAnimation(Activity, Resource.Animation.crown);
            crownAnimation2 = AnimationUtils.LoadAnimation(Activity, Resource.Animation.crown);
            crownAnimation3 = AnimationUtils.LoadAnimation(Activity, Resource.Animation.crown);

            manaImage = view.FindViewById<ImageView>(Resource.Id.manaReward);

            crownAnimation1.AnimationEnd += crownAnimation1_AnimationEnd;
            crownAnimation2.AnimationEnd += crownAnimation2_AnimationEnd;
            crownAnimation3.AnimationEnd += crownAnimation3_AnimationEnd;

            manaRewardLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.manaRewardLinearLayout);
            manaRewardLinearLayout.Visibility = ViewStates.Invisible;

            manaLayoutAnimation = AnimationUtils.LoadAnimation(Activity, Resource.Animation.mana_half_rotation);

            crownPlaylist = soundService.Load(new List<int> { Resource.Raw.Crown1, Resource.Raw.Crown2, Resource.Raw.Crown3 });
            manaPlaylist = soundService.Load(new List<int> { Resource.Raw.mana });
        }

        #region Event handlers
        /// <summary>
        /// Example with two crowns earned: crown 1 ends here and starts crown 2 after 200 ms. Crown
        /// 2's handler then sees crown 3 at 0 and starts mana.
        /// </summary>
        private void crownAnimation1_AnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            if (crown2.CrownImageResource > 0)
            {
                AnimateCrowns(animStartDelay, crown2, emptyCrown2, crownAnimation2);
                return;
            }

            AnimateMana();
        }

        private void crownAnimation2_AnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            if (crown3.CrownImageResource > 0)
            {
                AnimateCrowns(animStartDelay, crown3, emptyCrown3, crownAnimation3);
                return;
            }

            AnimateMana();
        }

        private void crownAnimation3_AnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            AnimateMana();
        }

        /// <summary>
        /// Animations are cleared before the views are disposed, and the end handlers are detached,
        /// so no late AnimationEnd starts another crown or mana on disposed views.
        /// </summary>
        public override void OnDestroyView()
        {
            manaImage.ClearAnimation();
            crown1.ClearAnimation();
            crown2.ClearAnimation();
            crown3.ClearAnimation();
            emptyCrown1.ClearAnimation();
            emptyCrown2.ClearAnimation();
            emptyCrown3.ClearAnimation();

            soundService?.Unload(crownPlaylist);
            soundService?.Unload(manaPlaylist);

            ClearImage(crown1);
            ClearImage(crown2);
            ClearImage(crown3);
            ClearImage(emptyCrown1);
            ClearImage(emptyCrown2);
            ClearImage(emptyCrown3);
            ClearImage(manaImage);

            crownAnimation1.AnimationEnd -= crownAnimation1_AnimationEnd;
            crownAnimation2.AnimationEnd -= crownAnimation2_AnimationEnd;
            crownAnimation3.AnimationEnd -= crownAnimation3_AnimationEnd;

            base.OnDestroyView();
        }

        /// <summary>
        /// The drawable is detached from the view before it is disposed, and then the view itself
        /// is disposed. The view must not be used afterwards.
        /// </summary>
        private void ClearImage(ImageView imageView)
        {
            Drawable imagedrawable = imageView.Drawable;
            imageView.SetImageDrawable(null);

            if (imagedrawable != null)
                imagedrawable.Dispose();

            imageView.Dispose();
        }
         #endregion
         #endregion
    }
}
