/*
 * First registration step. It validates email, nickname and password locally and copies them into
 * temp storage on submit. It then asks the server whether the email and nickname are free, and
 * only then opens the optional-details dialog. The registration result from that dialog closes
 * this one with the same value.
 */
using System;
using Cirrious.MvvmCross.ViewModels;
using System.Net.Http;
using IXTADOR.IxneLio.Shared.Business2;
using System.Windows.Input;
using IXTADOR.IxneLio.Shared.ViewModels;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.Navigation;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	[InternetConnectionRequired("NetForRegister")]
	[GoogleAnalytics("Register")]
	public class RegisterUserViewModel : BaseRegister
	{
		public UserEntry Email { get; }

		public UserEntry Nickname { get; }

		public UserEntry Password { get; }

		public ICommand PasswordFormClicked { get; }


		readonly IApplicationInformation information;

		bool passwordVisible = false;
		public bool PasswordVisible
		{
			get
			{
				return passwordVisible;
			}
			set
			{
				passwordVisible = value;
				RaisePropertyChanged(() => PasswordVisible);
			}
		}
		public RegisterUserViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext,
									 ITempUserStorage tempUserStorage, IApplicationInformation information)
			: base(dialogService, authenticationContext, tempUserStorage)
		{
			this.information = information;

			// Temp storage is cleared so fields left over from an earlier attempt are not carried
			// into this one.
			tempUserStorage.Clear();

			Email = new UserEntry(new RequiredValidator("MissingEmail"), new EmailValidator("ProfileEmailValidation"))
			{
				TakenMessage = "EmailInUse"
			};
			// Nicknames need at least 3 characters; the same 3 is passed into the message literal
			// so the text can show the limit.
			Nickname = new UserEntry(new RequiredValidator("MissingNickname"), new MinLengthValidator(3, new Literal("NicknameNotGood", 3)))
			{
				TakenMessage = "NicknameInUse"
			};
			// Passwords need at least 8 characters, and that 8 is also passed into the message.
			// There is no taken message, because the server never checks passwords.
			Password = new UserEntry(new RequiredValidator("EnterPassword"), new MinLengthValidator(8, new Literal("PasswordNotGood", 8)));

			RegisterCallback<UserRegistrationResult>(res => UserRegistered(res));

			registrationForm = new UserEntrySet(Email, Nickname, Password);

			PasswordFormClicked = new Command(PasswordFormClick);
		}

		/// <summary>
		/// When the server reports the value as invalid, the entry is flagged as taken so its
		/// TakenMessage can be shown.
		/// </summary>
		bool IsValid(UserEntry entry, ValidateUser user)
		{
			if (!user.isValid)
			{
				entry.SetTaken();
			}
			return user.isValid;
		}

		/// <summary>
		/// A non-zero status code is a request failure rather than a taken value: it is passed to
		/// ParseErrorCode and stops the flow.
		/// </summary>
		bool IsIssue(ValidateUser user)
		{
			if (user.StatusCode == 0)
			{
				return false;
			}
			ParseErrorCode(user.StatusCode);
			return true;
		}

		public override void SubmitPressed()
		{
			base.SubmitPressed();

			// Each entry is paired with the temp-storage setter for the same field.
			OnChanged(Email, tempUserStorage.SetEmail);
			OnChanged(Nickname, tempUserStorage.SetNickname);
			OnChanged(Password, tempUserStorage.SetPassword);

		}

		public override async void Continue()
		{
			var userService = new UserService();

			// The email is checked first; if that request fails, the nickname request is never
			// sent.
			ValidateUser emailValidation = await InvokeService(() => userService.ValidateEmail(Email.Value));

			if (IsIssue(emailValidation)) return;

			ValidateUser nicknameValidation = await InvokeService(() => userService.ValidateName(Nickname.Value));
			if (IsIssue(nicknameValidation)) return;
			// The non-short-circuit & runs both checks, so if the email and nickname are both
			// taken, both entries get flagged in one pass.
			if (!(IsValid(Email, emailValidation) & IsValid(Nickname, nicknameValidation))) return;
			ShowDialog<RegisterOptionalViewModel, UserRegistrationResult>(res => UserRegistered(res));

		}

		/// <summary>
		/// Maps a field key to its entry; any other key returns null.
		/// </summary>
		public override UserEntry GetUserEntryClicked(string key)
		{
			switch (key)
			{
				case "Email": return Email;
				case "Nickname": return Nickname;
				case "Password": return Password;
			}
			return null;
		}

		void UserRegistered(UserRegistrationResult res)
		{
			// The result from the optional step is passed through as this dialog's result.
			CloseDialog(res);
		}

		public void OnPasswordActionButtonPressed()
		{
			Proceed();
		}

		void PasswordFormClick()
		{
			// Flips the visibility flag; the setter raises the change event for bound views.
			PasswordVisible = !passwordVisible;
		}
	}
}
