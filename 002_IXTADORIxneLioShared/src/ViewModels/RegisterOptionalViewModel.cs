/*
 * Collects the optional registration fields (birth year, country, gender) and finishes the account
 * registration. Each value is mirrored into temporary user storage, and the constructor restores
 * earlier values from there, so the fields survive moving between steps. Continue first shows the
 * GDPR newsletter dialog and hands it DoRegister to run afterwards. DoRegister builds the request
 * entirely from temporary storage, so the birth year reaches it only after SubmitPressed has
 * written it. The view model closes with LoggedIn when the service also returned a login, and with
 * Registered otherwise. It also supplies the rules sentence, link text and link action for a
 * spannable text view.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Input;

	using IXTADOR.IxneLio.Shared.Business;
	using IXTADOR.IxneLio.Shared.Model;
	using IXTADOR.IxneLio.Shared.Navigation;
	using IXTADOR.IxneLio.Shared.Services.HtmlPageProvider;
	using IXTADOR.IxneLio.Shared.Services.Localization;
	using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
	using IXTADOR.IxneLio.Shared.Storage;
	using IXTADOR.IxneLio.Shared.ViewModels.Base;
	using IXTADOR.IxneLio.Shared.ViewModels.GDPR;

	using Cirrious.CrossCore;
	using Cirrious.MvvmCross.ViewModels;

	[InternetConnectionRequired("NetForRegister")]
	public class RegisterOptionalViewModel : BaseRegister, ISpannableTextBuilder
	{
		private Country country;
		private Gender gender;

		private readonly ILoginAndRegistrationService loginAndRegistrationService;
		private readonly IUserProfileStore userProfileStore;
		/// <summary>
		/// The wizard is owned here. Start starts it and Continue uses it for the newsletter
		/// consent step.
		/// </summary>
		private readonly GDPRWizardViewModel gdprViewModel;

		public UserEntry BirthYear { get; }

		public Country Country
		{
			get { return country; }
			set
			{
				country = value;
				RaisePropertyChanged(() => Country);

				// Clearing the country stores a null code. Selection callbacks and the constructor
				// both go through this setter, so storage stays in step with the property.
				tempUserStorage.SetCountry(value?.CountryCode);
			}
		}

		public Gender Gender
		{
			get { return gender; }
			set
			{
				gender = value;
				RaisePropertyChanged(() => Gender);
				// Stores the gender's Value, or null when cleared.
				tempUserStorage.SetGender(value?.Value);
			}
		}

		public ICommand GoGenderSelectView { get; }

		public ICommand GoCountrySelectView { get; }

		public RegisterOptionalViewModel(
			IDialogCallbackService dialogService,
			ILoginAndRegistrationService loginAndRegistrationService,
			IAuthenticationContext authenticationContext,
			IUserProfileStore userProfileStore,
			ITempUserStorage tempUserStorage,
			ICountryHandler countryHandler,
			IUserSettingsService userSettings,
			IGDPRSettingsStore gdprStore)
			: base(dialogService, authenticationContext, tempUserStorage)

        {
            gdprViewModel = new GDPRWizardViewModel(dialogService, authenticationContext, gdprStore);

            #region Callbacks

            this.loginAndRegistrationService = loginAndRegistrationService;
			this.userProfileStore = userProfileStore;

            RegisterCallback<Country>(c => CountrySelected(c));
            RegisterCallback<Gender>(m => GenderSelected(m));
			RegisterCallback<bool>(m => HandleOkAfterSuccessfulLogin(m));
			RegisterCallback<bool>(m => HandleOkAfterUnsuccesfulLogin(m));

			#endregion

			#region Commands

			// The dialogs receive the current gender and country code, and their results flow back
			// through the setters.
			GoGenderSelectView = new Command(() => this.OpenGenderSelectionDialog(Gender, m => GenderSelected(m)));
			GoCountrySelectView = new Command(() => this.OpenCountrySelectionDialog(Country?.CountryCode, c => CountrySelected(c)));

			#endregion

			// Accepted years run from 1890 to the current UTC year minus 3, with the upper bound
			// fixed when the view model is built.
			BirthYear = new UserEntry(new RangeValidator(1890, DateTime.UtcNow.Year - 3, "ProfileYearValidation"));
			// A stored null year keeps the entry's existing default.
			BirthYear.Value = tempUserStorage.GetYear() ?? BirthYear.Value;

			string toCache = tempUserStorage.GetCountry();
			if (toCache != null)
			{
				// Only the code is stored, so the display name is looked up again. Assigning
				// through the property writes the same code back.
				Country = new Country(toCache, countryHandler.GetCountryName(toCache));
			}

			string genderToCache = tempUserStorage.GetGender();
			if (genderToCache != null)
			{
				Gender = Gender.FromValue(genderToCache);
			}

			// BirthYear is the form's only entry, so form validation covers just the year.
			registrationForm = new UserEntrySet(BirthYear);
        }

		#region Overrides

		public override void SubmitPressed()
		{
			base.SubmitPressed();
			// The year is saved only after the base submit handling has run.
			OnChanged(BirthYear, tempUserStorage.SetYear);
		}

		public override void Start()
		{
			base.Start();
			gdprViewModel.Start();
		}

		/// <summary>
		/// This runs as the continuation of the newsletter dialog, not directly from a button.
		/// </summary>
		private async void DoRegister()
		{
			AccountRegistrationRequest registrationRequest = CreateRegistrationRequest();
			await InvokeService(async () =>
			{
				RegistrationResult registerResult = await loginAndRegistrationService.Register(registrationRequest);

				// A null LoginResult means the account was created without a session. The user
				// sees the same message, but the dialog closes with Registered.
				if (registerResult.LoginResult != null)
				{
					// The identity is signed in before the profile is saved.
					await AuthenticationContext.SignIn(registerResult.LoginResult.UserIdentity);
					await userProfileStore.Save(registerResult.LoginResult.UserProfile);
					this.ShowAlertDialog(new Literal("RegistrationSuccessful"), r => HandleOkAfterSuccessfulLogin(r), false);
				}
				else
				{
					this.ShowAlertDialog(new Literal("RegistrationSuccessful"), r => HandleOkAfterUnsuccesfulLogin(r), false);
				}
			}, false);
		}


		public override void Continue()
		{
			gdprViewModel.ShowSingleDialog(GDPRSetting.Newsletter, DoRegister);
		}

		public override UserEntry GetUserEntryClicked(string key)
		{
			// Any key returns BirthYear, since it is the only entry.
			return BirthYear;
		}
		#endregion

		private AccountRegistrationRequest CreateRegistrationRequest()
		{
			return new AccountRegistrationRequest(
				tempUserStorage.GetEmail(),
				tempUserStorage.GetPassword(),
				tempUserStorage.GetNickname(),
				tempUserStorage.GetCountry() ?? String.Empty,
				this.ParseBirthDate(tempUserStorage.GetYear(), 1),
				tempUserStorage.GetGender() ?? String.Empty);
		}

		private void CountrySelected(Country cntry)
		{
			Country = cntry;
		}

		private void GenderSelected(Gender gen)
		{
			Gender = gen;
		}

		private void HandleOkAfterUnsuccesfulLogin(bool b)
		{
			CloseDialog(UserRegistrationResult.Registered);
		}

		private void HandleOkAfterSuccessfulLogin(bool b)
		{
			CloseDialog(UserRegistrationResult.LoggedIn);
		}

		private void RulesClicked()
		{
			this.ShowWebView(Mvx.Resolve<IHtmlPageProvider>().GetRules(), Resources.GetString("Rules"));
		}

		#region ISpannableTextBuilder implementation

		public string GetLocalizedText(int index)
		{
			// The index is ignored. The single text, link text and action line up by position.
			return Resources.GetString("SeeRulesText");
		}

		public List<string> GetLocalizedLinkTexts(int index)
		{
			return new List<string> { Resources.GetString("Rules") };
		}

		public List<Action> GetLocalizedLinkActions(int index)
		{
			return new List<Action> { RulesClicked };
		}

		#endregion
	}
}
