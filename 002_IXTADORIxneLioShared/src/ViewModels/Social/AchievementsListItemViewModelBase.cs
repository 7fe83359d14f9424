/*
 * Abstract base for one achievement list row: it holds the row type and achievement, which only
 * subclasses can set, and leaves the completion test and UI setup to them.
 */
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
    public abstract class AchievementsListItemViewModelBase : BaseViewModel, IItemRefreshViewModel, IAchievementListItem
    {
        public AchievementRowType RowType { get; protected set; }
        public Achievement Achievement { get; protected set; }

        /// <summary>
        /// Both services go straight to BaseViewModel.
        /// </summary>
        protected AchievementsListItemViewModelBase(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext) : base(dialogService, authenticationContext)
        {

        }

        /// <summary>
        /// Each subclass decides what counts as completed.
        /// </summary>
        public abstract bool Completed();

        public abstract void EnsureUI();
    }
}
