/*
 * Adapts an MvvmCross list to training rows and holds four services taken from the Mvx IoC
 * container. Each private property returns its stored service, or resolves it again from the
 * container when the field is null. GetHeaderPosition scans the bound items for the header row of
 * a given difficulty.
 */
using System.Collections;
using Android.Content;
using Android.Views;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.Binding.ExtensionMethods;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Resources;
using IXTADOR.IxneLio.Shared.Services.FileDownloadManager;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
using IXTADOR.IxneLio.Shared.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Android.Controls.Adapters
{
    public class TrainingsMvxListViewAdapter : MvxAdapter
    {
        private readonly IVideoDownloadManager downloadManager;
        private readonly IAuthenticationContext authenticationContext;
        private readonly IUserSettingsService userSettings;
        private readonly IDialogCallbackService dialogCallbackService;

        public TrainingsMvxListViewAdapter(Context context)
            : base(context)
        {
            // Only this constructor fills the fields. The binding-context constructor below skips
            // this, so the fields stay null and the properties resolve the services on each
            // access.
            downloadManager = Mvx.Resolve<IVideoDownloadManager>();
            authenticationContext = Mvx.Resolve<IAuthenticationContext>();
            userSettings = Mvx.Resolve<IUserSettingsService>();
            dialogCallbackService = Mvx.Resolve<IDialogCallbackService>();
        }

        private IVideoDownloadManager DownloadManager
        {
            get { return downloadManager ?? Mvx.Resolve<IVideoDownloadManager>(); }
        }

        private IAuthenticationContext Authentication
        {
            get { return authenticationContext ?? Mvx.Resolve<IAuthenticationContext>(); }
        }

        private IUserSettingsService UserSettings
        {
            get { return userSettings ?? Mvx.Resolve<IUserSettingsService>(); }
        }

        private IDialogCallbackService CallbackService
        {
            get { return dialogCallbackService ?? Mvx.Resolve<IDialogCallbackService>(); }
        }

        public TrainingsMvxListViewAdapter(Context context, IMvxAndroidBindingContext bindingContext)
            : base(context, bindingContext)
        {
        }

        public int GetHeaderPosition(TrainingDifficulty difficulty)
        {
            // ItemsSource must be set before this call. The scan visits items in bound order and
            // stops at the first match.
            IEnumerator enumerator = ItemsSource.GetEnumerator();

            while (enumerator.MoveNext())
            {
                var training = enumerator.Current as Training;
                if (training != null && training.RowType == TrainingRowType.Header && training.Difficulty == difficulty)
                {
                    // Items that are not Training are skipped. GetPosition maps the first header
                    // with the requested Difficulty back to its index in ItemsSource.
                    return ItemsSource.GetPosition(enumerator.Current);
                }
            }

            // When no header matches, the result is 0, the same value as a header found at the
            // first position, so callers cannot tell the two cases apart.
            return 0;
        }
    }
}
