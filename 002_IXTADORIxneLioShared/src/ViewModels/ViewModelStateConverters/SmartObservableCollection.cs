/*
 * Implements IViewModelStateConverter for captured chess pieces. ConvertToString maps each
 * CapturedPiece to plain SerializableCapturedPiece and SerializablePiece objects holding color,
 * type and count, then writes them as JSON. ConvertFromString reads that JSON back, rebuilds each
 * piece and returns a new SmartObservableCollection.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.ViewModelStateConverters
{
	public class CapturedPiecesSmartCollectionStateConverter : IViewModelStateConverter
	{
		static Func<SerializableCapturedPiece, CapturedPiece> FromSerializable =
			(s) => new CapturedPiece(new ChessPiece(s.Piece.Color, s.Piece.Type), s.Count);

		static Func<CapturedPiece, SerializableCapturedPiece> ToSerializable =
			(p) => new SerializableCapturedPiece
			{
				Piece = new SerializablePiece
				{
					Color = p.Piece.Color,
					Type = p.Piece.Type
				},
				Count = p.Count
			};

		public string ConvertToString(object value)
		{
			// A null value, or one that is not a sequence of CapturedPiece, becomes null here and
			// is then written as an empty JSON array.
			var piecesList = value as IEnumerable<CapturedPiece>;
			var piecesListSerializable = ConvertToSerializable(piecesList);

			return JsonConvert.SerializeObject(piecesListSerializable);
		}

		public object ConvertFromString(string value)
		{
			var piecesListSerializable = JsonConvert.DeserializeObject<IEnumerable<SerializableCapturedPiece>>(value);
			var piecesList = piecesListSerializable.Select(FromSerializable);
			// The result is always a SmartObservableCollection, whatever collection type was
			// saved.
			var list = new SmartObservableCollection<CapturedPiece>(piecesList);

			return list;
		}

		IEnumerable<SerializableCapturedPiece> ConvertToSerializable(IEnumerable<CapturedPiece> capturedPieces)
		{
			if (capturedPieces != null)
				return capturedPieces.Select(ToSerializable);

			return Enumerable.Empty<SerializableCapturedPiece>();
		}
	}

	public class SerializableCapturedPiece
	{
		public SerializablePiece Piece { get; set; }
		public int Count { get; set; }
	}

	public class SerializablePiece
	{
		public ChessPieceColor Color { get; set; }
		public ChessPieceType Type { get; set; }
	}
}
