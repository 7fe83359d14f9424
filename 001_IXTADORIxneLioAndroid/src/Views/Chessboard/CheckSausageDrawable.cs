/*
 * Draws a thick translucent red line with round ends between the centres of two board squares,
 * each given as an index from 0 to 63. The stroke is 40% of a square wide. Draw turns each index
 * into pixels with rank 0 at the bottom of the canvas.
 */
using Android.Graphics;
using Color = Android.Graphics.Color;

namespace IXTADOR.IxneLio.Android.Views.Chessboard
{
    public class CheckSausageDrawable: CustomDrawable
    {
        private readonly int fromSquare;
        private readonly int toSquare;
        private readonly float squareSize;

        public CheckSausageDrawable(float sqSize, int from, int to)
        {
            squareSize = sqSize;
            fromSquare = from;
            toSquare = to;
            paint = new Paint
            {
                Color = BoardOverlayView.TranslucentRedColor,

            };
            paint.SetStyle(Paint.Style.Stroke);
            paint.StrokeWidth = (0.4f) * squareSize;
            paint.StrokeCap = Paint.Cap.Round;
        }

        private readonly Paint paint;

        public override void Draw(Canvas canvas)
        {

            // Column is index % 8 and row from the top is 7 - index / 8. For example, square 12
            // with a size of 100 gives x = (4 + 0.5) * 100 = 450 and y = (7 - 1 + 0.5) * 100 =
            // 650.
            var startXPixels = (fromSquare % 8 + 0.5f) * squareSize;
            var startYPixels = (7 - (fromSquare / 8) + 0.5f) * squareSize;
            var endXPixels = (toSquare % 8 + 0.5f) * squareSize;
            var endYPixels = (7 - (toSquare / 8) + 0.5f) * squareSize;
            canvas.DrawLine(startXPixels, startYPixels, endXPixels, endYPixels, paint);
        }


    }

}
