/*
 * Wraps another view dispatcher so that screens which need an internet connection are replaced by
 * an alert while the network is down. ShowViewModel reads InternetConnectionRequiredAttribute from
 * the requested view model type. Only when that attribute is present does it ask the status
 * provider whether the network is available. Requests that pass go to the inner dispatcher
 * unchanged, and main-thread actions and presentation hints are always forwarded without any
 * check.
 */
using IXTADOR.IxneLio.Shared.Navigation;

namespace IXTADOR.IxneLio.Shared.Navigation
{
    using System;
    using System.Collections.Generic;

    using Cirrious.CrossCore.Core;
    using Cirrious.MvvmCross.ViewModels;
    using Cirrious.MvvmCross.Views;

    using IXTADOR.IxneLio.Shared.Extensions;
    using IXTADOR.IxneLio.Shared.Services.Network;
    using IXTADOR.IxneLio.Shared.ViewModels;

    public class NetworkConnectionStatusAwareViewDispatcher : IMvxViewDispatcher, IMvxMainThreadDispatcher
    {
        private readonly IMvxViewDispatcher innerDispatcher;
        private readonly INetworkConnectionStatusProvider networkConnectionStatusProvider;

        public NetworkConnectionStatusAwareViewDispatcher(IMvxViewDispatcher innerDispatcher, INetworkConnectionStatusProvider networkConnectionStatusProvider)
        {
            this.innerDispatcher = innerDispatcher;
            this.networkConnectionStatusProvider = networkConnectionStatusProvider;
        }

        public bool RequestMainThreadAction(Action action)
        {
            return innerDispatcher.RequestMainThreadAction(action);
        }

        public bool ShowViewModel(MvxViewModelRequest request)
        {
            var showAlertForConnection = request.ViewModelType.GetCustomAttribute<InternetConnectionRequiredAttribute>();

            // Short-circuit order means types without the attribute never trigger a network check.
            if (showAlertForConnection != null && !networkConnectionStatusProvider.IsNetworkAvailable())
            {
                // The alert's message text comes from the attribute's resource key, formatted with
                // no arguments, and "showCancel" is passed as the string "false" because bundle
                // values are strings.
                innerDispatcher.ShowViewModel(
                  new MvxViewModelRequest(
                    typeof(AlertViewModel),
                    new MvxBundle(new Dictionary<string, string>
                    {
                      { "message", new Literal(showAlertForConnection.MessageResourceKey, new object[0]).ToString() },
                      { "showCancel", "false" }
                    }),
                    null,
                    null
                  )
                );

                // Reports true even though the original request was swapped for the alert, and the
                // inner dispatcher's result for the alert is discarded.
                return true;
            }

            return innerDispatcher.ShowViewModel(request);
        }

        public bool ChangePresentation(MvxPresentationHint hint)
        {
            return innerDispatcher.ChangePresentation(hint);
        }
    }
}
