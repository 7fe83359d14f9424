using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
using IXTADOR.IxneLio.Shared.ViewModels;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace IXTADOR.IxneLio.Android.Controls {
    /// <summary>
    /// Maps a chess piece to a drawable id, choosing the picture variant from the piece set the
    /// user picked in settings.
    /// </summary>
    public class FigureDrawableValueConverter : MvxValueConverter<ChessPiece, int> {
        /// <summary>
        /// Keyed by piece and set name prefix; an empty prefix is the default set, "1" and "2" the
        /// alternative sets. Adding a set means adding one entry per piece here.
        /// </summary>
        private readonly IDictionary<Tuple<ChessPiece, string>, int> images = new Dictionary<Tuple<ChessPiece, string>, int>
        {
            {Tuple.Create(ChessPiece.White.Pawn, ""), 2130838290},
            {Tuple.Create(ChessPiece.White.Pawn, "1"), 2130838285},
            {Tuple.Create(ChessPiece.White.Pawn, "2"), 2130838288},

            {Tuple.Create(ChessPiece.White.Queen, ""), 2130838299},
            {Tuple.Create(ChessPiece.White.Queen, "1"), 2130838294},
            {Tuple.Create(ChessPiece.White.Queen, "2"), 2130838297},

            {Tuple.Create(ChessPiece.White.King, ""), 2130838272},
            {Tuple.Create(ChessPiece.White.King, "1"), 2130838267},
            {Tuple.Create(ChessPiece.White.King, "2"), 2130838270},

            {Tuple.Create(ChessPiece.White.Knight, ""), 2130838281},
            {Tuple.Create(ChessPiece.White.Knight, "1"), 2130838276},
            {Tuple.Create(ChessPiece.White.Knight, "2"), 2130838279},

            {Tuple.Create(ChessPiece.White.Rook, ""), 2130838308},
            {Tuple.Create(ChessPiece.White.Rook, "1"), 2130838303},
            {Tuple.Create(ChessPiece.White.Rook, "2"), 2130838306},

            {Tuple.Create(ChessPiece.White.Bishop, ""), 2130838262},
            {Tuple.Create(ChessPiece.White.Bishop, "1"), 2130838257},
            {Tuple.Create(ChessPiece.White.Bishop, "2"), 2130838260},

            {Tuple.Create(ChessPiece.Black.Pawn, ""), 2130837640},
            {Tuple.Create(ChessPiece.Black.Pawn, "1"), 2130837635},
            {Tuple.Create(ChessPiece.Black.Pawn, "2"), 2130837638},

            {Tuple.Create(ChessPiece.Black.Queen, ""), 2130837649},
            {Tuple.Create(ChessPiece.Black.Queen, "1"), 2130837644},
            {Tuple.Create(ChessPiece.Black.Queen, "2"), 2130837647},

            {Tuple.Create(ChessPiece.Black.King, ""), 2130837622},
            {Tuple.Create(ChessPiece.Black.King, "1"), 2130837617},
            {Tuple.Create(ChessPiece.Black.King, "2"), 2130837620},

            {Tuple.Create(ChessPiece.Black.Knight, ""), 2130837631},
            {Tuple.Create(ChessPiece.Black.Knight, "1"), 2130837626},
            {Tuple.Create(ChessPiece.Black.Knight, "2"), 2130837629},

            {Tuple.Create(ChessPiece.Black.Rook, ""), 2130837658},
            {Tuple.Create(ChessPiece.Black.Rook, "1"), 2130837653},
            {Tuple.Create(ChessPiece.Black.Rook, "2"), 2130837656},

            {Tuple.Create(ChessPiece.Black.Bishop, ""), 2130837613},
            {Tuple.Create(ChessPiece.Black.Bishop, "1"), 2130837608},
            {Tuple.Create(ChessPiece.Black.Bishop, "2"), 2130837611},
        };


        protected override int Convert(ChessPiece value, Type targetType, object parameter, CultureInfo culture) {
            // Settings are read on every conversion, so a changed piece set shows on the next
            // rebind; a null prefix is treated as the default set.
            var pieceSet = Mvx.Resolve<IUserSettingsService>().GetSettings().ChessPieceSetMetadata.NamePrefix ?? string.Empty;
            if (images.TryGetValue(Tuple.Create(value, pieceSet), out int img)) {
                return img;
            }

            // Any piece or prefix without an entry falls back to this drawable instead of failing
            // the binding.
            return Resource.Drawable.cleartriangle;
        }
    }
}
