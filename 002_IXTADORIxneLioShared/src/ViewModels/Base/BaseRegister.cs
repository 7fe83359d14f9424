/*
 * Base for registration forms. Submit marks the form as submitted, refreshes ProceedButtonEnabled,
 * and calls the subclass's Continue only if registrationForm validates. Before the first submit
 * the button is always enabled; after it, the button follows form validity, re-checked by the
 * change actions that OnChanged attaches to entries. ParseErrorCode turns server status codes into
 * localized alerts, and tapping an entry's error icon shows that entry's message.
 */
using System.Windows.Input;
using System.Collections.Generic;
using System;
using IXTADOR.IxneLio.Shared.Storage;

namespace IXTADOR.IxneLio.Shared.ViewModels.Base
{
    public abstract class BaseRegister : BaseDialogViewModel<UserRegistrationResult>, IOnErrorDrawableClick
    {
        public ICommand Submit { get; }
        protected UserEntrySet registrationForm;
        protected readonly ITempUserStorage tempUserStorage;
        protected bool SaveButtonPressed;

        /// <summary>
        /// Example: before any submit this is true even for an empty form. After a submit with an
        /// invalid entry it stays false until an edit makes the form valid.
        /// </summary>
        public bool ProceedButtonEnabled => !SaveButtonPressed || CanProceed();

        public void UpdateButtonEnabled()
        {
            RaisePropertyChanged(() => ProceedButtonEnabled);
        }

        public virtual void SubmitPressed()
        {
            SaveButtonPressed = true;
        }

        private bool CanProceed()
        {
            // Because ProceedButtonEnabled short-circuits, this runs there only after a submit,
            // and registrationForm must be set by then.
            return registrationForm.Validate(out _);
        }

        protected void Proceed()
        {
            // The flag is set before the button refresh so the re-read ProceedButtonEnabled checks
            // validity instead of returning true.
            SubmitPressed();
            UpdateButtonEnabled();
            if(CanProceed()) { Continue(); }
        }

        protected BaseRegister(IDialogCallbackService dialogService,
            IAuthenticationContext authenticationContext,
            ITempUserStorage tempUserStorage) : base(dialogService, authenticationContext)
        {
            this.tempUserStorage = tempUserStorage;
            Submit = new Command(Proceed);
        }

        protected void OnChanged(UserEntry entry, Action<string> onPropertyChange)
        {
            // Pushes the current value once so the bound property starts in sync. Later edits
            // forward the new text and re-evaluate the button.
            onPropertyChange.Invoke(entry.Value);
            entry.SetOnChangeAction(str =>
            {
                onPropertyChange.Invoke(str);
                UpdateButtonEnabled();
            });
        }

        protected void ShowErrorMessage(Literal literal)
        {
            if(literal == null) { return; }
            this.ShowAlert(literal);
        }

        public abstract void Continue();
        public virtual string DefaultError() { return "UndefinedError"; }
        public abstract UserEntry GetUserEntryClicked(string key);
        public virtual void OnParseError(string message) { }

        private string GetDefaultErrorMessage(int statusCode)
        {
            // DefaultError's resource string is a format string, with the status code filling {0}.
            return string.Format(Resources.GetString(DefaultError()), statusCode);
        }

        protected void ParseErrorCode(int statusCode)
        {
            var errorMap = new Dictionary<int, string>
            {
                { 3, "PasswordNotGood" },
                { 10, "EmailUnknown" },
                { 4, "EmailInUse" },
                { 22, "EmailInUse" },
                { 15, "NicknameNotGood" },
                { 11, "NicknameInUse" },
                { 6, "InternalError" },
                { 5, "ServiceError" }
            };
            // Example: 4 and 22 both give the localized "EmailInUse" text. An unmapped code such
            // as 7 falls back to the default message formatted with 7.
            var theError = errorMap.TryGetValue(statusCode, out string errorDescription) ? Resources.GetString(errorDescription) : GetDefaultErrorMessage(statusCode);
            OnParseError(theError);
            this.ShowAlert(new Literal(theError));
        }

        public void OnErrorDrawableClicked(string key)
        {
            var entry = GetUserEntryClicked(key);
            // Nothing is shown if no entry matches the key or it has no error message, because
            // ShowErrorMessage returns on null.
            ShowErrorMessage(entry?.ErrorMessage);
        }
    }
}
