/*
 * Plugs App Center into the shared tracker on Android. Start registers the Analytics and Crashes
 * modules with AppSecret, tags reports with the signed-in user's id and hooks the AppDomain's
 * unhandled-exception event. The base class's TrackEvent and TrackError calls go straight to App
 * Center.
 */
using System;
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Services;
using IXTADOR.IxneLio.Shared.ViewModels;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using IXTADOR.IxneLio.Shared;

namespace IXTADOR.IxneLio.Android.Services.AppCenter
{
    public class AppCenterTrackerAndroid : AppCenterTracker
    {
        /// <summary>
        /// The source of the user id both for UserId and for the SetUserId call in Start.
        /// </summary>
        private readonly IAuthenticationContext authenticationContext;

        public AppCenterTrackerAndroid(IAuthenticationContext authenticationContext)
        {
            this.authenticationContext = authenticationContext;
        }

        /// <summary>
        /// Turns the AppDomain event into the base class's three-argument handler, passing on
        /// whether the runtime is terminating.
        /// </summary>
        private void RegisterUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            RegisterUnhandledException(sender, e.ExceptionObject, e.IsTerminating);
        }

        /// <summary>
        /// This is null while no user is signed in.
        /// </summary>
        protected override string UserId => authenticationContext.User?.Id;
        protected override string AppSecret => "<app-center-app-secret>";

        /// <summary>
        /// App Center is started before SetUserId runs. The user id is read once, as it stands when
        /// Start runs.
        /// </summary>
        protected override void Start()
        {
            Microsoft.AppCenter.AppCenter.LogLevel = Microsoft.AppCenter.LogLevel.Verbose;
            // Only the Analytics and Crashes modules are started, so TrackEvent and TrackError
            // have a started service to report to.
            Microsoft.AppCenter.AppCenter.Start(AppSecret, typeof(Microsoft.AppCenter.Analytics.Analytics), typeof(Crashes));

            // Set user for Analytics
            Microsoft.AppCenter.AppCenter.SetUserId(authenticationContext.User?.Id);

            // Start Crash Reporting
            AppDomain.CurrentDomain.UnhandledException += RegisterUnhandledException;
        }

        protected override void TrackEvent(string eKey, Dictionary<string, string> parameters)
        {
            Microsoft.AppCenter.Analytics.Analytics.TrackEvent(eKey, parameters);
        }

        protected override void TrackError(Exception e, Dictionary<string, string> parameters)
        {
            Crashes.TrackError(e, parameters);
        }
    }
}
