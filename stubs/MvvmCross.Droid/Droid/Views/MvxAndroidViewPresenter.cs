// Stands in for MvvmCross 3 for Android (Cirrious.MvvmCross.Droid.Views): the default presenter (a view model
// is shown by starting its activity), the view dispatcher and the view model -> activity lookup.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.CrossCore.Exceptions;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace Cirrious.MvvmCross.Droid.Views
{
    public interface IMvxAndroidViewPresenter : IMvxViewPresenter
    {
        void Close(IMvxViewModel viewModel);
    }

    public interface IMvxAndroidViewsContainer
    {
        void Add(Type viewModelType, Type viewType);
        Type GetViewType(Type viewModelType);
    }

    /// <summary>
    /// Registered pairs first; otherwise the activity named after the view model ("FooViewModel" -> "FooView",
    /// else "Foo"), looked for in the app's assemblies.
    /// </summary>
    public class MvxAndroidViewsContainer : IMvxAndroidViewsContainer
    {
        private readonly Dictionary<Type, Type> _views = new Dictionary<Type, Type>();
        private readonly IEnumerable<Assembly> _assemblies;

        public MvxAndroidViewsContainer(IEnumerable<Assembly> viewAssemblies)
        {
            _assemblies = viewAssemblies;
        }

        public void Add(Type viewModelType, Type viewType)
        {
            lock (_views)
                _views[viewModelType] = viewType;
        }

        public Type GetViewType(Type viewModelType)
        {
            lock (_views)
                if (_views.TryGetValue(viewModelType, out var known))
                    return known;

            var name = viewModelType.Name;
            var names = new List<string>();
            if (name.EndsWith("ViewModel", StringComparison.Ordinal))
                names.Add(name.Substring(0, name.Length - "Model".Length));
            if (name.EndsWith("Model", StringComparison.Ordinal))
                names.Add(name.Substring(0, name.Length - "Model".Length));
            var found = _assemblies
                .SelectMany(SafeTypes)
                .Where(t => typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract && names.Contains(t.Name))
                .OrderBy(t => names.IndexOf(t.Name))
                .FirstOrDefault();
            if (found == null)
                throw new MvxException("No activity found for view model {0}", viewModelType.FullName);
            Add(viewModelType, found);
            return found;
        }

        private static IEnumerable<Type> SafeTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }
    }

    /// <summary>Shows a view model by starting its activity with an intent that carries the request.</summary>
    public class MvxAndroidViewPresenter : MvxViewPresenter, IMvxAndroidViewPresenter
    {
        protected Activity Activity
            => Mvx.TryResolve<IMvxAndroidCurrentTopActivity>(out var top) ? top.Activity : null;

        public override void Show(MvxViewModelRequest request)
        {
            var intent = CreateIntentForRequest(request);
            Show(intent);
        }

        protected virtual Intent CreateIntentForRequest(MvxViewModelRequest request)
        {
            var viewType = Mvx.Resolve<IMvxAndroidViewsContainer>().GetViewType(request.ViewModelType);
            var context = (Context)Activity ?? Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext;
            var intent = new Intent(context, viewType);
            // The extra holds only a key to the request, which is kept in this process's memory;
            // MvvmCross writes the serialized request itself into the intent.
            return MvxAndroidViewRequests.PutRequest(intent, request);
        }

        /// <summary>Started from the top activity, or from the application context as a new task.</summary>
        protected virtual void Show(Intent intent)
        {
            // With no top activity, this stub starts the intent from the application context as a
            // new task; MvvmCross's presenter only logs a warning and starts nothing.
            var activity = Activity;
            if (activity != null)
            {
                activity.StartActivity(intent);
                return;
            }
            intent.Flags |= ActivityFlags.NewTask;
            Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext.StartActivity(intent);
        }

        /// <summary>Finishes the top activity when it shows that view model.</summary>
        public override void Close(IMvxViewModel viewModel)
        {
            var activity = Activity;
            if (activity is IMvxAndroidView view && ReferenceEquals(view.ViewModel, viewModel))
            {
                activity.Finish();
                return;
            }
            MvxTrace.Warning("Close ignored: the top activity does not show {0}", viewModel?.GetType().Name);
        }
    }

    /// <summary>Runs actions on the top activity's UI thread and hands requests and hints to the presenter.</summary>
    public class MvxAndroidViewDispatcher : IMvxViewDispatcher
    {
        private readonly IMvxAndroidViewPresenter _presenter;

        public MvxAndroidViewDispatcher(IMvxAndroidViewPresenter presenter)
        {
            _presenter = presenter;
        }

        public bool RequestMainThreadAction(Action action)
        {
            if (Mvx.TryResolve<IMvxAndroidCurrentTopActivity>(out var top) && top.Activity != null)
                top.Activity.RunOnUiThread(action);
            else if (System.Threading.SynchronizationContext.Current == Application.SynchronizationContext)
                action();
            else
                Application.SynchronizationContext.Post(_ => action(), null);
            return true;
        }

        public bool ShowViewModel(MvxViewModelRequest request) => RequestMainThreadAction(() => _presenter.Show(request));

        public bool ChangePresentation(MvxPresentationHint hint) => RequestMainThreadAction(() => _presenter.ChangePresentation(hint));
    }
}
