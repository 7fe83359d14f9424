/*
 * Drives a registration dialog. Seven UserEntry fields plus a Gender value hold the input, and the
 * month, gender and country selection dialogs send their results back through the same handler
 * methods. Submit validates every entry together before it sends a request. After a successful
 * service call, a returned LoginResult is signed in and its profile saved before an alert whose OK
 * closes the dialog as LoggedIn; otherwise the OK closes it as Registered.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
	using System;
	using System.Windows.Input;

	using Cirrious.CrossCore;

	using IXTADOR.IxneLio.Shared.Model;
	using IXTADOR.IxneLio.Shared.Navigation;
	using IXTADOR.IxneLio.Shared.Services;
	using IXTADOR.IxneLio.Shared.Services.ConversionTracking;
	using IXTADOR.IxneLio.Shared.Services.HtmlPageProvider;
	using IXTADOR.IxneLio.Shared.ViewModels.Base;
	using IXTADOR.IxneLio.Shared.Extensions;

	[InternetConnectionRequired("NetForRegister")]
	[GoogleAnalytics("Register")]
	public class RegisterViewModel : BaseDialogViewModel<UserRegistrationResult>
	{
		private UserEntry country;
		private Gender gender;
		private readonly UserEntry month;
		private readonly UserEntry email;
		private readonly UserEntry nickname;
		private readonly UserEntry birthYear;
		private readonly UserEntry password;
		private readonly UserEntry confirmPassword;

		private readonly ICommand goMonthSelectView;
		private readonly ICommand goGenderSelectView;
		private readonly ICommand goCountrySelectView;
		private readonly ICommand submitCommand;
		private readonly ICommand goTerms;

		private readonly IUserProfileStore userProfileStore;
		private readonly IConversionTrackingService conversionTrackingService;
		private readonly IAuthenticationContext authenticationContext;
		private readonly ILoginAndRegistrationService loginAndRegistrationService;

		/// <summary>
		/// Holds the same entry instances the properties expose, so edits made through bindings are
		/// what the form validates; it is built only after every entry exists.
		/// </summary>
		private readonly UserEntrySet registrationForm;

		public UserEntry Country
		{
			get { return country; }
		}

		public Gender Gender
		{
			get { return gender; }
			set
			{
				gender = value;
				RaisePropertyChanged(() => Gender);
			}
		}

		public UserEntry Month
		{
			get { return month; }
		}

		public UserEntry Email
		{
			get { return email; }
		}

		public UserEntry Nickname
		{
			get { return nickname; }
		}

		public UserEntry BirthYear
		{
			get { return birthYear; }
		}

		public UserEntry Password
		{
			get { return password; }
		}

		public UserEntry ConfirmPassword
		{
			get { return confirmPassword; }
		}

		public ICommand GoMonthSelectView
		{
			get { return goMonthSelectView; }
		}

		public ICommand GoGenderSelectView
		{
			get { return goGenderSelectView; }
		}

		public ICommand GoCountrySelectView
		{
			get { return goCountrySelectView; }
		}

		public ICommand Submit
		{
			get { return submitCommand; }
		}

		public ICommand GoTerms
		{
			get { return goTerms; }
		}

		public RegisterViewModel(
			IDialogCallbackService dialogService,
			ILoginAndRegistrationService loginAndRegistrationService,
			IAuthenticationContext authenticationContext,
			IUserProfileStore userProfileStore,
			IConversionTrackingService conversionTrackingService)
			: base(dialogService, authenticationContext)
		{
			this.loginAndRegistrationService = loginAndRegistrationService;
			this.authenticationContext = authenticationContext;
			this.userProfileStore = userProfileStore;
			this.conversionTrackingService = conversionTrackingService;

			// These are the same handlers given to the selection commands and alert dialogs below,
			// so each result updates the entries the same way.
			RegisterCallback<Country>(c => CountrySelected(c));
			RegisterCallback<Month>(m => MonthSelected(m));
			RegisterCallback<Gender>(m => GenderSelected(m));
			RegisterCallback<bool>(m => HandleOkAfterSuccessfulLogin(m));
			RegisterCallback<bool>(m => HandleOkAfterUnsuccesfulLogin(m));

			// Each command reads the current entry when it runs, so the dialog gets the last
			// choice; Month.Value holds the month number as text and is turned back into a Month
			// here.
			goMonthSelectView = new Command(() => this.OpenMonthSelectionDialog(Model.Month.FromText(Month.Value), m => MonthSelected(m)));
			goGenderSelectView = new Command(() => this.OpenGenderSelectionDialog(Gender, m => GenderSelected(m)));
			goCountrySelectView = new Command(() => this.OpenCountrySelectionDialog(Country.Value, c => CountrySelected(c)));

			email = new UserEntry(
				new RequiredValidator("MissingEmail"),
				new EmailValidator("ProfileEmailValidation"));

			nickname = new UserEntry(
				new RequiredValidator("MissingNickname"));

			// Accepts years from 1890 up to three years before the current UTC year, with the
			// limit computed once at construction; validators run in the order listed.
			birthYear = new UserEntry(
				new RangeValidator(1890, DateTime.UtcNow.Year - 3, "ProfileYearValidation"),
				new RequiredValidator("MissingYear"));

			month = new UserEntry(new RequiredValidator("MissingMonth"));

			// With a trimmed Value of seven characters, the minimum-length check fails and the
			// message is built with 8 as its argument.
			password = new UserEntry(
				new RequiredValidator("EnterPassword"),
				new MinLengthValidator(8, new Literal("PasswordNotGood", 8)));

			// Gets the password entry itself rather than its text, so the validator can read the
			// password as it stands when validation runs.
			confirmPassword = new UserEntry(
				new EqualToAnotherEntryValidator(password, "PasswordMismatch"));

			country = new UserEntry(
				new RequiredValidator("MissingCountry"));

			registrationForm = new UserEntrySet(
					email,
					nickname,
					country,
					birthYear,
					month,
					password,
					confirmPassword);

			submitCommand = new Command(ProceedRegistration);

			goTerms = new Command(() => this.ShowWebView(Mvx.Resolve<IHtmlPageProvider>().GetRules(), Resources.GetString("Rules")));
		}

		/// <summary>
		/// Is async void because it is the Submit command's target. A validation failure stops here
		/// with an alert, and no request is sent.
		/// </summary>
		private async void ProceedRegistration()
		{
			Literal errorMessage;
			if (!registrationForm.Validate(out errorMessage))
			{
				this.ShowAlert(errorMessage);
				return;
			}

			var registrationRequest = CreateRegistrationRequest();

			await InvokeService(async () =>
			{
				var registrationResult = await loginAndRegistrationService.Register(registrationRequest);

				// When LoginResult is present, its identity is signed in and its profile saved
				// before the alert appears.
				if (registrationResult.LoginResult != null)
				{
					await authenticationContext.SignIn(registrationResult.LoginResult.UserIdentity);

					await userProfileStore.Save(registrationResult.LoginResult.UserProfile);

					this.ShowAlertDialog(
						new Literal("RegistrationSuccessful"),
						r => HandleOkAfterSuccessfulLogin(r));
				}
				else
				{
					this.ShowAlertDialog(
						new Literal("RegistrationSuccessful"),
						r => HandleOkAfterUnsuccesfulLogin(r));
				}
			}, false);
		}

		private AccountRegistrationRequest CreateRegistrationRequest()
		{
			var countryCode = Country != null
				? Country.Value
				: string.Empty;

			// Month.Value holds the month number as text, for example "3" from MonthSelected,
			// which ValueAs<int> turns back into 3.
			var birthDate = this.ParseBirthDate(BirthYear.Value, Month.ValueAs<int>());

			// Gender is optional, so with none chosen the request carries null; the country code
			// falls back to an empty string when Country is null.
			var registrationRequest = new AccountRegistrationRequest(
				email.Value,
				password.Value,
				nickname.Value,
				countryCode,
				birthDate,
				Gender != null ? Gender.Value : null);

			return registrationRequest;
		}

		private void CountrySelected(Country country)
		{
			Country.Value = country.CountryCode;
			Country.Name = country.Name;
		}

		/// <summary>
		/// A null month clears both Value and Name to empty strings instead of keeping the old
		/// choice.
		/// </summary>
		private void MonthSelected(Month month)
		{
			Month.Value = month != null ? month.Number.ToString() : String.Empty;
			Month.Name = month != null ? month.Name.ToString() : String.Empty;
		}

		private void GenderSelected(Gender gender)
		{
			Gender = gender;
		}

		/// <summary>
		/// Both handlers ignore the alert's bool and close the dialog with their own result.
		/// </summary>
		private void HandleOkAfterUnsuccesfulLogin(bool b)
		{
			CloseDialog(UserRegistrationResult.Registered);
		}

		private void HandleOkAfterSuccessfulLogin(bool b)
		{
			CloseDialog(UserRegistrationResult.LoggedIn);
		}
	}
}
