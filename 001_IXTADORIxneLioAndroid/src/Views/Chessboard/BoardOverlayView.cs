using System.Collections.Generic;
using System.Linq;
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Color = Android.Graphics.Color;

namespace IXTADOR.IxneLio.Android.Views.Chessboard
{
	/// <summary>
	/// Transparent view laid over the 8x8 squares of the board; it draws the selection, the candidate
	/// destinations, the hover circle, the last move arrow and the check markers. Squares are screen
	/// squares, with square 0 at the bottom left.
	/// </summary>
	public class BoardOverlayView : View
	{
		public static readonly Color GreenColor = Color.ParseColor ("#2EB82E");
		public static readonly Color RedColor = Color.ParseColor ("#E0301E");
		public static readonly Color TranslucentGreenColor = Color.ParseColor ("#402EB82E");
		public static readonly Color TranslucentRedColor = Color.ParseColor ("#80E0301E");

		SelectedSquareDrawable selectedSquare;
		readonly List<CandidateDestinationSquareDrawable> candidates = new List<CandidateDestinationSquareDrawable> ();
		HoverSquareDrawable hoverSquare;
		ImmovablePieceSquareDrawable immovablePieceSquare;
		ArrowDrawable arrow;
		readonly List<CheckSausageDrawable> checkSausages = new List<CheckSausageDrawable> ();
		ValueAnimator candidatesAnimator;

		public BoardOverlayView (Context context)
			: base (context)
		{
		}

		/// <summary>
		/// The view covers exactly the 8x8 area, so a square is an eighth of its width.
		/// </summary>
		float SquareSize {
			get { return Width / 8.0f; }
		}

		float CenterX (int square)
		{
			return (square % 8 + 0.5f) * SquareSize;
		}

		float CenterY (int square)
		{
			return (7 - (square / 8) + 0.5f) * SquareSize;
		}

		/// <summary>
		/// Frames the selected square; candidate markers slide out of it to their destinations.
		/// Destinations missing from cleanSquares are marked bad when cleanSquares is given.
		/// </summary>
		public void SelectSquare (int square, IEnumerable<int> legalMoveSquares, IEnumerable<int> castleSquares, IEnumerable<int> cleanSquares)
		{
			Clear ();
			selectedSquare = new SelectedSquareDrawable (SquareSize, square);
			var clean = cleanSquares?.ToList ();
			foreach (var sq in legalMoveSquares ?? Enumerable.Empty<int> ())
				candidates.Add (new CandidateDestinationSquareDrawable (SquareSize, CenterX (square), CenterY (square), CenterX (sq), CenterY (sq), false, clean != null && clean.Contains (sq)));
			foreach (var sq in castleSquares ?? Enumerable.Empty<int> ())
				candidates.Add (new CandidateDestinationSquareDrawable (SquareSize, CenterX (square), CenterY (square), CenterX (sq), CenterY (sq), true, clean != null && clean.Contains (sq)));
			if (candidates.Count > 0) {
				candidatesAnimator = ValueAnimator.OfFloat (0, 1);
				candidatesAnimator.SetDuration (200);
				candidatesAnimator.Update += (_, e) => {
					foreach (var candidate in candidates)
						candidate.SetTime (e.Animation.AnimatedFraction);
					Invalidate ();
				};
				candidatesAnimator.Start ();
			}
			Invalidate ();
		}

		public void SetHoverSquare (int square)
		{
			if (hoverSquare == null)
				hoverSquare = new HoverSquareDrawable (this, SquareSize);
			hoverSquare.Square = square;
			Invalidate ();
		}

		public void ClearHoverSquare ()
		{
			if (hoverSquare != null) {
				hoverSquare.CancelAnimation ();
				hoverSquare.IsVisible = false;
			}
			Invalidate ();
		}

		/// <summary>
		/// Shows the square in red and fades it out over half a second.
		/// </summary>
		public int ImmovablePieceSquare {
			set {
				immovablePieceSquare = new ImmovablePieceSquareDrawable (this, SquareSize, value);
				immovablePieceSquare.Fade (500);
				Invalidate ();
			}
		}

		public void ClearImmovablePieceSquare ()
		{
			immovablePieceSquare = null;
			Invalidate ();
		}

		public void DrawArrow (int from, int to)
		{
			arrow = new ArrowDrawable (GreenColor, SquareSize, (int)CenterX (from), (int)CenterY (from), (int)CenterX (to), (int)CenterY (to), true);
			Invalidate ();
		}

		public void ClearArrow ()
		{
			arrow = null;
			Invalidate ();
		}

		public void AddCheckSausage (int from, int to)
		{
			checkSausages.Add (new CheckSausageDrawable (SquareSize, from, to));
			Invalidate ();
		}

		public void ClearCheckSausages ()
		{
			checkSausages.Clear ();
			Invalidate ();
		}

		/// <summary>
		/// Removes the selection, its candidate markers and the hover circle; the arrow and the
		/// check markers have their own Clear calls.
		/// </summary>
		public void Clear ()
		{
			candidatesAnimator?.Cancel ();
			candidatesAnimator = null;
			selectedSquare = null;
			candidates.Clear ();
			ClearHoverSquare ();
		}

		protected override void OnDraw (Canvas canvas)
		{
			base.OnDraw (canvas);
			foreach (var sausage in checkSausages)
				sausage.Draw (canvas);
			selectedSquare?.Draw (canvas);
			foreach (var candidate in candidates)
				candidate.Draw (canvas);
			if (hoverSquare != null && hoverSquare.IsVisible)
				hoverSquare.Draw (canvas);
			immovablePieceSquare?.Draw (canvas);
			arrow?.Draw (canvas);
		}
	}
}
