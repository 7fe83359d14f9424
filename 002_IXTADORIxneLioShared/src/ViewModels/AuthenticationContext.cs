/*
 * Tracks whether a user is signed in by keeping a login flag and the user's identity in a
 * key-value store, and tells registered observers about each change. User reads the flag and loads
 * the identity from the store only when the flag is set. SignIn writes the flag and identity, then
 * notifies observers. SignOut resets the connection header, logs out of Facebook, clears the store
 * and notifies observers. Bootstrap re-checks a stored user and either confirms it or signs it
 * out.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Storage;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class AuthenticationContext : IAuthenticationContext
    {
        /// <summary>
        /// Holds both the login flag and the saved identity, so clearing it wipes all sign-in state
        /// at once.
        /// </summary>
        private readonly IKeyValueStore secureStorage;
        /// <summary>
        /// Observers are notified one at a time in the order they were added, and each is awaited
        /// before the next.
        /// </summary>
        private readonly IList<IAuthenticationContextObserver> observers = new List<IAuthenticationContextObserver>();
        private readonly ConnectionManager connectionManager = ConnectionManager.GetInstance();

        public AuthenticationContext(IKeyValueStore secureStorage)
        {
            this.secureStorage = secureStorage;
        }

        public IUserIdentity User
        {
            get
            {
                // Any non-empty value counts as signed in. SignIn writes "true".
                if (string.IsNullOrEmpty(secureStorage.Get("KeyLoggedIn")))
                {
                    return null;
                }
                else
                {
                    // Each access loads the identity from the store again, so Bootstrap's repeated
                    // reads of User each load it anew.
                    return UserIdentity.Load(secureStorage);
                }
            }
        }

        public async Task SignIn(IUserIdentity userIdentity)
        {
            // The flag is written before the identity is saved.
            secureStorage.Set("KeyLoggedIn", "true");
            userIdentity.Save(secureStorage);
            await OnUserSignedIn(userIdentity);
        }

        private async Task OnUserSignedIn(IUserIdentity userIdentity)
        {
            foreach (var observer in observers)
            {
                await observer.OnUserSignedIn(userIdentity);
            }
        }

        public async Task SignOut()
        {
            // Switches requests back to the basic token before the stored identity is cleared.
            connectionManager.SetAuthenticationHeader(AuthAccessLevel.Basic, connectionManager.basicToken);
            var facebookLoginService = Mvx.Resolve<IFacebookLoginService>();
            if (facebookLoginService != null)
            {
                facebookLoginService.Logout();
            }
            secureStorage.Clear();
            await OnuserSignedOut();
        }

        public async Task Bootstrap()
        {
            Log.Info("AuthenticationContext.Bootstrap...");
            if (User != null)
            {
                if (User.IsValid)
                {
                    await OnUserSignedIn(User);
                    await OnUserValidated(User);
                }
                else
                {
                    // The user is captured before SignOut because SignOut clears the store that
                    // User reads from.
                    var user = User;
                    await SignOut();
                    await OnUserInvalidated(user);
                }
            }
        }

        public async Task UserRegistered()
        {
            foreach (var observer in observers)
            {
                await observer.OnUserRegistered();
            }
        }

        private async Task OnUserValidated(IUserIdentity user)
        {
            foreach (var observer in observers)
            {
                await observer.OnUserValidated(user);
            }
        }

        private async Task OnUserInvalidated(IUserIdentity user)
        {
            foreach (var observer in observers)
            {
                await observer.OnUserInvalidated(user);
            }
        }

        private async Task OnuserSignedOut()
        {
            foreach (var observer in observers)
            {
                await observer.OnUserSignedOut();
            }
        }

        public void AddObserver(IAuthenticationContextObserver observer)
        {
            // Duplicates are not checked, so an observer added twice is notified twice.
            observers.Add(observer);
        }
    }
}
