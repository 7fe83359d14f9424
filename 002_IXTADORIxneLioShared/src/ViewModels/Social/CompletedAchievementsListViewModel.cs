/*
 * Lists the completed achievements of one user. Init stores the user id, the deserialized
 * achievements and the total count, and StartAsync works from that data. When there are no
 * achievements, StartAsync defers to the base start-up. Otherwise it picks the most recently
 * updated achievement as a large featured item, builds 40-pixel rows under a header, and passes
 * them to SetSource. SetSource rewrites the header counts and keeps only completed items before
 * handing them to the base list.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
using IXTADOR.IxneLio.Shared.Socials;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
	public class CompletedAchievementsListViewModel : AchievementsListViewModelBase
	{
		public CompletedAchievementsListViewModel(IDialogCallbackService dialogService,
		                                          IAuthenticationContext authenticationContext,
		                                          IAchievementsService achievementsService,
		                                          IUserSettingsService userSettingsService,
		                                          IDeviceUserManager deviceUserManager)
			: base(dialogService, authenticationContext, achievementsService, userSettingsService, deviceUserManager, false)
		{
			// The header starts with zero placeholders, and its real counts are written later in
			// StartAsync and SetSource.
			HeaderTitleLiteral = new Literal("AchievementsHeaderUnlocked", 0, 0);

			CompletedButtonVisible = false;
		}

		protected override void SetSource(List<IAchievementListItem> vmList)
		{
			// The header shows the completed count against the total. For example, 5 achievements
			// with 3 completed and a total of "20" give (3, "20"). Only items whose Completed()
			// returns true reach the base list.
			HeaderTitleLiteral.UpdateInsertionStrings(Achievements.Count(a => a.IsCompleted()), TotalNumberOfAchievements);
			base.SetSource(vmList.Where(item => item.Completed()).ToList());
		}


		public void Init(string userId, string serializedAchievements, string totalNumberOfAchievements)
		{
			UserId = userId;
			Achievements = AchievementSerializer.Deserialize(serializedAchievements);
			TotalNumberOfAchievements = totalNumberOfAchievements;
		}

		protected override async Task StartAsync()
		{
			// With nothing to show, the base start-up runs instead, and no featured item or header
			// is built.
			if (Achievements == null || !Achievements.Any())
			{
				await base.StartAsync();
				return;
			}

			// The newest achievement by Updated becomes the featured item at 72 pixels, while the
			// list rows use 40.
			IXTADOR.IxneLio.Shared.Business.Achievement recentCompleted = Achievements.OrderByDescending(a => a.Updated).FirstOrDefault();
			RecentCompleted = new AchievementsListItemViewModel(dialogService, AuthenticationContext, recentCompleted, deviceUserManager, 72, AchievementRowType.Default);

			var items = new List<IAchievementListItem>();
			items.AddRange(Achievements.Select(item => new AchievementsListItemViewModel(dialogService, AuthenticationContext, item, deviceUserManager, 40, AchievementRowType.Default)));

			// SetSource, called just below, replaces this single count with the completed count
			// and the total.
			HeaderTitleLiteral.UpdateInsertionStrings(Achievements.Count());
			var header = new AchievementsGroupListItemViewModel(dialogService, AuthenticationContext, HeaderTitleLiteral);
			items.Insert(0, header);

			SetSource(items);
		}


	}
}
