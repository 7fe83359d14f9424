/*
 * Drives a dialog that walks the user through the steps needed to qualify for a live challenge,
 * with a challenge video shown beside them. Steps are subscribed to for completion in the
 * constructor and started in Start, after which the user's qualification is fetched from the
 * challenge and pushed to every step. Each completed step triggers a fresh fetch, and if the
 * bundle flag asked for it, the dialog closes once all steps report complete. Step state is
 * persisted as one JSON string per step, keyed by its position in the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services;
using IXTADOR.IxneLio.Shared.Services.FileDownloadManager;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.Network;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [GoogleAnalytics("Info")]
    public class JoinLiveChallengeViewModel : BaseDialogViewModel<UserRegistrationResult>
    {
        /// <summary>
        /// ProductId that Start looks for among the configured videos to pick the challenge video.
        /// </summary>
        public const string VideoKey = "PLCVideo";

        public CustomVideoViewModel CustomVideoViewModel;

        private readonly LiveChallenge liveChallenge;
        private readonly IVideoQualityResolver videoQualityResolver;

        /// <summary>
        /// Navigation bundle key whose value InitFromBundle parses as a boolean into
        /// CloseDialogAfterStepsCompleted.
        /// </summary>
        public const string CloseDialogAfterStepsCompletedKey = "closeDialogOnComplete";

        public bool CloseDialogAfterStepsCompleted { get; private set; }

        public ObservableCollection<ILiveChallengeQualifyStepViewModel> QualifySteps { get; private set; }

        protected JoinLiveChallengeViewModel(IDialogCallbackService dialogCallbackService, IAuthenticationContext authenticationContext, 
            LiveChallenge liveChallenge, IEnumerable<ILiveChallengeQualifyStepViewModel> qualifySteps, 
            IVideoQualityResolver videoQualityResolver, INetworkConnectionStatusProvider networkStatusProvider, IVideoDownloadManager videoDownloadManager) 
            : base(dialogCallbackService, authenticationContext)
        {
            this.liveChallenge = liveChallenge;
            this.videoQualityResolver = videoQualityResolver;

            // The sequence is materialized once so the same step instances that get the Completed
            // handler are the ones placed in QualifySteps, even if the enumerable would yield new
            // objects when enumerated again.
            var list = qualifySteps.ToList();

            foreach (var step in list)
            {
                step.Completed += QualifyStepOnCompleted;
            }

            QualifySteps = new ObservableCollection<ILiveChallengeQualifyStepViewModel>(list);

            CustomVideoViewModel = new CustomVideoViewModel(dialogService, videoDownloadManager, networkStatusProvider, authenticationContext);
            ChildViewModelList.Add(CustomVideoViewModel);
        }

        /// <summary>
        /// Public entry point that supplies the standard step list, currently a single sign-up
        /// step, to the protected constructor.
        /// </summary>
        public JoinLiveChallengeViewModel(IDialogCallbackService dialogService, LiveChallenge liveChallenge, IAuthenticationContext authenticationContext, 
            IOnlineChallengeProvider challengeProvider, IVideoQualityResolver videoQualityResolver, INetworkConnectionStatusProvider networkStatusProvider, 
            IVideoDownloadManager videoDownloadManager) : this(dialogService, authenticationContext, liveChallenge, 
                CreateLiveChallengeQualifySteps(dialogService, authenticationContext, challengeProvider), videoQualityResolver, networkStatusProvider, videoDownloadManager)
        {
        }

        private void QualifyStepOnCompleted(object sender, EventArgs eventArgs)
        {
            // The refresh is not awaited, so the all-complete check below uses the IsComplete
            // values the steps hold right now.
            UpdateLiveChallengeQualify();

            if(CloseDialogAfterStepsCompleted)
            {
                // Closes only when every step is complete. For example, with one sign-up step that
                // has completed, 1 equals 1 and the dialog closes as LoggedIn.
                if(QualifySteps.Count(s => s.IsComplete) == QualifySteps.Count)
                {
                    CloseDialog(UserRegistrationResult.LoggedIn);
                }
            }
        }

        private static IEnumerable<ILiveChallengeQualifyStepViewModel> CreateLiveChallengeQualifySteps(IDialogCallbackService dialogCallbackService,
            IAuthenticationContext authenticationContext, IOnlineChallengeProvider challengeProvider)
        {
            return new ILiveChallengeQualifyStepViewModel[]
            {
                new SignUpLiveChallengeQualifyStepViewModel(dialogCallbackService, authenticationContext),
            };
        }

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            string param;
            if (parameters.Data.TryGetValue(CloseDialogAfterStepsCompletedKey, out param))
            {
                // Boolean.Parse accepts "true" or "false" in any case and throws FormatException
                // for anything else. A missing key leaves the flag false.
                CloseDialogAfterStepsCompleted = Boolean.Parse(param);
            }

            base.InitFromBundle(parameters);
        }

        public override void Start()
        {
            base.Start();

            // Steps are started before the first qualification fetch so they are ready to receive
            // the Update call it makes.
            foreach (var qualifyStep in QualifySteps)
            {
                qualifyStep.Start();
            }

            UpdateLiveChallengeQualify();

            {
                // SingleOrDefault also throws if more than one video shares this ProductId. Zero
                // matches yield null, which is rejected just below.
                Video video = configuration.Videos.SingleOrDefault(x => x.ProductId == VideoKey);

                if (video == null)
                {
                    throw new ArgumentOutOfRangeException(String.Format("Can't find Video with name: {0}",
                        VideoKey));
                }

                // The video is set up for online playback only, not marked as available locally or
                // downloadable, with its URL passed through the quality resolver.
                var parameters = new CustomVideoViewModelParameters
                {
                    PlayOnline = true,
                    Available = false,
                    Downloadable = false,
                    Password = video.Password,
                    Url = videoQualityResolver.ResolveUrl(video.Url),
                    VideoFilename = video.VideoFilename,
                    Image = video.ImageFilename,
                    Title = "Live Challenge",
                };
                CustomVideoViewModel.Init(parameters);
            }

        }

        protected override void SaveStateToBundle(IMvxBundle bundle)
        {
            base.SaveStateToBundle(bundle);

            int index = 0;
            foreach (var qualifyStep in QualifySteps)
            {
                var stepBundle = new MvxBundle();
                qualifyStep.SaveStateToBundle(stepBundle);

                // Each step's bundle is flattened to JSON under its index, giving keys Step_0,
                // Step_1 and so on.
                bundle.Data["Step_" + index++] = JsonConvert.SerializeObject(stepBundle.Data);
            }
        }

        protected override void ReloadFromBundle(IMvxBundle state)
        {
            int index = 0;
            foreach (var qualifyStep in QualifySteps)
            {
                // Expects the saved keys to match the current steps one to one and in the same
                // order as when they were saved.
                var stepBundle = new MvxBundle(JsonConvert.DeserializeObject<Dictionary<string, string>>(state.Data["Step_" + index++]));
                qualifyStep.ReloadFromBundle(stepBundle);
            }

            base.ReloadFromBundle(state);
        }

        /// <summary>
        /// Runs as async void, so callers continue without waiting. A null result leaves every
        /// step's state unchanged.
        /// </summary>
        private async void UpdateLiveChallengeQualify()
        {
            UserLiveChallengeQualify qualify = await InvokeService(
                () => liveChallenge.Update(), false);

            if (qualify != null)
            {
                foreach (var questStep in QualifySteps)
                {
                    questStep.Update(qualify);
                }
            }
        }
    }
}
