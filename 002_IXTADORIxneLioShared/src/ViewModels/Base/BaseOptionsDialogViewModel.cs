/*
 * Extends the dialog view model with a list of options plus title and text literals. It also
 * controls whether a cancel option appears. Only subclasses can set Options. Cancel is on by
 * default, using the "buttonCancel" literal.
 */
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Model;

namespace IXTADOR.IxneLio.Shared.ViewModels.Base
{
    public class BaseOptionsDialogViewModel<T> : BaseDialogViewModel<T>
    {
        public IEnumerable<OptionItem> Options
        {
            get;
            protected set;
        }

        public Literal DialogText { get; set; }
        public Literal DialogTitle { get; set; }

        public bool IncludeCancelOption { get; set; }
        public Literal CancelOptionText { get; set; }

        public BaseOptionsDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext) 
            : base(dialogService, authenticationContext)
        {
            // Subclasses or callers must turn this off explicitly to hide the cancel option.
            IncludeCancelOption = true;
            CancelOptionText = new Literal("buttonCancel");
        }
    }
}
