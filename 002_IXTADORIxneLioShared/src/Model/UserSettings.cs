/*
 * Per-user preferences for language, sound and chess display hints, together with board and
 * piece-set metadata.
 */
namespace IXTADOR.IxneLio.Shared.Model
{
	using System;

	public class UserSettings
	{
		public UserSettings()
		{
			// A new instance gets its board and piece set from the metadata classes' default
			// methods; the boolean flags start false and the language starts null.
			this.ChessBoardMetadata = ChessBoardMetadata.GetDefault();
			this.ChessPieceSetMetadata = ChessPieceSetMetadata.GetDetault();
		}

		public String Currentlanguage { get; set; }
		public Boolean SoundEffects { get; set; }
		public Boolean ShowLegalMoves { get; set; }
		public Boolean ShowOpponentsLastMove { get; set; }
		public Boolean ShowTutorial01 { get; set; }
		public ChessBoardMetadata ChessBoardMetadata { get; set; }
		public ChessPieceSetMetadata ChessPieceSetMetadata { get; set; }
	}
}
