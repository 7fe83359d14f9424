/*
 * Wraps an MvvmCross view dispatcher so that showing a view model also records a page view.
 * ShowViewModel reads the GoogleAnalyticsAttribute on the requested view-model type and passes its
 * title to the analytics service, then forwards the request. Main-thread actions and presentation
 * changes go straight to the wrapped dispatcher.
 */
using System;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Services.Analytics;

namespace IXTADOR.IxneLio.Shared.Navigation
{
    public class GoogleAnalyticsDispatcher : IMvxViewDispatcher
    {
        private readonly IMvxViewDispatcher _innerDispatcher;
        private readonly IAnalyticsService _analyticsService;

        public GoogleAnalyticsDispatcher(IMvxViewDispatcher innerDispatcher, IAnalyticsService analyticsService)
        {
            _innerDispatcher = innerDispatcher;
            _analyticsService = analyticsService;
        }

        public bool RequestMainThreadAction(Action action)
        {
            return _innerDispatcher.RequestMainThreadAction(action);
        }

        public bool ShowViewModel(MvxViewModelRequest request)
        {
            // Tracking runs before the inner dispatcher does, so the view is counted even when
            // showing it returns false. Types without the attribute are not tracked.
            var attribute = request.ViewModelType.GetCustomAttribute<GoogleAnalyticsAttribute>();
            if (attribute != null)
            {
                _analyticsService.TrackView(attribute.Title);
            }

            // The result comes from the wrapped dispatcher, unchanged.
            return _innerDispatcher.ShowViewModel(request);
        }

        public bool ChangePresentation(MvxPresentationHint hint)
        {
            return _innerDispatcher.ChangePresentation(hint);
        }
    }
}
