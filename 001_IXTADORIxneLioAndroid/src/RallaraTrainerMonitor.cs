/*
 * Decides when to prompt the user to install another app, given by package id, based on a stored
 * running loss count. Two IDataStorage keys are shared across runs: the loss count and a show
 * status, 0 not now, 1 show, 2 never. ProgressTowardsPrompt advances both after each loss.
 * ShouldPrompt reads the status and checks the package is not installed. DidShowScreen and
 * DoNotAskAgain record the outcome and send analytics tagged with the current loss count.
 */
using Android.Content;
using Cirrious.CrossCore.Droid.Platform;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.Storage;

namespace IXTADOR.IxneLio.Android
{
	public class RallaraTrainerMonitor : IRallaraTrainerMonitor
    {
        #region Private Static Fields

        private const int DO_NOT_SHOW = 0;
        private const int DO_SHOW = 1;
        private const int NEVER_SHOW = 2;
        private const string key = "KeyLossesNumber";
        private const string countKey = "KeyLossesCounting";
        private const string mtApplicationId = "com.playmagnus.development.magnustrainer";
        private const string category = "MTPromptScreen";

        #endregion Private Static Fields

        #region Private Fields

        private readonly IDataStorage dataStorage;
        private readonly IMvxAndroidCurrentTopActivity topActivity;
        private readonly IAnalyticsService analytics;
        private int? showStatus;

        #endregion Private Fields


        #region Constructors

        public RallaraTrainerMonitor(IDataStorage dataStorage, IMvxAndroidCurrentTopActivity topActivity, IAnalyticsService analytics)
        {
            this.dataStorage = dataStorage;
            this.topActivity = topActivity;
            this.analytics = analytics;
            // A stored "show" does not survive a restart: any status other than never is reset to
            // "do not show".
            showStatus = dataStorage.GetStoredObject<int?>(countKey);
            if (showStatus != NEVER_SHOW)
            {
                SetStatus(DO_NOT_SHOW);
            }
        }

        #endregion Constructors

        #region Private Properties

        private int CurrentLossCount => dataStorage.GetStoredObject<int?>(key) ?? 0;

        /// <summary>
        /// Analytics label such as "NumLosses_7", using the stored count at the time of the event.
        /// </summary>
        private string GetLossCountString => $"NumLosses_{CurrentLossCount}";

        #endregion Private Properties

        #region Private Melthods
        /// <summary>
        /// Keeps the cached field and the stored value in step, so the constructor and ShouldPrompt
        /// see the same status.
        /// </summary>
        private void SetStatus(int? status)
        {
            showStatus = status;
            dataStorage.UpdateStoredObject(countKey, status);
        }

        #endregion Private Melthods

        #region Public Melthods

        public void DoNotAskAgain()
        {
            SetStatus(NEVER_SHOW);
            analytics.TrackEvent(category, "MTDoNotShowAgain", GetLossCountString, true);
        }

        public void DidShowScreen()
        {
            SetStatus(DO_NOT_SHOW);
            analytics.TrackEvent(category, "MTDidShow", GetLossCountString, true);
        }

        public void ProgressTowardsPrompt()
        {
            // Once the user opted out, losses are no longer counted.
            if (showStatus == NEVER_SHOW)
            {
                return;
            }

            var count = CurrentLossCount + 1;
            // The prompt interval widens with the count: every 3rd loss up to 12, every 10th from
            // 13 to 70, every 20th above 70. Counts 3, 6, 9, 12, 20, 30 … 70, 80, 100 show, while
            // 13, 71 and 90 do not.
            SetStatus((count % (count > 70 ? 20 : count > 12 ? 10 : 3)) == 0 ? DO_SHOW : DO_NOT_SHOW);

            dataStorage.UpdateStoredObject(key, count);
        }

        public bool ShouldPrompt()
        {
            // Returns true only while the status is "show" and the package lookup fails.
            return showStatus == DO_SHOW && !IsInstalled();
        }
        #endregion Public Melthods

        #region App Installation Check
        private bool IsInstalled()
        {
            try
            {
                // GetApplicationInfo throws NameNotFoundException when the package is absent, so
                // reaching the next line means it is installed.
                topActivity.Activity.ApplicationContext.PackageManager.GetApplicationInfo(mtApplicationId, 0);
                return true;
            }
            catch (global::Android.Content.PM.PackageManager.NameNotFoundException)
            {
                return false;
            }
        }
        #endregion


    }
}
