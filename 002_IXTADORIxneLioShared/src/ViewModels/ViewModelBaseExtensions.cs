/*
 * Opens an AlertViewModel from any base view model, passing the message, the cancel flag and the
 * caller's Id as string parameters. A separate check tells whether a request carries an Id that
 * belongs to a given view model.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public static class ViewModelBaseExtensions
    {
        /// <summary>
        /// The "viewModelId" entry is what IsAlertRequest and HasCreatedAlertRequest look for. The
        /// Literal becomes text through its ToString.
        /// </summary>
        public static bool ShowAlert(this BaseViewModel viewModel, Literal message)
        {
            return viewModel.ShowViewModel<AlertViewModel>(new MvxBundle(
                new Dictionary<string, string>
                {
                    {"message", message.ToString()},
                    {"showCancel", "false"},
                    {"viewModelId", viewModel.Id}
                }));
        }

        /// <summary>
        /// Like ShowAlert, but the callback receives the alert's bool result when it closes;
        /// showCancel adds the cancel button.
        /// </summary>
        public static bool ShowAlertDialog(this BaseViewModel viewModel, Literal message,
            Expression<System.Action<bool>> callback, bool showCancel = false)
        {
            // showCancel.ToString() yields "True" or "False".
            return viewModel.ShowDialog<AlertViewModel, bool>(callback, new MvxBundle(
                new Dictionary<string, string>
                {
                    {"message", message.ToString()},
                    {"showCancel", showCancel.ToString()},
                    {"viewModelId", viewModel.Id}
                }));
        }

        /// <summary>
        /// Same as the Literal overload, but passes the message text unchanged.
        /// </summary>
        public static bool ShowAlert(this BaseViewModel viewModel, string message)
        {
            return viewModel.ShowViewModel<AlertViewModel>(new MvxBundle(
                new Dictionary<string, string>
                {
                    {"message", message},
                    {"showCancel", "false"},
                    {"viewModelId", viewModel.Id}
                }));
        }

        public static bool HasCreatedAlertRequest(this BaseViewModel viewModel, MvxViewModelRequest request)
        {
            string vmId;
            // Expects ParameterValues to be non-null. Returns true only when the id is present and
            // ContainsViewModelId accepts it, so a request with no viewModelId returns false
            // without calling that method.
            return request.ParameterValues.TryGetValue("viewModelId", out vmId) &&
                   viewModel.ContainsViewModelId(vmId);
        }
    }
}
