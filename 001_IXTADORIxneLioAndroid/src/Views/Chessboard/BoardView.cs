/*
 * Draws an 8x8 chessboard with piece bitmaps and turns touch gestures into moves that it hands to
 * a board controller. OnTouchEvent sends touches to the began, moved and ended handlers. These
 * track a selected square, a hovered destination and a dragged piece, and a finished gesture ends
 * in Controller.DoMove or Controller.PickPromotionMove. Pieces are stored by their on-screen
 * square, and squares going to or from the controller are mirrored by RotateSquare when IsRotated
 * is set. A child overlay view, placed over the board in OnLayout, draws selection, hints, arrows
 * and check markers. DoMove slides a piece and ignores touches until the slide ends, then reports
 * back to the controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Cirrious.CrossCore;
using Chess;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
using IXTADOR.IxneLio.Shared.Storage;


namespace IXTADOR.IxneLio.Android.Views.Chessboard
{
	public class BoardView:ViewGroup
	{
		/// <summary>
		/// Turns a column index into a file letter for the coordinate labels; GetCoordinateFile
		/// only looks up keys 0 to 7.
		/// </summary>
		readonly Dictionary<int, char> intToFile = new Dictionary<int, char> { { 0, 'A' }, { 1, 'B' }, { 2, 'C' }, { 3, 'D' }, { 4, 'E' }, { 5, 'F' }, { 6, 'G' }, { 7, 'H' } };

		readonly IUserSettingsService userSettingsService;
		readonly IDataStorage dataStorage;

		BoardOverlayView overlayView;
		Paint darkPaint;
		Paint lightPaint;
		readonly Paint greenPaint;

		public BoardController Controller {
			private get;
			set;
		}

		public bool ShowLegalMoves {
			private get;
			set;
		}

		public bool ShowOpponentsLastMove {
			private get;
			set;
		}

		public bool IsRotated {
			private get;
			set;
		}

		/// <summary>
		/// Squares in controller orientation; OnDraw rotates each one and fills it with greenPaint
		/// after the checkerboard and before the pieces.
		/// </summary>
		public List<int> GreenSquares {
			get;
			set;
		}

		/// <summary>
		/// Board geometry set in OnLayout; originX and originY are the top-left corner of the board
		/// inside the view, and squareSize is one eighth of the shorter side.
		/// </summary>
		float width, height, originX, originY, squareSize;

		/// <summary>
		/// Shared by all board views. A piece code indexes it: 1 to 6 hold white bitmaps, 9 to 14
		/// hold black, and 0, 7 and 8 are null.
		/// </summary>
		static Bitmap[] pieceBitmaps;

		/// <summary>
		/// True while DoMove is sliding a piece; OnTouchEvent swallows every touch until the
		/// animation ends.
		/// </summary>
		bool animationInProgress;

		int selectedSquare = noSquare;

		/// <summary>
		/// Held in controller orientation, because it comes from a move's From(). The drawable
		/// lookup rotates it, since pieces are indexed by on-screen square. Changing it wipes the
		/// overlay.
		/// </summary>
		int SelectedSquare {
			get { return selectedSquare; }
			set { 
				if (value!= selectedSquare) {
					overlayView.Clear();
				} 
			    selectedSquare = value;
			
				selectedPieceDrawable = value == noSquare ? null : pieces [RotateSquare (value)];
			}
		}

		PieceDrawable selectedPieceDrawable;

		/// <summary>
		/// Set when a piece is tapped and released on its own square. Later finger moves then no
		/// longer drag it, and a tap on a destination finishes the move.
		/// </summary>
		bool lockSelectedSquare;

		int destinationSquare;

		/// <summary>
		/// Held in on-screen orientation, unlike SelectedSquare; TouchesEnded rotates it before
		/// matching it against move targets.
		/// </summary>
		int DestinationSquare {
			get { return destinationSquare; }
			set { 
				destinationSquare = value;
				if (value != noSquare) {
					overlayView.SetHoverSquare (value);
				} else {
					overlayView.ClearHoverSquare ();
				}
			}
		}

		IEnumerable<int> movesFromSelectedSquare;

		/// <summary>
		/// All moves given here are expected to start on one square, so the first move's From()
		/// becomes the selection; an empty list clears it. Legal targets are split into castling
		/// and non-castling squares. When the controller returns hints, cleanSquares holds the
		/// non-castling targets that are not hints.
		/// </summary>
		public IEnumerable<int> MovesFromSelectedSquare {
			get { return movesFromSelectedSquare; }
			set { 
				movesFromSelectedSquare = value;
				SelectedSquare = value.Any () ? value.ElementAt (0).From () : noSquare;
				lockSelectedSquare = false;
			    var hintMoves = Controller.HintMovesFromSquare(SelectedSquare);
				var hintSquares = hintMoves?.Select(e=>e.To()).Select(RotateSquare);
				if (ShowLegalMoves || hintSquares != null) {
					var legalMoveSquares = movesFromSelectedSquare.Where (m => !m.IsCastle ()).Select (m => m.To ()).Select (RotateSquare);
					var castleSquares = movesFromSelectedSquare.Where (m => m.IsCastle ()).Select (m => m.To ()).Select (RotateSquare);
					var cleanSquares = hintSquares != null ? legalMoveSquares.Where(x=>!hintSquares.Contains(x)) : null;
					overlayView.SelectSquare (RotateSquare (SelectedSquare), legalMoveSquares, castleSquares, cleanSquares);
				} else {
					overlayView.SelectSquare (RotateSquare (SelectedSquare), null, null, null);
				}
			}
		}

		public void SetImmovablePieceSquare(int square)
		{
			overlayView.ImmovablePieceSquare = RotateSquare(square);
		}

		/// <summary>
		/// The three constructors do the same work and differ only in which ViewGroup base
		/// constructor they call.
		/// </summary>
		public BoardView (Context context)
			: base (context)
		{
			userSettingsService = Mvx.Resolve<IUserSettingsService> ();
			dataStorage = Mvx.Resolve<IDataStorage>();
			darkPaint = new Paint { Color = Color.ParseColor ("#888888") };
			lightPaint = new Paint { Color = Color.ParseColor ("#a3a3a3") };
			greenPaint = new Paint { Color = BoardOverlayView.GreenColor };
			Initialize ();
		}

		public BoardView (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
			userSettingsService = Mvx.Resolve<IUserSettingsService> ();
			dataStorage = Mvx.Resolve<IDataStorage>();
			darkPaint = new Paint { Color = Color.ParseColor ("#888888") };
			lightPaint = new Paint { Color = Color.ParseColor ("#a3a3a3") };
			greenPaint = new Paint { Color = BoardOverlayView.GreenColor };
			Initialize ();
		}

		public BoardView (Context context, IAttributeSet attrs, int defStyle)
			: base (context, attrs, defStyle)
		{
			userSettingsService = Mvx.Resolve<IUserSettingsService> ();
			dataStorage = Mvx.Resolve<IDataStorage>();
			darkPaint = new Paint { Color = Color.ParseColor ("#888888") };
			lightPaint = new Paint { Color = Color.ParseColor ("#a3a3a3") };
			greenPaint = new Paint { Color = BoardOverlayView.GreenColor };
			Initialize ();
		}

		void Initialize()
		{
			// ViewGroup skips OnDraw by default; without this line the board would never be
			// painted.
			SetWillNotDraw (false);
			darkPaint.SetStyle (Paint.Style.Fill);
			lightPaint.SetStyle (Paint.Style.Fill);
			greenPaint.SetStyle(Paint.Style.Fill);

			animationInProgress = false;
			// Loaded only for the first instance. UpdatePieces later replaces the array for every
			// instance.
			if (pieceBitmaps == null) {
				pieceBitmaps = new Bitmap[] { null, 
				BitmapFactory.DecodeResource (Resources, Resource.Drawable.Pawn_w), BitmapFactory.DecodeResource (Resources, Resource.Drawable.Knight_w), 
				BitmapFactory.DecodeResource (Resources, Resource.Drawable.Bishop_w), BitmapFactory.DecodeResource (Resources, Resource.Drawable.King_w),
				BitmapFactory.DecodeResource (Resources, Resource.Drawable.Queen_w), BitmapFactory.DecodeResource (Resources, Resource.Drawable.Rook_w), null, null,
				BitmapFactory.DecodeResource (Resources, Resource.Drawable.Pawn_b), BitmapFactory.DecodeResource (Resources, Resource.Drawable.Knight_b),
				BitmapFactory.DecodeResource (Resources, Resource.Drawable.Bishop_b), BitmapFactory.DecodeResource (Resources, Resource.Drawable.King_b), 
				BitmapFactory.DecodeResource (Resources, Resource.Drawable.Queen_b), BitmapFactory.DecodeResource (Resources, Resource.Drawable.Rook_b) };
			}

			ShowLegalMoves = true;
			ShowOpponentsLastMove = true;

			// Added as a child so it draws above this view's own canvas content; OnLayout sizes it
			// to the board square.
			overlayView = new BoardOverlayView (Context);
			AddView (overlayView);
		}

		/// <summary>
		/// Maps a touch point to a square, with rank 0 at the bottom row. ChessSquare.IsOK decides
		/// whether the result is valid; otherwise the noSquare sentinel comes back.
		/// </summary>
		int SquareAtPoint (float x, float y)
		{
			int file = (int)((x - originX) / squareSize);
			int rank = (7 - (int)((y - originY) / squareSize));
			int square = ChessSquare.Make (file, rank);
			return ChessSquare.IsOK(square) ? square : noSquare;
		}

		/// <summary>
		/// One past the last valid square, used as "no square" in every field and parameter here.
		/// </summary>
		const int noSquare = 64;

		/// <summary>
		/// With nothing selected, the touched square is reported to the controller. With a
		/// selection, touching a legal target marks it as the destination for a tap-to-move; any
		/// other square drops the selection.
		/// </summary>
		void TouchesBegan (MotionEvent e)
		{
			overlayView.ClearArrow ();
			overlayView.ClearCheckSausages ();
			int square = SquareAtPoint (e.GetX (), e.GetY ());
			if (square != noSquare) {
				if (SelectedSquare == noSquare) {
					Controller.SquareTouched (RotateSquare (square));
					DestinationSquare = noSquare;
				} else if (MovesFromSelectedSquare.Any(move=>move.To() == RotateSquare(square))) {
					DestinationSquare = square;
				} else {
					SelectedSquare = noSquare;
				}
			}
		}

		void TouchesMoved (MotionEvent e)
		{
			// No drag is possible until a piece with known moves is selected.
			if (SelectedSquare == noSquare || selectedPieceDrawable == null || MovesFromSelectedSquare == null) {
				return;
			}
			float x = e.GetX (), y = e.GetY ();
			int square = SquareAtPoint(x, y);
			// A locked selection stays on its square; only the hover destination follows the
			// finger.
			if (!lockSelectedSquare) {
				selectedPieceDrawable.IsBeingDragged = true;
				selectedPieceDrawable.SetCenter (x, y);
				Invalidate ();
			}
			if (square != destinationSquare) {
				if (MovesFromSelectedSquare.Any(move=>move.To() == RotateSquare(square))) {
					DestinationSquare = square;
				} else {
					DestinationSquare = noSquare;
				}
			}
		}

		public void CancelDraggedPiece()
		{
			if (selectedPieceDrawable != null) {
				selectedPieceDrawable.IsBeingDragged = false;
				Invalidate ();
			}
		}

		/// <summary>
		/// Handles release. A release off any legal target either locks the selection (same square)
		/// or drops it. A release away from the hovered target cancels the drop. Otherwise the move
		/// is played.
		/// </summary>
		void TouchesEnded(MotionEvent e)
		{
			if (SelectedSquare == noSquare) {
				return;
			}
			selectedPieceDrawable.IsBeingDragged = false;
			float x = e.GetX (), y = e.GetY ();
			int square = SquareAtPoint (x, y);
			if (!lockSelectedSquare && DestinationSquare == noSquare) {
				CancelDraggedPiece ();
				if (RotateSquare (square) == SelectedSquare) {
					lockSelectedSquare = true;
				} else {
					SelectedSquare = noSquare;
				}
			} else if (DestinationSquare != square) {
				CancelDraggedPiece ();
				DestinationSquare = noSquare;
			} else {
				var moves = MovesFromSelectedSquare.Where (move => move.To () == RotateSquare (DestinationSquare)).ToList ();
				// Several moves to one square are promotion choices, so the controller is asked to
				// let the user pick; one move is played directly.
				switch (moves.Count) {
				case 0:
					CancelDraggedPiece ();
					break;
				case 1:
					Controller.DoMove (moves.First (), null);
					break;
				default:
					CancelDraggedPiece ();
					Controller.PickPromotionMove (moves.First ());
					break;
				}
				// Resetting both squares and the lock gets the board ready for the next gesture
				// whatever branch ran.
				DestinationSquare = SelectedSquare = noSquare;
				lockSelectedSquare = false;
				overlayView.Clear ();
			}
		}

		void TouchesCancelled()
		{
			CancelDraggedPiece ();
		}

		public override bool OnTouchEvent (MotionEvent e)
		{
			if (animationInProgress) {
				return true;
			}
			if (e.Action == MotionEventActions.Down) {
				TouchesBegan (e);
			} else if (e.Action == MotionEventActions.Move) {
				TouchesMoved (e);
			} else if (e.Action == MotionEventActions.Up) {
				TouchesEnded (e);
			} else if (e.Action == MotionEventActions.Cancel) {
				TouchesCancelled ();
			}
			// Returning true claims the gesture, so this view keeps getting the Move and Up events
			// after Down.
			return true;
		}

		/// <summary>
		/// Mirrors the board through its centre, for example 10 becomes 53. noSquare is passed
		/// through, because 63 - 64 would give -1.
		/// </summary>
		int RotateSquare (int square)
		{
			if (square == noSquare) {
				return noSquare;
			}
			return IsRotated ? 63 - square : square;
		}

		/// <summary>
		/// The new drawable is centred using the current geometry, and OnDraw's snap-to-centre step
		/// repositions it after layout changes.
		/// </summary>
		public void PutPiece (int piece, int square)
		{
			square = RotateSquare (square);
			pieces [square] = new PieceDrawable (this, piece, square);
			Invalidate ();
		}

		public void RemovePiece (int square)
		{
			pieces [RotateSquare (square)] = null;
			Invalidate ();
		}

		/// <summary>
		/// Slides the piece from its current bounds to the target square. The duration is 100 ms
		/// per whole square of straight-line distance, with at least 300 ms. For a knight move of
		/// one by two squares, the distance is about 2.24 squares, which rounds down to 2, so the
		/// 200 ms result is raised to 300 ms. A rook crossing seven squares takes 700 ms.
		/// </summary>
		public void DoMove(int move, int? score = null, bool callbackOnCompletion = true)
		{
			var from = RotateSquare(move.From ());
			var to = RotateSquare(move.To());
			var piece = pieces [from];
			// The move is logged and dropped, and animationInProgress stays false, so touch input
			// is not blocked.
			if (piece == null) {
				Shared.Log.LogException (new Exception ("piece is null in BoardView.DoMove"));
				return;
			}
			piece.IsBeingAnimated = true;
			animationInProgress = true;

			int toFile = to % 8, toRank = 7 - to / 8;
			float x0 = piece.Bounds.Left;
			float y0 = piece.Bounds.Top;
			float destX = originX + toFile * squareSize;
			float destY = originY + toRank * squareSize;
			float dx = destX - x0;
			float dy = destY - y0;
			int animationDuration = Math.Max (300, 100 * (int)(Math.Sqrt (dx * dx + dy * dy) / squareSize));

			// Only AnimatedFraction is read, so the integer range has no effect beyond driving
			// updates.
			var animator = ValueAnimator.OfInt (40);
			animator.SetDuration (animationDuration);
			animator.SetInterpolator(new AccelerateDecelerateInterpolator());

			animator.Update += (sender, e) => {
				var u = e.Animation.AnimatedFraction;
				piece.SetBounds ((int)((float)x0 + u * dx), (int)((float)y0 + u * dy), (int)((float)x0 + u * dx + squareSize), (int)((float)y0 + u * dy + squareSize));
				Invalidate ();
			};

			// The piece array changes only when the slide ends. Any drawable already on the target
			// square, such as a captured piece, is overwritten there.
			animator.AnimationEnd += (sender, eventArgs) => {
				piece.Square = to;
				piece.IsBeingAnimated = false;
				pieces [to] = piece;
				pieces [from] = null;
				animationInProgress = false;
				Invalidate ();
				if (callbackOnCompletion) {
				    try
				    {
                        // A failure in the controller callback is logged together with the move
                        // and the position, and is not rethrown into the animator.
                        Controller.MoveAnimationCompleted(move, score);
				    }
				    catch (Exception ex)
				    {
				        ex?.Data?.Add("Move", move.ToUCI());
				        ex?.Data?.Add("FEN", Controller?.game?.Board?.ToFEN());
                        Shared.Log.LogException(ex);
				    }

				}
			};

			animator.Start ();
		}

		/// <summary>
		/// Skipped when ShowOpponentsLastMove is off; callers pass squares in controller
		/// orientation.
		/// </summary>
		public void DrawArrow(int from, int to)
		{
			if (ShowOpponentsLastMove) {
				overlayView.DrawArrow (RotateSquare (from), RotateSquare (to));
			}
		}

		/// <summary>
		/// Old check markers are always removed first, so turning off ShowLegalMoves hides them on
		/// the next call.
		/// </summary>
		public void ShowCheckingPieces(IEnumerable<int> checkSquares, int kingSquare)
		{
			overlayView.ClearCheckSausages ();
			if (ShowLegalMoves) {
				foreach (var sq in checkSquares) {
					overlayView.AddCheckSausage (RotateSquare (sq), RotateSquare (kingSquare));
				}
			}
		}

		public void Clear()
		{
			SelectedSquare = noSquare;
			DestinationSquare = noSquare;
			// Setting an empty move list also resets the selection, the lock and the overlay's
			// selected square through the setter.
			MovesFromSelectedSquare = new List<int> ();
			for (int i = 0; i <= 63; i++) {
				if (pieces [i] != null) {
					pieces [i] = null;
				}
			}
			overlayView.Clear ();
			Invalidate ();
		}

		/// <summary>
		/// Forces a square board. For example, 1080 by 1500 pixels with no padding is measured as
		/// 1080 by 1080.
		/// </summary>
		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			base.OnMeasure (widthMeasureSpec, heightMeasureSpec);

			var desiredDim = 0;
			var paddedWidth = MeasuredWidth - PaddingLeft - PaddingRight;
			var paddedHeight = MeasuredHeight - PaddingTop - PaddingBottom;
			desiredDim = Math.Min (paddedWidth, paddedHeight);
			SetMeasuredDimension(desiredDim + PaddingLeft + PaddingRight, desiredDim + PaddingTop + PaddingBottom);
		}

		/// <summary>
		/// Geometry is recomputed only on a changed layout, and only once a controller is attached.
		/// BoardViewIsReady is called on every layout pass that has a controller. Example: 1080
		/// wide by 1200 tall gives squareSize 135, originX = left and originY 60.
		/// </summary>
		protected override void OnLayout (bool changed, int left, int top, int right, int bottom)
		{
			if (Controller != null) {    
				if (changed) {
					width = right - left;
					height = bottom - top;
					if (height > width) {
						squareSize = width / 8;
						originX = left;
						originY = (height - width) / 2;
					} else {
						squareSize = height / 8;
						originX = (width - height) / 2;
						originY = 0;
					}
					overlayView.Layout((int)originX, (int)originY, (int)(originX + 8 * squareSize), (int)(originY + 8 * squareSize));
				}
				Controller.BoardViewIsReady ();
			}
		}

		protected override void OnDraw (Canvas canvas)
		{
			base.OnDraw (canvas);

			SetBackgroundColor (Color.ParseColor ("#111111"));

			for (int r = 0; r < 8; r++) {
				for (int f = 0; f < 8; f++) {
					// Squares whose row plus column is even get the light paint; the sum is the
					// same whichever loop variable is the column.
					Paint paint = (r + f) % 2 == 0 ? lightPaint : darkPaint;
					canvas.DrawRect (originX + r * squareSize, originY + f * squareSize, originX + (r + 1) * squareSize, originY + (f + 1) * squareSize, paint);
				}
			}

			if (GreenSquares != null) {
				foreach (var sq in GreenSquares) {
					var rank = 7 - (RotateSquare(sq) / 8);
					var file = RotateSquare(sq) % 8;
					canvas.DrawRect(originX + file * squareSize, originY + rank * squareSize, originX + (file + 1) * squareSize,
					                originY + (rank + 1) * squareSize, greenPaint);
				}
			}

			// A missing stored value counts as "show", so only an explicit false hides the labels.
			var showCoordinates = dataStorage.GetStoredObject<bool?>("KeyShowCoordinates");
			if (showCoordinates != false)
			{
				var borderDistanceDp = Resources.GetDimension(Resource.Dimension.support_space_x3);
				var paint = new Paint { Color = Color.White, TextSize = Resources.GetDimension(Resource.Dimension.text_size_small_x2) };

				// Rank labels sit near the top-left of each row, pushed down by the glyph height
				// so the text stays inside the square.
				for (var index = 0; index < 8; index++)
				{
					var coordinate = GetCoordinateRank(index);
					canvas.DrawText(coordinate, originX + borderDistanceDp, originY + index*squareSize + GetCoordinateBounds(coordinate, paint).Height() + borderDistanceDp, paint);
				}
				// File labels sit near the bottom-right of each column, measured from the canvas
				// bottom.
				for (var index = 0; index < 8; index++)
				{
					var coordinate = GetCoordinateFile(index);
					canvas.DrawText(coordinate, originX + (index + 1)*squareSize - GetCoordinateBounds(coordinate, paint).Width() - borderDistanceDp, originY + canvas.Height - borderDistanceDp, paint);
				}
			}

			// Pieces are painted last so they cover squares, highlights and labels.
			foreach (var piece in pieces) {
				piece?.Draw(canvas);
			}

		}

		private string GetCoordinateRank(int index)
		{
			// When the computer plays black, row 0 at the top is labelled 8; otherwise it is
			// labelled 1.
			var rankIndex = Controller?.game?.ComputerColor == PieceColor.Black ? 8 - index : index+1;

			return rankIndex.ToString();
		}

		private string GetCoordinateFile(int index)
		{
			// When the computer plays black, column 0 is labelled A; otherwise the files run H to
			// A from the left.
			var fileIndex = Controller?.game?.ComputerColor == PieceColor.Black ? index : 7 - index;

			return intToFile[fileIndex].ToString();
		}

		private Rect GetCoordinateBounds(string coordinate, Paint paint)
		{
			var bounds = new Rect();
			// Measures only the first character; every label here is one character long.
			paint.GetTextBounds(coordinate, 0, 1, bounds);
			return bounds;
		}

		/// <summary>
		/// Reloads colours and piece bitmaps from the user settings. Drawables that already exist
		/// keep the bitmap they were built with. Only with refreshStateAndBoard does the controller
		/// set up the board again, so pieces are rebuilt with the new set.
		/// </summary>
		public void UpdateColorsAndPieces(bool refreshStateAndBoard=true)
		{
			UpdateColors();
			UpdatePieces();

			if (!refreshStateAndBoard) return;
			Controller.SetupBoard();
			Invalidate();
			RefreshDrawableState();
		}

		/// <summary>
		/// Both visibility callbacks reload the settings without rebuilding the board, so the new
		/// colours show on the next draw.
		/// </summary>
		protected override void OnVisibilityChanged(View changedView, [GeneratedEnum] ViewStates visibility)
		{
			base.OnVisibilityChanged(changedView, visibility);
		    UpdateColorsAndPieces(refreshStateAndBoard: false);
		}

	    protected override void OnWindowVisibilityChanged([GeneratedEnum] ViewStates visibility)
		{
			base.OnWindowVisibilityChanged(visibility);
            UpdateColorsAndPieces(refreshStateAndBoard: false);
		}

	    private void UpdateColors()
		{
			// Replaces the paints created in the constructors, so the board colours come from the
			// settings.
			darkPaint = new Paint { Color = Color.ParseColor (userSettingsService.GetSettings().ChessBoardMetadata.DarkColor) };
			lightPaint = new Paint { Color = Color.ParseColor (userSettingsService.GetSettings().ChessBoardMetadata.LightColor) };
		}

		private void UpdatePieces()
		{
		    // Prefixes "1" and "2" pick other bitmap sets; any other value falls back to the
		    // default set used by Initialize.
		    var chessPieceSetPrefix = userSettingsService.GetSettings().ChessPieceSetMetadata.NamePrefix;
			if (chessPieceSetPrefix == "1")
			{
				pieceBitmaps = new Bitmap[] { null, 
				BitmapFactory.DecodeResource (Resources, Resource.Drawable.Pawn_w1), 
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Knight_w1), 
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Bishop_w1), 
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.King_w1),
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Queen_w1), 
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Rook_w1), null, null,
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Pawn_b1), 
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Knight_b1),
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Bishop_b1), 
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.King_b1), 
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Queen_b1), 
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Rook_b1)
				};
			}
			else if (chessPieceSetPrefix == "2")
			{
				pieceBitmaps = new Bitmap[] { null, 
				BitmapFactory.DecodeResource (Resources, Resource.Drawable.Pawn_w2), 
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Knight_w2), 
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Bishop_w2), 
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.King_w2),
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Queen_w2), 
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Rook_w2), null, null,
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Pawn_b2), 
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Knight_b2),
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Bishop_b2), 
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.King_b2), 
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Queen_b2), 
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Rook_b2)
				};
			}
			else
			{
				pieceBitmaps = new Bitmap[] { null, 
				BitmapFactory.DecodeResource (Resources, Resource.Drawable.Pawn_w), BitmapFactory.DecodeResource (Resources, Resource.Drawable.Knight_w), 
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Bishop_w), BitmapFactory.DecodeResource (Resources, Resource.Drawable.King_w),
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Queen_w), BitmapFactory.DecodeResource (Resources, Resource.Drawable.Rook_w), null, null,
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Pawn_b), BitmapFactory.DecodeResource (Resources, Resource.Drawable.Knight_b),
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Bishop_b), BitmapFactory.DecodeResource (Resources, Resource.Drawable.King_b), 
					BitmapFactory.DecodeResource (Resources, Resource.Drawable.Queen_b), BitmapFactory.DecodeResource (Resources, Resource.Drawable.Rook_b)
				};
			}
		}

		/// <summary>
		/// Indexed by on-screen square, which is rotated when IsRotated is set; an empty square
		/// holds null.
		/// </summary>
		readonly PieceDrawable[] pieces = new PieceDrawable[64];

		/// <summary>
		/// A piece bitmap that remembers its square and snaps to that square's centre when drawn,
		/// unless a drag or animation controls its bounds.
		/// </summary>
		class PieceDrawable:BitmapDrawable
		{
			public int Square {
				private get;
				set;
			}

			public bool IsBeingAnimated {
				private get;
				set;
			}

			public bool IsBeingDragged {
				private get;
				set;
			}

			BoardView boardView;

			/// <summary>
			/// The piece code selects the bitmap from the shared array, so that array must hold a
			/// bitmap at that index.
			/// </summary>
			public PieceDrawable(BoardView bv, int piece, int sq):base(bv.Resources, pieceBitmaps[piece])
			{
				boardView = bv;
				Square = sq;
				IsBeingAnimated = false;
				IsBeingDragged = false;
				int file = Square % 8, rank = 7 - Square / 8;
				SetCenter (boardView.originX + (file + 0.5f) * boardView.squareSize, boardView.originY + (rank + 0.5f) * boardView.squareSize);
			}
				
			/// <summary>
			/// Sets the bounds to one square's size centred on the point; drag and layout code use
			/// it to position the piece.
			/// </summary>
			public void SetCenter(float x, float y)
			{
				this.SetBounds ((int)(x - 0.5f * boardView.squareSize), (int)(y - 0.5f * boardView.squareSize), (int)(x + 0.5f * boardView.squareSize), (int)(y + 0.5f * boardView.squareSize));
			}

			public override void Draw (Canvas canvas)
			{
				// A dragged or animating piece keeps the bounds set by the touch or animator;
				// otherwise it snaps back to its square, which also returns a cancelled drag to
				// its place.
				if (!IsBeingAnimated && !IsBeingDragged) {
					int file = Square % 8, rank = 7 - Square / 8;
					SetCenter (boardView.originX + (file + 0.5f) * boardView.squareSize, boardView.originY + (rank + 0.5f) * boardView.squareSize);
				}
				base.Draw (canvas);
			}
		}

	}


}
