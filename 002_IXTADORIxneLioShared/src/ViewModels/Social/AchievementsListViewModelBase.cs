/*
 * Loads a user's achievements from the service and turns them into list rows: a header row showing
 * the uncompleted count, then one row per achievement. The most recently completed achievement is
 * lifted out into its own item. Init stores the user id and Start then loads in the background.
 * Nothing changes unless a user is signed in and the service answers Ok. Selecting a row or the
 * recent item opens a detail screen chosen by whether the list belongs to the signed-in user.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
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
    [InternetConnectionRequired("NetForSocial")]
    public partial class AchievementsListViewModelBase :BaseViewModel
    {
        /// <summary>
        /// Holds the full list from the last successful load, including the recent completed one
        /// that is removed only from the row list.
        /// </summary>
        [ViewModelState(typeof(AchievementsModelStateConverter) )]
        protected IEnumerable<Achievement> Achievements;
        /// <summary>
        /// Stored as text and set after loading to the count of all achievements, completed or not.
        /// </summary>
        [ViewModelState]
        public string TotalNumberOfAchievements=0.ToString();
        [ViewModelState]
        public string UserId { get; set; }
        protected Literal HeaderTitleLiteral;
        public bool CompletedButtonVisible { get; protected set; }

        private readonly Command<IAchievementListItem> selectItemCommand;
        public ICommand SelectItemCommand
        {
            get
            {
                return selectItemCommand;
            }
        }

        private readonly ICommand recentClickCommand;
        public ICommand RecentClickCommand
        {
            get
            {
                return recentClickCommand;
            }
        }
       private readonly IAchievementsService achievementsService;
        private readonly IUserSettingsService userSettingsService;
protected readonly IDeviceUserManager deviceUserManager;

        public AchievementsListViewModelBase(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IAchievementsService achievementsService, IUserSettingsService userSettingsService, IDeviceUserManager deviceUserManager, bool completedButtonVisible)
            : base(dialogService, authenticationContext)
        {
            this.achievementsService = achievementsService;
            this.userSettingsService = userSettingsService;
            this.deviceUserManager = deviceUserManager;
            CompletedButtonVisible = completedButtonVisible;

            // Rows without an achievement (the header) open nothing; the signed-in user's own list
            // opens the detail with progress and sharing.
            selectItemCommand = new Command<IAchievementListItem>(item =>
            {
                if (item == null || item.Achievement == null)
                    return;
                var parameters = new { userId = UserId, serializedAchievement = AchievementSerializer.Serialize(item.Achievement) };
                // The own-list screen needs both a signed-in user and a UserId equal to that
                // user's Id. With no user, every list goes to the other detail screen.
                if (AuthenticationContext.User != null && UserId == AuthenticationContext.User.Id)
                    ShowViewModel<MyAchievementDetailsViewModel>(parameters);
                else
                    ShowViewModel<UserAchievementDetailsViewModel>(parameters);
            });
            recentClickCommand = new Command(OnRecentClick);
        }
        private IList<IAchievementListItem> itemsSource;
        public IList<IAchievementListItem> ItemsSource
        {
            get
            {
                return itemsSource;
            }
            set
            {
                itemsSource=value;
                RaisePropertyChanged(()=>ItemsSource);
            }
        }

        private AchievementsListItemViewModel recentCompleted;

        public AchievementsListItemViewModel RecentCompleted
        {
            get
            {
                return recentCompleted;
            }
            set
            {
                recentCompleted=value;
                RaisePropertyChanged(()=>RecentCompleted);
            }
        }

        /// <summary>
        /// Sets the user whose achievements are listed. StartAsync passes it to the service, so it
        /// must be set before Start.
        /// </summary>
        public void Init(string userId)
        {
            UserId = userId;
        }

        public override async void Start()
        {
            // Loading runs on a thread-pool task that is not awaited, so Start returns at once and
            // ItemsSource stays null until loading sets it.
            Task.Run(()=>this.StartAsync().Wait());
        }

        protected virtual async Task StartAsync()
        {
            if (AuthenticationContext.User != null)
            {
                var result = await InvokeService(() => achievementsService.GetAchievements(UserId, userSettingsService.GetSettings().Currentlanguage));
                if (result != null && result.StatusCode == ResultStatusCode.Ok)
                {
                    Achievements = result.Achievements.ToList();
                    TotalNumberOfAchievements = Achievements.Count().ToString();
                    var arr = Achievements.ToList();
                    // Of the completed achievements, the one with the latest Updated value wins.
                    // It is removed from arr only, so Achievements and its counts still include
                    // it.
                    var completedOne = arr.Where(i => i.IsCompleted()).OrderByDescending(i => i.Updated).FirstOrDefault();
                    if (completedOne != null)
                    {
                        arr.Remove(completedOne);
                        RecentCompleted = new AchievementsListItemViewModel(dialogService, AuthenticationContext, completedOne, deviceUserManager, 72, AchievementRowType.Default);
                    }
                    var vmList = new List<IAchievementListItem>();
                    vmList.AddRange(arr.Select(a => new AchievementsListItemViewModel(dialogService, AuthenticationContext, a, deviceUserManager, 40, AchievementRowType.Default)));
                    // The header counts uncompleted achievements over the full list. For example,
                    // 10 achievements with 4 completed give 6, while TotalNumberOfAchievements is
                    // 10.
                    HeaderTitleLiteral.UpdateInsertionStrings(new object[] {Achievements.Count(a => !a.IsCompleted())});
                    var group=new AchievementsGroupListItemViewModel(dialogService, AuthenticationContext, HeaderTitleLiteral);
                    // The group header goes at index 0, so ItemsSource always starts with it after
                    // a load.
                    vmList.Insert(0,group);
                    SetSource(vmList);
                    }
            }
        }

        /// <summary>
        /// Virtual so a subclass can change how the built rows are published. The default assigns
        /// ItemsSource, which raises its change notification.
        /// </summary>
        protected virtual void SetSource(List<IAchievementListItem> vmList)
        {
            ItemsSource = vmList;
        }

        private void OnRecentClick()
        {
            // Routes through SelectItemCommand, so a null RecentCompleted does nothing and the
            // same own-list check picks the screen.
            SelectItemCommand.Execute(RecentCompleted);
        }
    }
}
