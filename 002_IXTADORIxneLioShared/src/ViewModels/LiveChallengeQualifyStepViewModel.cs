/*
 * An abstract view model for one numbered step in a live challenge qualification sequence. The
 * step number and the title, completed-title and description texts are fixed at construction.
 * Subclasses set IsComplete and IsEnabled, typically from Update, and each setter raises a change
 * notification for binding. A subclass reports a finished step by calling OnCompleted, which
 * raises Completed. The explicit interface methods forward bundle state saving and reloading to
 * the base view model.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	[GoogleAnalytics("Level Upgrade")]
	public abstract class LiveChallengeQualifyStepViewModel : BaseViewModel, ILiveChallengeQualifyStepViewModel
	{
		protected readonly IAuthenticationContext AuthenticationContext;
		private bool isComplete;
		private bool isEnabled;
		/// <summary>
		/// Subclasses assign this. Complete returns it directly, so it stays null until a subclass
		/// constructor sets it.
		/// </summary>
		protected MvxCommand complete;

		protected LiveChallengeQualifyStepViewModel(IDialogCallbackService dialogCallbackService, IAuthenticationContext authenticationContext, int number, Literal title, Literal titleCompleted, 
			Literal description) : base(dialogCallbackService, authenticationContext)
		{
			this.StepNumber = number;
			this.Title = title;
			this.Description = description;
			this.AuthenticationContext = authenticationContext;
			this.TitleCompleted = titleCompleted;
		}



		public Literal Description
		{
			get;
			private set;
		}


		public bool IsComplete
		{
			get
			{
				return this.isComplete;
			}
			protected set
			{
				this.isComplete = value;
				RaisePropertyChanged(() => this.IsComplete);
			}
		}

		public bool IsEnabled
		{
			get
			{
				return this.isEnabled;
			}
			protected set
			{
				this.isEnabled = value;
				RaisePropertyChanged(() => this.IsEnabled);
			}
		}

		public Literal TitleCompleted
		{
			get;
			private set;
		}


		public int StepNumber
		{
			get;
			private set;
		}

		public ICommand Complete
		{
			get
			{
				return this.complete;
			}
		}


		public abstract void Update(UserLiveChallengeQualify userLiveChallengeQualify);

		/// <summary>
		/// The empty default delegate lets OnCompleted invoke the event without a null check, even
		/// when nothing has subscribed.
		/// </summary>
		public event EventHandler Completed = delegate { };


		protected void OnCompleted()
		{
			this.Completed(this, EventArgs.Empty);
		}

		/// <summary>
		/// These explicit interface implementations let callers that hold only the interface reach
		/// the base view model's bundle state methods.
		/// </summary>
		void ILiveChallengeQualifyStepViewModel.SaveStateToBundle(IMvxBundle mvxBundle)
		{
			base.SaveStateToBundle(mvxBundle);
		}

		void ILiveChallengeQualifyStepViewModel.ReloadFromBundle(IMvxBundle mvxBundle)
		{
			base.ReloadFromBundle(mvxBundle);
		}
	}
}
