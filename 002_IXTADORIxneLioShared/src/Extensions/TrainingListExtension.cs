/*
 * Extension helpers that turn trainings into a list of video file names and parse such a list back
 * from JSON text. The JSON parser returns null when it fails and reports the error to the app
 * tracker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.CrossCore;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IXTADOR.IxneLio.Shared.Extensions {
    public static class TrainingListExtension {
        public static List<String> TrainingToFilenameList(this IList<Training> videos)
        {
            // A null list yields null rather than an empty list. Trainings with a null or empty
            // VideoFilename are skipped.
            return videos?.Where(x => !String.IsNullOrEmpty(x.VideoFilename)).Select(x => x.VideoFilename).ToList();
        }

        public static List<String> JsonToTrainingFilenameList(this String json)
        {
            try {
                // Only a top-level JSON array produces a result. An object or scalar falls through
                // to the null return, and so does a parse error.
                var jtoken = JsonConvert.DeserializeObject(json);
                if (jtoken is JArray jarray) {
                    return jarray.Select(x => x.ToString()).ToList();
                }
            }
            catch (Exception e) {
                // The tracker gets the key "json" followed by the raw input text.
                Mvx.Resolve<IAppCenterTracker>()?.TrackError(e, new string[] {"json", json});
            }
            return null;
        }
    }
}
