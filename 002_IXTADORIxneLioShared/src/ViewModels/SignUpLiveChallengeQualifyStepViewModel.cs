/*
 * Step 1 of the qualification, which asks the user to join. Complete opens the registration
 * dialog, and a registration result marks the step done by raising Completed.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
	public class SignUpLiveChallengeQualifyStepViewModel : LiveChallengeQualifyStepViewModel
	{
		public SignUpLiveChallengeQualifyStepViewModel(Base.IDialogCallbackService dialogCallbackService, IAuthenticationContext authenticationContext)
			: base(dialogCallbackService, authenticationContext, 1, new Literal("JoinNow"), new Literal("HaveJoined"), Literal.Empty)
		{
			this.RegisterCallback<UserRegistrationResult>(c => this.UserRegistered(c));
			// The command can execute only while the step is incomplete.
			this.complete = new Command(() => this.ShowDialog<RegisterViewModel, UserRegistrationResult>(c => this.UserRegistered(c)), () => !this.IsComplete);
		}

		private void UserRegistered(UserRegistrationResult result)
		{
			this.OnCompleted();
		}

		/// <summary>
		/// The step is enabled only when no user is signed in. RaiseCanExecuteChanged is called so
		/// that bound controls re-check the command after IsComplete changes.
		/// </summary>
		public override void Update(UserLiveChallengeQualify userLiveChallengeQualify)
		{
			this.IsComplete = userLiveChallengeQualify.HasRegistered;
			this.IsEnabled = this.AuthenticationContext.User == null;
			this.complete.RaiseCanExecuteChanged();
		}
	}
}
