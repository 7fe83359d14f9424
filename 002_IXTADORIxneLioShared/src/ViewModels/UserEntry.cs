/*
 * Wraps one form field's text together with its validators and exposes bindable validity state.
 * Setting Value raises a notification, calls the optional change action and, when ValidateOnChange
 * is set, revalidates. Validate stops at the first failing validator and copies its message into
 * ErrorMessage, while SetTaken marks the field erroneous without running any validators.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;

	using Cirrious.MvvmCross.ViewModels;

	using IXTADOR.IxneLio.Shared;

	public class UserEntry : MvxViewModel
	{
		private string value;
		private string name;
		private bool isValid;
		private bool isErroneous;
		private Literal errorMessage;
		private Action<string> onChangeAction;

		public bool ValidateOnChange;

		private readonly IList<IUserEntryValidator> validators;

		public string Value
		{
			get
			{
				// Reads always trim, so a stored " bob " comes back as "bob" and validators and
				// the change action see trimmed text; null stays null.
				if (value != null)
				{
					return value.Trim();
				}

				return value;
			}
			set
			{
				// Compares the raw input with the stored raw text, so adding a trailing space
				// still counts as a change.
				if (value != this.value)
				{
					this.value = value;
					RaisePropertyChanged(() => Value);

					if (onChangeAction != null)
					{
						onChangeAction(Value);
					}

					if (ValidateOnChange)
					{
						Validate();
					}
				}
			}
		}

		public string Name
		{
			get { return name; }
			set
			{
				if (value != name)
				{
					name = value;
					RaisePropertyChanged(() => Name);
				}
			}
		}

		/// <summary>
		/// Converts the trimmed text with invariant culture, for example "3" to 3 for int; null
		/// gives default(T), while empty or non-numeric text makes Convert.ChangeType throw.
		/// </summary>
		public T ValueAs<T>()
		{
			if (Value == null)
			{
				return default(T);
			}

			return (T) Convert.ChangeType(Value, typeof (T), CultureInfo.InvariantCulture);
		}

		public bool IsValid
		{
			get
			{
				return isValid;
			}
			private set
			{
				if (value != isValid)
				{
					isValid = value;
					RaisePropertyChanged(() => IsValid);
				}
			}
		}

		public bool IsErroneous
		{
			get
			{
				return isErroneous;
			}
			private set
			{
				if (value != isErroneous)
				{
					isErroneous = value;
					RaisePropertyChanged(() => IsErroneous);
				}
			}
		}

		public Literal ErrorMessage
		{
			get
			{
				return errorMessage;
			}
			private set
			{
				errorMessage = value;
				RaisePropertyChanged(() => ErrorMessage);
			}
		}

		public UserEntry(params IUserEntryValidator[] validators)
		{
			this.validators = new List<IUserEntryValidator>(validators);
			// Starts valid and not erroneous without raising notifications, so an untouched field
			// shows no error until Validate or SetTaken runs.
			isValid = true;
		}

		public bool Validate()
		{
			Literal errorMessage;
			// Validators run in insertion order and the first failure decides the message; if all
			// pass, any earlier error, including one from SetTaken, is cleared.
			foreach (var userEntryValidator in validators)
			{
				if (!userEntryValidator.Validate(Value, out errorMessage))
				{
					IsValid = false;
					IsErroneous = true;
					ErrorMessage = errorMessage;
					return false;
				}
			}

			IsValid = true;
			IsErroneous = false;
			ErrorMessage = null;
			return true;
		}

		public void AddValidator(IUserEntryValidator userEntryValidator)
		{
			validators.Add(userEntryValidator);
		}

		/// <summary>
		/// Key of the text shown when the server reports the value as already in use.
		/// </summary>
		public string TakenMessage { get; set; }

		public void SetTaken()
		{
			IsValid = false;
			IsErroneous = true;
			ErrorMessage = new Literal(TakenMessage);
		}

		/// <summary>
		/// The action gets every new Value; a later call replaces it.
		/// </summary>
		public void SetOnChangeAction(Action<string> action)
		{
			onChangeAction = action;
		}
	}
}
