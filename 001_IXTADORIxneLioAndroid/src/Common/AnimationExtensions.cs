/*
 * Extension methods that build, loop and tear down AnimatorSet animations on views. AlphaPulsate
 * builds a two-step fade and calls Repeat. Repeat's end handler restarts the set while the view is
 * shown, and otherwise calls Remove to cancel the children and drop their listeners.
 */
using Android.Animation;
using Android.Views;
using Android.Views.Animations;

namespace IXTADOR.IxneLio.Android.Common
{
    /// <summary>
    /// Class.
    /// </summary>
    public static class AnimationExtensions
    {
        /// <summary>
        /// Remove the specified aSet.
        /// </summary>
        public static void Remove(this AnimatorSet aSet)
        {
            // Each child has its listeners removed and is cancelled. Children that animate a View
            // also have that view's Animation cleared.
            foreach (var animation in aSet.ChildAnimations)
            {
                animation.RemoveAllListeners();
                animation.Cancel();

                if (animation is ObjectAnimator objectAnimator && 
                    objectAnimator.Target is View target)
                {
                    target.Animation = null;
                }
            }
            // Removing the set's own listeners also drops the end handler added by Repeat, which
            // ends the loop.
            aSet.RemoveAllListeners();
        }

        public static void Repeat(this AnimatorSet aSet, View target)
        {
            // Each call adds another end handler, so call Repeat only once per set.
            aSet.AnimationEnd += (sender, e) =>
            {
                if (target.IsShown)
                {
                    aSet.Start();
                }
                else
                    aSet.Remove();
            };
        }

        /// <summary>
        /// Alphas the pulsate.
        /// </summary>
        public static void AlphaPulsate(this AnimatorSet aSet, View view, bool start = true)
        {
            var disappear = ObjectAnimator.OfPropertyValuesHolder(
                            view,
                            PropertyValuesHolder.OfFloat("Alpha", 1f, 0.5f));
            disappear.SetDuration(1000);
            disappear.SetInterpolator(new AccelerateInterpolator());

            var appear = ObjectAnimator.OfPropertyValuesHolder(
                            view,
                            PropertyValuesHolder.OfFloat("Alpha", 0.50f, 1f));
            appear.SetDuration(1000);
            appear.SetInterpolator(new DecelerateInterpolator());

            aSet.Play(disappear);
            // The fade back in starts 1000 ms after the set starts, just as the fade out ends, so
            // one cycle takes 2000 ms.
            aSet.Play(appear).After(1000);

            aSet.Repeat(view);

            // With start false the loop handler is still attached, so a later Start begins the
            // pulsing.
            if (start)
            {
                aSet.Start();
            }
        }
    }
}
