/*
 * Saves and restores a GameOutcome as JSON for view-model state through the nested flat class.
 * Each literal is stored as its ToString text and restored as an _Identity literal carrying that
 * text, so a restored outcome holds text rather than the keys it was built from. A restored
 * Content or PointsContent can still be replaced by a later Update.
 */
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class GameOutcomeConverter : IViewModelStateConverter
    {
        public class SerializableGameOutcome
        {
            public ChessGameResult Result { get; set; }
            public string Title { get; set; }
            public string Content { get; set; }
            public string PointsContent { get; set; }

            /// <summary>
            /// Difficulty is stored as total months and rebuilt through the RallaraAge months
            /// constructor.
            /// </summary>
            public int DifficultyInMonths { get; set; }
            public int Performance { get; set; }
            public int Points { get; set; }

            public IEnumerable<Achievement> Achievements { get; set; }
        }

        public string ConvertToString(object value)
        {
            // Any value other than a GameOutcome throws InvalidCastException, and a null
            // Difficulty or literal throws while the object is being built.
            var outcome = (GameOutcome)value;
            return JsonConvert.SerializeObject(new SerializableGameOutcome()
            {
                DifficultyInMonths = outcome.Difficulty.TotalMonths,
                Title = outcome.Title.ToString(),
                Content = outcome.Content.ToString(),
                PointsContent = outcome.PointsContent.ToString(),
                Result = outcome.Result,
                Performance = outcome.Performance,
                Points = outcome.Points,
                Achievements = outcome.Achievements
            });
        }

        public object ConvertFromString(string value)
        {
            // Achievements missing from the JSON come back as null and are passed through
            // unchanged.
            var outcome = JsonConvert.DeserializeObject<SerializableGameOutcome>(value);

            // A plain GameOutcome is always built, so a derived type with its own Update override
            // comes back as the base class.
            return new GameOutcome(
                new RallaraAge(outcome.DifficultyInMonths),
                outcome.Result,
                new Literal("_Identity", outcome.Title),
                new Literal("_Identity", outcome.Content),
                new Literal("_Identity", outcome.PointsContent),
                outcome.Performance,
                outcome.Points,
                outcome.Achievements);
        }
    }
}
