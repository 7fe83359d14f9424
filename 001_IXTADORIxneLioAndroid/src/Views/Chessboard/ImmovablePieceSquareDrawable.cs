/*
 * Marks a square in red and, on Fade, animates the paint alpha from 255 to 0 over the given
 * duration, invalidating the overlay each frame. When the fade ends, IsFading goes false and the
 * overlay view is asked to clear this highlight. Each Fade call builds its own animator.
 */
using Android.Animation;
using Android.Graphics;

namespace IXTADOR.IxneLio.Android.Views.Chessboard
{
    public class ImmovablePieceSquareDrawable : SelectedSquareDrawable
    {
        public bool IsFading { get; private set; }

        BoardOverlayView view;

        public ImmovablePieceSquareDrawable(BoardOverlayView bov, float sqSize, int sq) : base(sqSize, sq)
        {
            view = bov;
            squareSize = sqSize;
            paint.Color = BoardOverlayView.RedColor;
            IsFading = false;
        }

        public void Fade(int duration)
        {
            IsFading = true;
            var animator = ValueAnimator.OfInt(40);
            animator.SetDuration(duration);
            animator.Update += (o, e) =>
            {
                var newAlpha = e.Animation.AnimatedFraction;
                // The fraction is inverted into alpha. For example, fraction 0.5 gives 255 - 127 =
                // 128, and fraction 1 gives 0.
                paint.Alpha = 255 - (int)(255 * newAlpha);
                view.Invalidate();
            };
            animator.AnimationEnd += (o, e) =>
            {
                IsFading = false;
                view.ClearImmovablePieceSquare();
            };
            animator.Start();
        }
    }
}
