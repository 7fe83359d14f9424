/*
 * Custom view that draws a small board preview: a grid eight squares across and four down, with
 * piece bitmaps on top. Callers set the colors and the piece set through properties, and each
 * setter rebuilds its paints or bitmaps and invalidates. Callers place pieces with PutPiece, which
 * only stores them. OnMeasure forces a 2:1 width-to-height area, OnLayout derives the square size
 * from it, and OnDraw paints the squares and then the pieces. The bitmap table is static, so every
 * instance draws with the last piece set chosen.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Chess;
using Exception = System.Exception;

namespace IXTADOR.IxneLio.Android.Views
{
    public class BoardPreview : View
    {
        /// <summary>
        /// Indexed by piece code. OnDraw looks up each nonzero code here; 0, 7 and 8 hold no image.
        /// </summary>
        private static Bitmap[] pieceBitmaps;
        /// <summary>
        /// Piece code per square index, with 0 meaning empty; its 32 entries match the
        /// eight-by-four grid.
        /// </summary>
        private int[] board = new int[32];
        private Paint darkPaint;
        private Paint lightPaint;

        /// <summary>
        /// Both colors start at the same value, and the paints are created only when one of the
        /// color setters runs.
        /// </summary>
        private string lightColor = "#000000";
        public string LightColor
        {
            get => lightColor;
            set
            {
                lightColor = value;
                // Rebuilds both paints, so setting one color also re-parses the other;
                // Color.ParseColor throws on a string it cannot parse.
                UpdatePaint();
            }
        }

        private string darkColor = "#000000";
        public string DarkColor
        {
            get => darkColor;
            set
            {
                darkColor = value;
                UpdatePaint();
            }
        }

        /// <summary>
        /// "1" and "2" select their own image sets; any other value, including the empty start
        /// value, selects the default set.
        /// </summary>
        private string pieceSetPrefix = "";
        public string PieceSetPrefix
        {
            get => pieceSetPrefix;
            set
            {
                pieceSetPrefix = value;
                UpdatePieces();
            }
        }

        /// <summary>
        /// Chooses which parity of column-plus-row gets the light paint in OnDraw.
        /// </summary>
        public bool EvenRanks { private get; set; }

        /// <summary>
        /// Pixel side of one square, set in OnLayout; it is 0 until the first changed layout, so
        /// nothing has size before then.
        /// </summary>
        private float squareSize;

        public BoardPreview(Context context) : base(context)
        {
        }

        public BoardPreview(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public BoardPreview(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

            // Inner area inside the padding; unit is the largest height that still fits a
            // rectangle twice as wide. E.g. a 500x300 inner area gives min(250, 300) = 250, so the
            // view measures 500x250 plus padding.
            int chessboardWidthPixels = MeasuredWidth - PaddingLeft - PaddingRight;
            int chessboardHeightPixels = MeasuredHeight - PaddingTop - PaddingBottom;
            int unit = Math.Min(chessboardWidthPixels / 2, chessboardHeightPixels);
            SetMeasuredDimension(unit * 2 + PaddingLeft + PaddingRight, unit + PaddingTop + PaddingBottom);
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            if (changed)
            {
                // Picks the limiting side: if the height exceeds half the width, the width limits
                // and squares are width/8; otherwise they are height/4. E.g. 400x250: 250 > 200,
                // so squares are 50px.
                if (bottom - top > .5f * (right - left))
                {
                    squareSize = (float) (right - left) / 8;
                }
                else
                {
                    squareSize = (float) (bottom - top) / 4;
                }
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // The outer index moves along x and the inner along y, giving eight columns across and
            // four rows down.
            for (int rank = 0; rank < 8; rank++)
            {
                for (int file = 0; file < 4; file++)
                {
                    // E.g. with EvenRanks true, the top-left square (0,0) has sum 0 and gets the
                    // light paint; its neighbours get the dark paint.
                    Paint paint = (rank + file) % 2 ==
                                  (EvenRanks
                                      ? 0
                                      : 1)
                        ? lightPaint
                        : darkPaint;

                    canvas.DrawRect(rank * squareSize, file * squareSize, (rank + 1) * squareSize,
                        (file + 1) * squareSize,
                        paint);
                }
            }

            // A second pass, so pieces are drawn over the squares; empty squares (code 0) are
            // skipped.
            for (int index = 0; index < 32; index++)
            {
                if (board[index] != 0)
                {
                    // The rank is flipped so that rank 0 lands on the bottom row (y index 3); the
                    // file gives the column.
                    int file = 3 - ChessSquare.Rank(index);
                    int rank = ChessSquare.File(index);
                    // A null source rectangle draws the whole bitmap scaled into the square's
                    // rectangle.
                    canvas.DrawBitmap(pieceBitmaps[board[index]], null,
                        new RectF(rank * squareSize, file * squareSize, (rank + 1) * squareSize, (file + 1) * squareSize), null);
                }
            }
        }

        /// <summary>
        /// Invalidate makes the next draw use the new paints.
        /// </summary>
        private void UpdatePaint()
        {
            darkPaint = new Paint {Color = Color.ParseColor(DarkColor)};
            lightPaint = new Paint {Color = Color.ParseColor(LightColor)};

            Invalidate();
        }

        /// <summary>
        /// Decodes twelve images on every call and replaces the shared table for all instances.
        /// </summary>
        private void UpdatePieces()
        {
            switch (PieceSetPrefix)
            {
                case "1":
                    // Codes 1–6 and 9–14 hold the two colour sets in the same piece order; slots
                    // 0, 7 and 8 have no image.
                    pieceBitmaps = new Bitmap[]
                    {
                        null,
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp1_Pd),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp1_Nd),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp1_Bd),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp1_Rd),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp1_Qd),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp1_Kd),
                        null,
                        null,
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp1_Pl),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp1_Nl),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp1_Bl),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp1_Rl),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp1_Ql),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp1_Kl),
                    };
                    break;

                case "2":
                    pieceBitmaps = new Bitmap[]
                    {
                        null,
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp2_Pd),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp2_Nd),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp2_Bd),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp2_Rd),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp2_Qd),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp2_Kd),
                        null,
                        null,
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp2_Pl),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp2_Nl),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp2_Bl),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp2_Rl),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp2_Ql),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.pp2_Kl),
                    };
                    break;


                default:
                    pieceBitmaps = new Bitmap[]
                    {
                        null,
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.p_Pd),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.p_Nd),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.p_Bd),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.p_Rd),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.p_Qd),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.p_Kd),
                        null,
                        null,
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.p_Pl),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.p_Nl),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.p_Bl),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.p_Rl),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.p_Ql),
                        BitmapFactory.DecodeResource(Resources, Resource.Drawable.p_Kl),
                    };
                    break;
            }
            Invalidate();
        }

        /// <summary>
        /// Only stores the code and does not invalidate, so a redraw must be triggered separately;
        /// square must be 0–31 or the index throws.
        /// </summary>
        public void PutPiece(int piece, int square)
        {
            board[square] = piece;
        }
    }
}
