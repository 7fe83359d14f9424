/*
 * Turns game result parameters into a JSON string for view model state and back, and defines those
 * parameters. ConvertToString copies a GameResultViewModelParameters into the flat serializable
 * shape, reducing the outcome's difficulty to months and its texts to strings, then serializes it
 * with Json.NET. ConvertFromString reverses this, wrapping each text in a Literal, and returns
 * null on any exception. Inside GameResultViewModelParameters the outcome is kept only as a string
 * made by GameOutcomeConverter, so each read of GameOutcome builds a new object from that string.
 */
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.Extensions;
using Newtonsoft.Json;
using System;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	public class GameViewModelParametersViewStateConverter : IViewModelStateConverter
	{
		public string ConvertToString(object value)
		{
			// The cast throws for any other type, and reading x.GameOutcome below runs the
			// string-backed getter, which deserializes the outcome.
			GameResultViewModelParameters x = (GameResultViewModelParameters)value;
			var serializableparams = new SerializableGameResultViewModelParameters
			{
				GameOutcome = x.GameOutcome != null ? new GameOutcomeConverter.SerializableGameOutcome
				{
					DifficultyInMonths = x.GameOutcome.Difficulty.TotalMonths,
					Title = x.GameOutcome.Title.ToString(),
					Content = x.GameOutcome.Content.ToString(),
					PointsContent = x.GameOutcome.PointsContent?.ToString(),
					Result = x.GameOutcome.Result,
					Performance = x.GameOutcome.Performance,
					Points = x.GameOutcome.Points,
					Achievements = x.GameOutcome.Achievements
				} : null,
				GameResultValue = x.GameResultValue,
				RallaraAgeInMonths = x.RallaraAgeInMonths,
				GameId = x.GameId,
				GamePerformance = x.GamePerformance,
				Points = x.Points,
				TitleString = x.TitleString,
				Content = x.Content,
				ManaEarned = x.ManaEarned
			};
			return JsonConvert.SerializeObject(serializableparams);
		}

		public object ConvertFromString(string value)
		{
			try
			{
				// Malformed JSON, a null input or a failure while rebuilding the outcome is caught
				// below and gives null.
				SerializableGameResultViewModelParameters serializablevalues = JsonConvert.DeserializeObject<SerializableGameResultViewModelParameters>(value);
				// PointsContent is read here as written by ConvertToString.
				GameOutcome gameOutcome = serializablevalues.GameOutcome == null ? null : new GameOutcome(new RallaraAge(serializablevalues.GameOutcome.DifficultyInMonths), serializablevalues.GameOutcome.Result, new Literal("_Identity", serializablevalues.GameOutcome.Title), new Literal("_Identity", serializablevalues.GameOutcome.Content), new Literal("_Identity", serializablevalues.GameOutcome.PointsContent), serializablevalues.GameOutcome.Performance, serializablevalues.GameOutcome.Points, serializablevalues.GameOutcome.Achievements);
				// Assigning GameOutcome here runs its setter, which turns the rebuilt outcome back
				// into SerializedGameOutcome.
				GameResultViewModelParameters vmparameters = new GameResultViewModelParameters
				{
					GameOutcome = gameOutcome,
					GameResultValue = serializablevalues.GameResultValue,
					RallaraAgeInMonths = serializablevalues.RallaraAgeInMonths,
					GameId = serializablevalues.GameId,
					GamePerformance = serializablevalues.GamePerformance,
					Points = serializablevalues.Points,
					TitleString = serializablevalues.TitleString,
					Content = serializablevalues.Content,
					ManaEarned = serializablevalues.ManaEarned
				};
				return vmparameters;
			}
			catch (Exception)
			{
				return null;
			}
		}
	}

	/// <summary>
	/// Json.NET shape that mirrors GameResultViewModelParameters, but holds the outcome as
	/// GameOutcomeConverter's serializable form rather than as a string.
	/// </summary>
	public class SerializableGameResultViewModelParameters
	{
		public GameOutcomeConverter.SerializableGameOutcome GameOutcome { get; set; }
		public int GameResultValue { get; set; }
		public int RallaraAgeInMonths { get; set; }
		public string GameId { get; set; }
		public int GamePerformance { get; set; }
		public int Points { get; set; }
		public string TitleString { get; set; }
		public string Content { get; set; }
		public int ManaEarned { get; set; }
	}

    public class GameResultViewModelParameters
    {
	    public GameOutcome GameOutcome
	    {
			// A null or empty string gives null. Otherwise each read deserializes a fresh
			// GameOutcome, so edits to a returned object are lost unless it is assigned back.
			get { return this.SerializedGameOutcome.IsNullOrEmpty() ? null : (GameOutcome)outcomeConverter.ConvertFromString(this.SerializedGameOutcome); }
			set { this.SerializedGameOutcome = outcomeConverter.ConvertToString(value); }
	    }
        public int GameResultValue { get; set; }
        public int RallaraAgeInMonths { get; set; }
        public string GameId { get; set; }
        public int GamePerformance { get; set; }
        public int Points { get; set; }
        public string TitleString { get; set; }
        public string Content { get; set; }
        public int ManaEarned { get; set; }

        /// <summary>
        /// Holds the only stored copy of the outcome; the GameOutcome property reads and writes
        /// through it.
        /// </summary>
        public string SerializedGameOutcome { get; set; }

        /// <summary>
        /// Field initializers run before constructor bodies, so the converter already exists when
        /// the two-argument constructor assigns GameOutcome.
        /// </summary>
        private GameOutcomeConverter outcomeConverter = new GameOutcomeConverter();

        public GameResultViewModelParameters()
        {
        }

        public GameResultViewModelParameters(ChessGameResult result)
        {
            // The enum is stored as its int value, and GameResult casts it back. For example, a
            // stored 2 reads as the ChessGameResult member whose value is 2.
            this.GameResultValue = (int)result;
        }

        public GameResultViewModelParameters(ChessGameResult result, GameOutcome gameOutcome)
        {
            this.GameOutcome = gameOutcome;
            this.GameResultValue = (int)result;
        }

        public ChessGameResult GameResult
        {
            get { return (ChessGameResult)this.GameResultValue; }
        }

    }
}
