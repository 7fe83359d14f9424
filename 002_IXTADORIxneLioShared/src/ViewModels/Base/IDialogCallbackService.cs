/*
 * Registers a dialog callback given as an expression tree and returns an object for it.
 * InvokeCallback later runs a callback by its DialogCallbackDescriptor with a result.
 */
using System;
using System.Linq.Expressions;

namespace IXTADOR.IxneLio.Shared.ViewModels.Base
{
    using System;
    using System.Linq.Expressions;

    public interface IDialogCallbackService
    {
        object RegisterCallback<T>(Expression<Action<T>> callback);

        void InvokeCallback(DialogCallbackDescriptor callbackDescriptor, object result);
    }
}
