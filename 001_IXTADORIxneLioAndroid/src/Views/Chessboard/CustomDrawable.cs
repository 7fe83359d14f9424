/*
 * Canvas drawables for board overlays, with all coordinates in board pixels derived from a square
 * size. The abstract base leaves only Draw to implement. The candidate destination marker
 * interpolates between two centres as SetTime advances. It draws either a dot on a white disc or,
 * for castling, two opposing arrows built from ArrowDrawable. ArrowDrawable draws a shaft and
 * chevron head over a wider white halo, and SelectedSquareDrawable outlines one square.
 */
using System;
using Android.Graphics.Drawables;
using Android.Graphics;
using Color = Android.Graphics.Color;

namespace IXTADOR.IxneLio.Android.Views.Chessboard
{
	/// <summary>
	/// Subclasses draw opaque paints themselves, so alpha and colour filter requests are accepted
	/// and ignored.
	/// </summary>
	public abstract class CustomDrawable : Drawable {
		public override int Opacity => 0;
		public override void SetAlpha (int Alpha) { }
		public override void SetColorFilter (ColorFilter cf) {}
	}

	/// <summary>
	/// Red marks a bad destination and green a good one. Non-castling moves get a dot (filled when
	/// good, a thinner ring when bad); castling gets two arrows.
	/// </summary>
	public class CandidateDestinationSquareDrawable : CustomDrawable {
		private readonly bool isCastle;
		private readonly bool isBad;
		private readonly float squareSize;
		private readonly float centerX0;
		private readonly float centerY0;
		private readonly float centerX1;
		private readonly float centerY1;
		private float centerX;
		private float centerY;
		private readonly ArrowDrawable topArrow;
		private readonly ArrowDrawable bottomArrow;
		private readonly Paint paint = new Paint { Color = BoardOverlayView.GreenColor, Flags = PaintFlags.AntiAlias };
		private readonly Paint backgroundPaint = new Paint { Color = Color.White, Flags = PaintFlags.AntiAlias };
		public CandidateDestinationSquareDrawable(float sqSize, float cx0, float cy0, float cx1, float cy1, bool castle, bool bad) {
			squareSize = sqSize;
			centerX0 = cx0;
			centerY0 = cy0;
			centerX1 = cx1;
			centerY1 = cy1;
			// isCastle is still false here, so SetTime only sets the centres and does not touch
			// the arrows, which do not exist yet.
			SetTime(0.0f);
			isCastle = castle;
			isBad = bad;
			paint.Color = isBad ? BoardOverlayView.RedColor : BoardOverlayView.GreenColor;
			// Bounds cover the whole 8x8 board because the centres are board coordinates.
			SetBounds(0, 0, (int)(8.0f * squareSize), (int)(8.0f * squareSize));
			if (!isCastle) {
				backgroundPaint.SetStyle(Paint.Style.Fill);
				paint.SetStyle(isBad ? Paint.Style.Stroke : Paint.Style.Fill);
				if (isBad) {
					paint.StrokeWidth = squareSize / 20;
				}
			} else {
				// Arrows start on the final square (cx1, cy1) in 40ths of a square; with
				// squareSize 80 the top arrow runs from leftX+50 to leftX+14 at topY+26.
				float leftX = cx1 - 0.5f * sqSize;
				float topY = cy1 - 0.5f * sqSize;
				topArrow = new ArrowDrawable(isBad ? BoardOverlayView.RedColor : BoardOverlayView.GreenColor,
				                             squareSize, (int)(leftX + squareSize * 25.0f / 40.0f), (int)(topY + squareSize * 13.0f / 40.0f),
				                             (int)(leftX + squareSize * 7.0f / 40.0f), (int)(topY + squareSize * 13.0f / 40.0f), false);
				bottomArrow = new ArrowDrawable(isBad ? BoardOverlayView.RedColor : BoardOverlayView.GreenColor,
				                                squareSize, (int)(leftX + squareSize * 15.0f / 40.0f), (int)(topY + squareSize * 27.0f / 40.0f),
				                                (int)(leftX + squareSize * 33.0f / 40.0f), (int)(topY + squareSize * 27.0f / 40.0f), false);
				paint.SetStyle(Paint.Style.Stroke);
				paint.StrokeWidth = squareSize / 20;
			}
		}

		/// <summary>
		/// Linear interpolation: t = 0 is the start centre, t = 1 the destination, t = 0.5 halfway;
		/// castle arrows keep the same offsets from the moving centre.
		/// </summary>
		public void SetTime(float t) {
			centerX = centerX0 + t * (centerX1 - centerX0);
			centerY = centerY0 + t * (centerY1 - centerY0);
			if (isCastle) {
				float leftX = centerX - 0.5f * squareSize;
				float topY = centerY - 0.5f * squareSize;
				topArrow.FromX = (int)(leftX + squareSize * 25.0f / 40.0f);
				topArrow.FromY = (int)(topY + squareSize * 13.0f / 40.0f);
				topArrow.ToX = (int)(leftX +  squareSize *  7.0f / 40.0f);
				topArrow.ToY = (int)(topY + squareSize * 13.0f / 40.0f);
				bottomArrow.FromX = (int)(leftX +  squareSize * 15.0f / 40.0f);
				bottomArrow.FromY = (int)(topY + squareSize * 27.0f / 40.0f);
				bottomArrow.ToX = (int)(leftX +  squareSize * 33.0f / 40.0f);
				bottomArrow.ToY = (int)(topY + squareSize * 27.0f / 40.0f);
			}
		}

		public override void Draw(Canvas canvas) {
			if (isCastle) {
				topArrow.Draw(canvas);
				bottomArrow.Draw(canvas);
			} else {
				canvas.DrawCircle(centerX, centerY, squareSize * 0.14f, backgroundPaint);
				canvas.DrawCircle(centerX, centerY, squareSize * (isBad ? 0.08f : 0.10f), paint);
			}
		}
	}

	public class ArrowDrawable : CustomDrawable {
		private readonly float squareSize;
		private readonly Paint paint;
		private readonly Paint outlinePaint;
		public int FromX { private get; set; }
		public int FromY { private get; set; }
		public int ToX { private get; set; }
		public int ToY { private get; set; }
		public ArrowDrawable (Color color, float sqSize, int fx, int fy, int tx, int ty, bool shorten) {
			squareSize = sqSize;
			FromX = fx;
			FromY = fy;
			// Pulls the tip back half a square along the line; e.g. from (0,0) to (300,400) with
			// squareSize 80 the factor is (500 - 40) / 500 = 0.92, giving (276,368).
			if (shorten) {
				float dx = tx - fx;
				float dy = ty - fy;
				float len = (float)System.Math.Sqrt(dx * dx + dy * dy);
				ToX = (int)((float)FromX + dx * ((len - 0.5f * squareSize) / len));
				ToY = (int)((float)FromY + dy * ((len - 0.5f * squareSize) / len));
			} else {
				ToX = tx;
				ToY = ty;
			}
			paint = new Paint { Color = color, Flags = PaintFlags.AntiAlias };
			paint.StrokeWidth = squareSize / 20;
			paint.SetStyle(Paint.Style.Stroke);

			// White, round-capped stroke 2.5 times wider than the colour line, drawn first so the
			// arrow sits on a halo.
			outlinePaint = new Paint { Color = Color.White, Flags = PaintFlags.AntiAlias };
			outlinePaint.StrokeWidth = squareSize / 8;
			outlinePaint.SetStyle(Paint.Style.Stroke);
			outlinePaint.StrokeCap = Paint.Cap.Round;
		}

		public override void Draw(Canvas canvas) {
			float ux = ToX - FromX;
			float uy = ToY - FromY;
			float len = (float)System.Math.Sqrt(ux * ux + uy * uy);
			ux /= len;
			uy /= len;
			// 2.356... and 3.927... radians are 3π/4 and 5π/4, so the two head arms are the unit
			// direction turned by ±135 degrees, pointing back from the tip.
			float uv45x = (float)System.Math.Cos(2.356194490192345);
			float uv45y = (float)System.Math.Sin(2.356194490192345);
			float uvm45x = (float)System.Math.Cos(3.9269908169872414);
			float uvm45y = (float)System.Math.Sin(3.9269908169872414);
			// Each head arm is 7/40 of a square long.
			float arrowLength = squareSize * 7.0f / 40.0f;
			float p1x = ToX + ux * uv45x * arrowLength + uy * uv45y * arrowLength;
			float p1y = ToY + ux * uv45y * -arrowLength + uy * uv45x * arrowLength;
			float p2x = ToX + ux * uvm45x * arrowLength + uy * uvm45y * arrowLength;
			float p2y = ToY + ux * uvm45y * -arrowLength + uy * uvm45x * arrowLength;
			Path path = new Path();
			path.MoveTo(p1x, p1y);
			path.LineTo((float)ToX, (float)ToY);
			path.LineTo(p2x, p2y);
			canvas.DrawLine((float)FromX, (float)FromY, (float)ToX, (float)ToY, outlinePaint);
			canvas.DrawPath(path, outlinePaint);
			canvas.DrawLine((float)FromX, (float)FromY, (float)ToX, (float)ToY, paint);
			canvas.DrawPath(path, paint);
		}
	}

	public class SelectedSquareDrawable : CustomDrawable {
		private readonly int square;
		protected float squareSize;
		protected readonly Paint paint = new Paint { Color = BoardOverlayView.GreenColor };
		public SelectedSquareDrawable (float sqSize, int sq) {
			square = sq;
			squareSize = sqSize;
			paint.SetStyle(Paint.Style.Stroke);
			paint.StrokeWidth = squareSize / 20;
		}
		public override void Draw (Canvas canvas) {
			// Square index 0 to 63 maps to column square % 8 and row 7 - square / 8 from the top;
			// e.g. square 12 is column 4, row 6.
			int x = square % 8;
			int y = 7 - (square / 8);
			canvas.DrawRect((x + 0.025f) * squareSize, (y + 0.025f) * squareSize,
			                (x + 1 - 0.025f) * squareSize, (y + 1 - 0.025f) * squareSize, paint);
		}
	}
}
