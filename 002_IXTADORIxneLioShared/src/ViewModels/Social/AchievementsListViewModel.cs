/*
 * Adds to the shared achievements list a command that opens the completed-achievements screen, and
 * turns the completed button on by passing true to the base. The command gathers every completed
 * achievement from the loaded rows, adds back the recent one, serializes them, and passes them
 * with the user id and a total count as navigation parameters.
 */
#region

using System;
using System.Linq;
using System.Windows.Input;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
using IXTADOR.IxneLio.Shared.Socials;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

#endregion

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
    public class AchievementsListViewModel : AchievementsListViewModelBase
    {
        private Command showCompletedCommand;
        public ICommand ShowCompletedCommand
        {
            get
            {
                return showCompletedCommand;
            }
        }

        public AchievementsListViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IAchievementsService achievementsService, IUserSettingsService userSettingsService, IDeviceUserManager deviceUserManager):
            base(dialogService, authenticationContext, achievementsService,userSettingsService,deviceUserManager, true)
        {
            // The header starts with a count of 0. After a successful load, the base replaces it
            // with the number of uncompleted achievements.
            HeaderTitleLiteral = new Literal("AchievementsAvailable", new object[]{0} );

            showCompletedCommand = new Command(()=>
            {
                if (ItemsSource == null)
                    return;
                var itemsToShow = ItemsSource.Where(i => i.Achievement != null && i.Achievement.IsCompleted()).Select(i => i.Achievement).ToList();
                // The base removes the most recently completed achievement from the rows, so it
                // goes back in at index 0 here. The total below adds it back too and skips the
                // header row, whose Achievement is null. For example, 5 achievement rows plus a
                // recent one give 6.
                if (RecentCompleted != null)
                    itemsToShow.Insert(0, RecentCompleted.Achievement);

                // Nothing is shown until loading has finished with a signed-in user.
                ShowViewModel<CompletedAchievementsListViewModel>(new
                {
                    userId = UserId,
                    serializedAchievements = AchievementSerializer.Serialize(itemsToShow),
                    totalNumberOfAchievements = (ItemsSource.Count(i => i.Achievement != null) + (RecentCompleted == null ? 0 : 1)).ToString(),
                });
            });
        }
    }
}
