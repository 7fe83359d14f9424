/*
 * Backs a profile-editing dialog. Start copies the stored profile into UserEntry fields. Country,
 * month, privacy, gender and picture are picked in separate dialogs, and each choice comes back
 * through a callback that writes the value and its display name. Save validates the required
 * entries, then builds a request holding both the stored profile and the edited one. It sends that
 * request to the login service, saves the new profile locally and closes the dialog. Picture
 * choices are uploaded or cleared through the picture service, apart from the profile save.
 */
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using System;
using System.Linq;
using System.Windows.Input;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [InternetConnectionRequired("NetForProfile")]
    [GoogleAnalytics("My profile")]
    public class UserProfileViewModel : BaseDialogViewModel<object>
    {
        #region Private fields

        private readonly ICommand cancelCommand;

        private readonly ICommand saveCommand;

        private readonly ICommand selectCountryCommand;

        private readonly ICommand selectMonthCommand;

        private readonly ICommand selectGenderCommand;

        private readonly ICommand selectProfileImageCommand;

        private readonly ICommand selectPrivateCommand;

        private readonly IUserProfileStore userProfileStore;

        private readonly ICountryHandler countryHandler;

        private readonly ILoginAndRegistrationService loginAndRegistrationService;

        private readonly IProfilePictureService profilePictureService;

        /// <summary>
        /// Groups the entries checked on save. IsPrivate and Gender are not in this set, so they
        /// are never validated.
        /// </summary>
        private readonly UserEntrySet updateProfileForm;

        private UserEntry country;

        private UserEntry month;

        /// <summary>
        /// Can be null when no gender has been chosen, and CreateUpdateUserProfileRequest checks
        /// for that.
        /// </summary>
        private Gender gender;

        private readonly UserEntry email;

        private readonly UserEntry nickname;

        private readonly UserEntry birthYear;

        private readonly UserEntry isPrivate;

        private string profileImageUrl;
        #endregion

        #region Constructors

        public UserProfileViewModel(IDialogCallbackService dialogService,
            IAuthenticationContext authenticationContext,
            IUserProfileStore userProfileStore,
            ICountryHandler countryHandler,
            ILoginAndRegistrationService loginAndRegistrationService,
            IProfilePictureService profilePictureService)
            : base(dialogService, authenticationContext)
        {
            this.userProfileStore = userProfileStore;
            this.countryHandler = countryHandler;
            this.loginAndRegistrationService = loginAndRegistrationService;
            this.profilePictureService = profilePictureService;

            // Registers a handler with the base class for each result type. These are the same
            // handlers the select commands pass as their continuations.
            RegisterCallback<Country>(c => CountrySelected(c));
            RegisterCallback<Month>(m => MonthSelected(m));
            RegisterCallback<ProfilePrivacy>(p => PrivacySelected(p));
            RegisterCallback<PictureChooserResult>(s => PictureSelected(s));
            RegisterCallback<Gender>(g => GenderSelected(g));

            email = new UserEntry(new RequiredValidator("MissingEmail"), new EmailValidator("ProfileEmailValidation"));
            nickname = new UserEntry(new RequiredValidator("MissingNickname"));
            // The upper bound is fixed when the view model is built: if the current UTC year is Y,
            // only years from 1890 to Y-3 pass.
            birthYear = new UserEntry(new RangeValidator(1890, DateTime.UtcNow.Year - 3, "ProfileYearValidation"),
                                                         new RequiredValidator("MissingYear"));
            country = new UserEntry(new RequiredValidator("MissingCountry"));
            month = new UserEntry(new RequiredValidator("MissingMonth"));
            isPrivate = new UserEntry();


            // Gives IsPrivate a value and a display name (not private) before Start loads the
            // stored setting.
            var privacy = ProfilePrivacy.FromValue(false);
            PrivacySelected(privacy);

            updateProfileForm = new UserEntrySet(email, nickname, country, birthYear, month);

            cancelCommand = new Command(() => Close(this));
            saveCommand = new Command(() => SaveUserProfile());
            selectCountryCommand = new Command(() =>
                this.OpenCountrySelectionDialog(Country.Value, c => CountrySelected(c)));
            // Passes the current month entry to the dialog, and the chosen month returns through
            // MonthSelected.
            selectMonthCommand = new Command(() =>
                this.OpenMonthSelectionDialog(Model.Month.FromText(Month.Value), m => MonthSelected(m)));
            // IsPrivate.Value holds a bool as text, such as "True", so ValueAs<bool> turns it back
            // into the flag for the dialog.
            selectPrivateCommand = new Command(() =>
                this.OpenPrivacySelectionDialog(ProfilePrivacy.FromValue(IsPrivate.ValueAs<bool>()), p => PrivacySelected(p)));
            selectGenderCommand = new Command(() =>
                this.OpenGenderSelectionDialog(Gender, g => GenderSelected(g)));
            selectProfileImageCommand = new Command(() => ChooseProfileImage());
        }
        #endregion

        #region Public Properties

        public UserEntry Country
        {
            get { return country; }
        }

        public UserEntry Month
        {
            get { return month; }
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

        public UserEntry IsPrivate
        {
            get { return isPrivate; }
        }

        public string ProfileImageUrl
        {
            get { return profileImageUrl; }
            set
            {
                // Sets a different value and raises a change before setting the real one. Bound
                // views therefore see a change even when the new URL equals the old one.
                profileImageUrl = value + "_";
                RaisePropertyChanged(() => ProfileImageUrl);
                profileImageUrl = value;
                RaisePropertyChanged(() => ProfileImageUrl);
            }
        }

        public ICommand Cancel
        {
            get { return cancelCommand; }
        }

        public ICommand Save
        {
            get { return saveCommand; }
        }

        public ICommand SelectCountry
        {
            get { return selectCountryCommand; }
        }

        public ICommand SelectMonth
        {
            get { return selectMonthCommand; }
        }

        public ICommand SelectPrivate
        {
            get { return selectPrivateCommand; }
        }

        public ICommand SelectGender
        {
            get { return selectGenderCommand; }
        }

        /// <summary>
        /// Value keeps the country code, which goes into the saved profile. Name keeps the text
        /// shown to the user.
        /// </summary>
        protected void CountrySelected(Country country)
        {
            Country.Value = country.CountryCode;
            Country.Name = country.Name;
        }

        public ICommand SelectProfileImage
        {
            get { return selectProfileImageCommand; }
        }

        protected void GenderSelected(Gender gender)
        {
            Gender = gender;
        }

        protected void MonthSelected(Month month)
        {
            // Stores the month number as text, e.g. 7 becomes "7", so that ValueAs<int> can read
            // it back when the request is built.
            Month.Value = month.Number.ToString();
            Month.Name = month.Name.ToString();
        }

        protected void PrivacySelected(ProfilePrivacy privacy)
        {
            IsPrivate.Value = privacy.IsPrivate.ToString();
            IsPrivate.Name = privacy.Name.ToString();
        }

        private void ChooseProfileImage()
        {
            // Selecting a photo is always offered. With an existing image the user may also clear
            // or retake it; with none, they may take a new one.
            var options = PictureChooserOptions.SelectPhoto;

            if (!String.IsNullOrEmpty(ProfileImageUrl))
            {
                options |= PictureChooserOptions.ClearPicture;
                options |= PictureChooserOptions.RetakePhoto;
            }
            else
            {
                options |= PictureChooserOptions.TakePhoto;
            }

            this.OpenPictureChooserDialog(s => PictureSelected(s), options);
        }

        /// <summary>
        /// Only Picture and NoPicture results are handled, and any other dialog result changes
        /// nothing.
        /// </summary>
        protected async void PictureSelected(PictureChooserResult result)
        {
            if (result.DialogResult == PictureChooserDialogResult.Picture)
            {
                var url = await InvokeService(() => profilePictureService.Upload(result.PictureStream));
                // A null or empty URL from the upload leaves the current image in place.
                if (!string.IsNullOrEmpty(url))
                {
                    ProfileImageUrl = url;
                }
            }
            else if (result.DialogResult == PictureChooserDialogResult.NoPicture)
            {
                var result1 = await InvokeService(() => profilePictureService.Clear());
                // The image URL is emptied only when the service reports that the clear worked.
                if (result1)
                {
                    ProfileImageUrl = string.Empty;
                }
            }
        }

        private async void SaveUserProfile()
        {
            Literal missingEntries;
            // On failure, missingEntries holds the text to show, and nothing is sent or saved.
            if (!updateProfileForm.Validate(out missingEntries))
            {
                this.ShowAlert(missingEntries);
                return;
            }

            var updateUserProfileRequest = CreateUpdateUserProfileRequest();

            // The steps are awaited in order, so the local save and the closing of the dialog
            // happen only after the Update call has completed.
            await InvokeService(async () =>
            {
                await loginAndRegistrationService.Update(updateUserProfileRequest);
                await userProfileStore.Save(updateUserProfileRequest.NewProfile);

                CloseDialog(new object());
            });
        }

        private UpdateUserProfileRequest CreateUpdateUserProfileRequest()
        {
            // The stored profile becomes the old side of the request. Its ImageUrl is also carried
            // into the new profile, because picture changes go through the picture service.
            var user = userProfileStore.Get();

            // Year and month come from separate entries; the month text, e.g. "7", is read as the
            // integer 7.
            var birthDate = this.ParseBirthDate(BirthYear.Value, Month.ValueAs<int>());

            // A null Gender is sent as an empty string.
            var newUser = new UserProfile(Nickname.Value, Email.Value, Country.Value, user.ImageUrl, birthDate, Gender != null ? Gender.Value : String.Empty, isPrivate.ValueAs<bool>());

            return new UpdateUserProfileRequest(user, newUser);
        }


        public override void Start()
        {
            // Copies the stored profile into the entries before base.Start runs, so the form shows
            // saved data from the beginning.
            var user = userProfileStore.Get();

            Nickname.Value = user.Nickname;
            Email.Value = user.Email;
            Gender = Gender.FromValue(user.Gender);
            ProfileImageUrl = profilePictureService.GetImageUrl();
            IsPrivate.Value = user.IsPrivate.ToString();
            // Sets the privacy text directly from the stored flag, replacing the default seeded in
            // the constructor.
            IsPrivate.Name = ProfilePrivacy.FromValue(user.IsPrivate).Name.ToString();

            if (!String.IsNullOrEmpty(user.CountryCode))
            {
                // Finds the stored code in the country list so the entry gets the list's display
                // name, and fills Country only when a code was saved.
                Country.Value = countryHandler.GetCountryList().FirstOrDefault(c => c.CountryCode == user.CountryCode).CountryCode;
                Country.Name = countryHandler.GetCountryList().FirstOrDefault(c => c.CountryCode == user.CountryCode).Name;
            }

            // BirthDate is nullable; year and month stay empty unless a birth date was saved.
            if (user.BirthDate != null)
            {
                BirthYear.Value = Convert.ToString(user.BirthDate.Value.Year);
                BirthYear.AddValidator(new RequiredValidator("ProfileYearValidation"));
                Month.Value = user.BirthDate.Value.Month.ToString();
                // Keeps the month number as Value and its display name as Name, the same layout
                // MonthSelected writes.
                Month.Name = Model.Month.FromNumber(user.BirthDate.Value.Month).Name.ToString();
            }

            if (!StringExtensions.IsNullOrEmpty(user.Gender))
            {
                Gender = Gender.FromValue(user.Gender);
            }


            // Called last so the base start logic runs after every field is filled.
            base.Start();
        }
        #endregion
    }
}
