/*
 * Base class for the what's new dialogs and its concrete variants, which differ only in the
 * section they highlight. Next closes the dialog with true, so a wizard waiting in StepComlpeted
 * moves on. Close calls the base Close on this view model instead of CloseDialog(true).
 */
using System.Windows.Input;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using Cirrious.MvvmCross.ViewModels;

namespace IXTADOR.IxneLio.Shared.ViewModels.WhatsNew
{
    public abstract class WhatsNewDialogViewModelBase : BaseDialogViewModel<bool>
    {
        /// <summary>
        /// This field is static, so one value is shared by every dialog. Each constructor
        /// overwrites it, so it holds the section of the most recently created dialog.
        /// </summary>
        public static HighlightedSection HighlightedSection;

        private ICommand next;
        private ICommand close;

        public ICommand Next
        {
            get { return next; }
        }

        public ICommand Close
        {
            get { return close; }
        }

        protected WhatsNewDialogViewModelBase(
            IDialogCallbackService dialogService,
            IAuthenticationContext authenticationContext,
            HighlightedSection highlightedSection) : base(dialogService, authenticationContext)
        {
            HighlightedSection = highlightedSection;
            next = new Command(() => { CloseDialog(true); });
            close = new Command(() => { base.Close(this); });
        }
    }

    public class WhatsNewDialogViewModel :WhatsNewDialogViewModelBase
    {
        public WhatsNewDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext) : 
            base(dialogService, authenticationContext, HighlightedSection.Default)
        { }
    }

    /// <summary>
    /// Highlights the User section.
    /// </summary>
    public class WhatsNewManaDialogViewModel : WhatsNewDialogViewModelBase
    {
        public WhatsNewManaDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext) : 
            base(dialogService, authenticationContext, HighlightedSection.User)
        { }
    }

    /// <summary>
    /// The undo, hints and magnometers dialogs all highlight the Magnometer section.
    /// </summary>
    public class WhatsNewUndoDialogViewModel : WhatsNewDialogViewModelBase
    {
        public WhatsNewUndoDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext) : 
            base(dialogService, authenticationContext, HighlightedSection.Magnometer)
        { }
    }

    public class WhatsNewHintsDialogViewModel : WhatsNewDialogViewModelBase
    {
        public WhatsNewHintsDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext) : 
            base(dialogService, authenticationContext, HighlightedSection.Magnometer)
        { }
    }

    public class WhatsNewMagnometersDialogViewModel :WhatsNewDialogViewModelBase
    {
        public WhatsNewMagnometersDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext) : 
            base(dialogService, authenticationContext, HighlightedSection.Magnometer)
        { }
    }
}
