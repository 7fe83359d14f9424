/*
 * Unit-tests RallaraTrainerMonitor with in-memory storage, a bare activity and analytics that
 * records nothing, so no screen or device is needed. It checks that the prompt is due after the
 * third loss and that showing it resets the count. It also checks that "do not ask again" holds
 * both in the same monitor and in a new monitor built on the same storage.
 */
using System.Collections.Generic;
using Android.App;
using Cirrious.CrossCore.Droid.Platform;
using IXTADOR.IxneLio.Android;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.Storage;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// When the trainer prompt follows a lost game; no screen is shown here.
    /// </summary>
    public class RallaraTrainerPromptTests
    {
        /// <summary>
        /// In-memory key-value store; Get returns null for a missing key, so a fresh monitor sees
        /// no saved progress.
        /// </summary>
        class Preferences : IKeyValueStore
        {
            readonly Dictionary<string, string> values = new Dictionary<string, string>();
            public void Set(string key, string value) { values[key] = value; }
            public string Get(string key) { return values.TryGetValue(key, out var value) ? value : null; }
            public void Clear() { values.Clear(); }
        }

        /// <summary>
        /// Hands the monitor a plain Activity as the current top activity.
        /// </summary>
        class TopActivity : IMvxAndroidCurrentTopActivity
        {
            public Activity Activity { get; } = new Activity();
        }

        class NoAnalytics : IAnalyticsService
        {
            public void TrackView(string viewName) { }
            public void TrackEvent(string category, string action, string label, bool trackWithAC = true) { }
        }

        [Fact]
        public void PromptFollowsEveryThirdLossUntilTheChildAsksNotToBeAskedAgain()
        {
            var storage = new DataStorage(new Preferences());
            var top = new TopActivity();
            var monitor = new RallaraTrainerMonitor(storage, top, new NoAnalytics());

            // Two losses are not enough; the third makes the prompt due.
            monitor.ProgressTowardsPrompt();
            monitor.ProgressTowardsPrompt();
            Assert.False(monitor.ShouldPrompt());
            monitor.ProgressTowardsPrompt();
            Assert.True(monitor.ShouldPrompt());

            // Showing the prompt clears it until further losses come.
            monitor.DidShowScreen();
            Assert.False(monitor.ShouldPrompt());

            // Six more losses would make the prompt due twice over, yet neither this monitor nor a
            // new one on the same storage prompts, so the choice is kept in storage.
            monitor.DoNotAskAgain();
            for (int i = 0; i < 6; i++)
                monitor.ProgressTowardsPrompt();
            Assert.False(new RallaraTrainerMonitor(storage, top, new NoAnalytics()).ShouldPrompt());
            Assert.False(monitor.ShouldPrompt());
        }
    }
}
