/*
 * Settings screen for notifications. The email row shows the newsletter consent from the GDPR
 * store as text and opens a yes/no dialog seeded with that value. The choice is saved and synced
 * to the server, and then the row's text is refreshed. The push row only forwards to the
 * platform's notification settings.
 */
using System.Net.Http;
using System.Windows.Input;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.Services.PushNotification;
using IXTADOR.IxneLio.Shared.Extensions;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	public class NotificationsViewModel : BaseViewModel
	{
		readonly Cirrious.MvvmCross.ViewModels.MvxCommand PushNotificationCommand;
		readonly Cirrious.MvvmCross.ViewModels.MvxCommand EmailNotificationCommand;

		readonly IResourceHandler resourceHandler;
		readonly IGDPRSettingsStore gdprSettings;
		public NotificationsViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IResourceHandler resourceHandler,
									  IGDPRSettingsStore gdprSettings, IPushNotificationService pushNotification
			) : base(dialogService, authenticationContext)
		{
			this.resourceHandler = resourceHandler;
			this.gdprSettings = gdprSettings;

			Title = new Literal("Notifications");


			RegisterCallback<bool>(c => PushNotificationsSelected(c));
			RegisterCallback<bool>(c => EmailNotificationsSelected(c));

			EmailNotificationCommand = new Command(()=>
			{
				// The current newsletter value is the dialog's initial choice, and the lambda
				// routes the user's answer to EmailNotificationsSelected.
				this.OpenBoolSelectionDialog(GetNewsletterSetting(), Resources.GetString("SettingsNotificationsEmailText"), value => EmailNotificationsSelected(value));
			});

			PushNotificationCommand = new Command(() => { pushNotification.MoveToNotificationSettings(); });
		}

		bool GetNewsletterSetting()
		{
			bool? show = gdprSettings.GetUserSetting(GDPRSetting.Newsletter);
			// A setting that was never chosen (null) is shown and handled as off.
			return show.HasValue && show.Value;
		}

		public string EmailNotificationSetting
		{
			get
			{
				// Recomputed on every read, so it reflects the store after a change once the
				// property-changed event fires.
				return GetNewsletterSetting().ConvertToText();
			}
		}

		public ICommand GoPushNotifications { get { return PushNotificationCommand; } }
		public ICommand GoEmailNotifications { get { return EmailNotificationCommand; } }



		public void PushNotificationsSelected(bool item)
		{

		}

		public void EmailNotificationsSelected(bool item)
		{
			// Passing true posts all chosen settings and records whether the sync succeeded.
			gdprSettings.SaveUserSetting(GDPRSetting.Newsletter, item, true);
			// Without this event, bound views would keep showing the old text.
			RaisePropertyChanged(() => EmailNotificationSetting);
		}

	}
}
