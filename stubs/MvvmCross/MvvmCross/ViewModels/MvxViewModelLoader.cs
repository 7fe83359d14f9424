// Stands in for MvvmCross 3 (Cirrious.MvvmCross.ViewModels): builds a view model for a request through IoC
// and runs its start-up calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters.StringValueConversions;
using Cirrious.CrossCore.Exceptions;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Platform;

namespace Cirrious.MvvmCross.ViewModels
{
    public interface IMvxViewModelLoader
    {
        IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState);
    }

    public class MvxViewModelLoader : IMvxViewModelLoader
    {
        public virtual IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState)
        {
            if (request?.ViewModelType == null)
                throw new MvxException("The request names no view model type");
            if (!typeof(IMvxViewModel).IsAssignableFrom(request.ViewModelType))
                throw new MvxException("{0} is not a view model", request.ViewModelType.FullName);

            IMvxViewModel viewModel;
            try
            {
                // The view model is built straight through Mvx.IocConstruct; MvvmCross instead
                // hands the request to the view model locator it finds for it.
                viewModel = (IMvxViewModel)Mvx.IocConstruct(request.ViewModelType);
            }
            catch (Exception e)
            {
                throw new MvxException(e, "Failed to construct view model {0}: {1}", request.ViewModelType.Name, e.Message);
            }

            viewModel.RequestedBy = request.RequestedBy;
            RunViewModelLifecycle(viewModel, new MvxBundle(request.ParameterValues), savedState);
            return viewModel;
        }

        protected virtual void RunViewModelLifecycle(IMvxViewModel viewModel, IMvxBundle parameters, IMvxBundle savedState)
        {
            viewModel.Init(parameters);
            CallBundleMethods(viewModel, "Init", parameters);
            if (savedState != null)
            {
                viewModel.ReloadState(savedState);
                CallBundleMethods(viewModel, "ReloadState", savedState);
            }
            viewModel.Start();
        }

        /// <summary>
        /// Calls each public method of that name (the IMvxBundle forms excluded). A single parameter of a
        /// complex type gets a new object filled from the bundle; otherwise each parameter takes the bundle
        /// value of its own name, converted from the string, or its default when the bundle has none.
        /// </summary>
        public static void CallBundleMethods(object target, string methodName, IMvxBundle bundle)
        {
            var data = bundle?.Data ?? new Dictionary<string, string>();
            var methods = target.GetType()
                .GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .Where(m => m.Name == methodName && !m.IsAbstract && !m.ContainsGenericParameters)
                .Where(m => m.GetParameters().All(p => p.ParameterType != typeof(IMvxBundle)))
                .ToList();

            foreach (var method in methods)
            {
                var parameters = method.GetParameters();
                object[] arguments;
                if (parameters.Length == 1 && !MvxStringToTypeParser.TypeSupported(parameters[0].ParameterType))
                    arguments = new[] { data.Read(parameters[0].ParameterType) };
                else
                    arguments = parameters.Select(p => ArgumentFor(p, data)).ToArray();

                try
                {
                    method.Invoke(target, arguments);
                }
                catch (TargetInvocationException e) when (e.InnerException != null)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }

        private static object ArgumentFor(ParameterInfo parameter, IDictionary<string, string> data)
        {
            if (data.TryGetValue(parameter.Name, out var text) && MvxStringToTypeParser.TryParse(parameter.ParameterType, text, out var value))
                return value;
            if (parameter.HasDefaultValue)
                return parameter.DefaultValue;
            if (data.ContainsKey(parameter.Name))
                MvxTrace.Warning("Init parameter {0}: cannot read '{1}' as {2}", parameter.Name, text, parameter.ParameterType.Name);
            return parameter.ParameterType.IsValueType ? Activator.CreateInstance(parameter.ParameterType) : null;
        }
    }
}
