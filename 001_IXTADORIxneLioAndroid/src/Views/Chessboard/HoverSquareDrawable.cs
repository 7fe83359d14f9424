/*
 * Paints a translucent green filled circle centred on one board square and animates it each time
 * Square is set. Setting Square marks it visible and starts a 350 ms overshoot animation. Each
 * update recomputes alpha and radius from the animated fraction and invalidates the owning overlay
 * view. Draw then only paints the current radius. IsAnimating follows the animator's run so that
 * CancelAnimation touches it only while it is running.
 */
using Android.Animation;
using Android.Graphics;
using Android.Views.Animations;
using IXTADOR.IxneLio.Shared.Extensions;

namespace IXTADOR.IxneLio.Android.Views.Chessboard
{
    public class HoverSquareDrawable: CustomDrawable
    {
        private int square;
        private readonly float squareSize;
        private readonly Paint paint = new Paint { Color = BoardOverlayView.TranslucentGreenColor };
        /// <summary>
        /// Only AnimatedFraction is read in the update handler, so the int value the animator runs
        /// to never reaches the drawing.
        /// </summary>
        private ValueAnimator animator = ValueAnimator.OfInt(10);
        private float radius;

        public int Square
        {
            get
            {
                return this.square;
            }
            set
            {
                square = value;
                IsVisible = true;
                Shrink();
            }
        }

        public bool IsVisible { get; set; }
        public bool IsAnimating { get; private set; }

        public HoverSquareDrawable(BoardOverlayView view, float sqSize)
        {
            this.squareSize = sqSize;
            this.paint.SetStyle(Paint.Style.Fill);
            animator.SetDuration(350);
            animator.SetInterpolator(new OvershootInterpolator());
            animator.Update += (_, e) =>
            {
                var fraction = e.Animation.AnimatedFraction;
                // At fraction 0 the circle has alpha 10 and a radius of 3 squares. At fraction 1
                // it has alpha 64 and a radius of 1.2 squares, so it shrinks onto the square while
                // darkening.
                this.paint.Alpha = (int)(10 + fraction * 54f);
                radius = (3 - fraction * 1.8f) * squareSize;
                view.Invalidate();
            };
            // Android also raises AnimationEnd after a cancel, so CancelAnimation clears
            // IsAnimating through this handler too.
            animator.AnimationEnd += (_, __) =>
            {
                IsAnimating = false;
            };
        }

        public override void Draw(Canvas canvas)
        {
            // Uses the same index-to-pixel mapping as CheckSausageDrawable, with rank 0 at the
            // bottom.
            canvas.DrawCircle((this.Square % 8 + 0.5f) * squareSize, (7 - (this.Square / 8) + 0.5f) * this.squareSize, radius, this.paint);
        }


        public void Shrink()
        {
            IsAnimating = true;
            animator.Start();
        }

        public void CancelAnimation()
        {
            if (IsAnimating)
            {
                animator.Cancel();
            }
        }
    }
}
