/*
 * Backs the game-over screen. The age and game result are kept in saved view-model state, with the
 * age going through RallaraAgeConverter. Of the two commands, one closes only this view model to
 * play again and the other calls CloseAll to go back to the main menu. The user's picture URL is
 * read from the profile picture service on every access.
 */
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [GoogleAnalytics("Game over")]
    public class GameOverViewModel : BaseViewModel
    {
        //Commands

        private readonly MvxCommand backToMainMenu;
        private readonly MvxCommand playNewGame;

        // Services
        protected readonly IUserProfileStore UserProfileStore;
        /// <summary>
        /// Kept protected so derived view models can reach the services; nothing in this class
        /// reads this field or UserProfileStore.
        /// </summary>
        protected readonly IAuthenticationContext AuthenticationContext;
        private readonly IProfilePictureService profilePictureService;

        public IMvxCommand BackToMainMenu
        {
            get { return backToMainMenu; }
        }

        public IMvxCommand PlayNewGame
        {
            get { return playNewGame; }
        }

        /// <summary>
        /// Needs the named converter to be saved, while GameResult below uses the attribute with no
        /// converter.
        /// </summary>
        [ViewModelState(typeof(RallaraAgeConverter))]
        public RallaraAge Age
        {
            get;
            protected set;
        }
        [ViewModelState]
        public ChessGameResult GameResult
        {
            get;
            protected set;
        }

        public GameOverViewModel(IAuthenticationContext authenticationContext, IUserProfileStore userProfileStore, IDialogCallbackService dialogService, IProfilePictureService profilePictureService) : base(dialogService, authenticationContext)
        {
            // Initialize Commands
            this.playNewGame = new Command(() => Close(this));
            // Going back to the menu closes every screen through CloseAll, while the play-again
            // command closes only this one.
            this.backToMainMenu = new Command(this.CloseAll);

            // Services
            AuthenticationContext = authenticationContext;
            UserProfileStore = userProfileStore;
            this.profilePictureService = profilePictureService;
        }

        public string UserImage
        {
            get
            {
                // Nothing is cached, so each binding read calls the service again.
                return profilePictureService.GetImageUrl();
            }
        }
    }
}
