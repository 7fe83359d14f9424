// Stands in for MvvmCross 3 for Android (Cirrious.MvvmCross.Droid.Platform): the Android setup (platform
// services, presenter and view dispatcher, bindings with the app's factories, converters and view
// abbreviations), the saved-state converter and the one-time setup run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.Views;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.CrossCore.Exceptions;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Binding.Binders;
using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;
using Cirrious.MvvmCross.Binding.Droid;
using Cirrious.MvvmCross.Binding.Droid.Binders;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.Platform;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace Cirrious.MvvmCross.Droid.Platform
{
    public abstract class MvxAndroidSetup : MvxSetup, IMvxAndroidGlobals
    {
        private readonly Context _applicationContext;

        protected MvxAndroidSetup(Context applicationContext)
        {
            _applicationContext = applicationContext;
        }

        public Context ApplicationContext => _applicationContext;

        public virtual string ExecutableNamespace => GetType().Namespace;

        public virtual Assembly ExecutableAssembly => GetType().Assembly;

        /// <summary>Singletons of an earlier setup in this process (its main-thread dispatcher, ...) are disposed first.</summary>
        protected override void InitializeIoC()
        {
            MvxSingleton.ClearAllSingletons();
            base.InitializeIoC();
        }

        /// <summary>Globals, lifetime monitor (top activity), saved-state converter and layout reading.</summary>
        protected override void InitializePlatformServices()
        {
            Mvx.RegisterSingleton<IMvxAndroidGlobals>(this);
            var monitor = CreateLifetimeMonitor();
            Mvx.RegisterSingleton<IMvxAndroidActivityLifetimeListener>(monitor);
            Mvx.RegisterSingleton<IMvxAndroidCurrentTopActivity>(monitor);
            Mvx.RegisterSingleton<IMvxSavedStateConverter>(CreateSavedStateConverter());
            InitializeLayoutInflation();
            Cirrious.MvvmCross.Plugins.Droid.MvxAndroidPluginAdaptions.Register(
                Cirrious.CrossCore.Plugins.MvxPluginManager.Current, FilesFolder);
        }

        /// <summary>Where the File plugin keeps the app's files: "files" under the device's data folder (under the temp folder when there is none).</summary>
        protected virtual string FilesFolder => System.IO.Path.Combine(Context.DataDir ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "IxneLio"), "files");

        protected virtual MvxAndroidLifetimeMonitor CreateLifetimeMonitor() => new MvxAndroidLifetimeMonitor();

        protected virtual IMvxSavedStateConverter CreateSavedStateConverter() => new MvxSavedStateConverter();

        /// <summary>Plain LayoutInflater.Inflate calls read the app's layout files too (bound while a BindingInflate runs).</summary>
        protected virtual void InitializeLayoutInflation()
        {
            LayoutInflater.Factory = (context, layoutId, root)
                => MvxLayoutReader.Inflate(context, layoutId, root, false, MvxAndroidBindingContextHelpers.Current());
        }

        protected virtual IMvxAndroidViewPresenter CreateViewPresenter() => new MvxAndroidViewPresenter();

        protected virtual IMvxAndroidViewsContainer CreateViewsContainer()
            => new MvxAndroidViewsContainer(new[] { ExecutableAssembly }.Distinct());

        protected virtual IMvxViewDispatcher CreateViewDispatcher(IMvxAndroidViewPresenter presenter)
            => new MvxAndroidViewDispatcher(presenter);

        /// <summary>The views container, the presenter (CreateViewPresenter) and the view dispatcher that hands it requests.</summary>
        protected override void InitializeViewsContainer()
        {
            Mvx.RegisterSingleton(CreateViewsContainer());
            var presenter = CreateViewPresenter();
            Mvx.RegisterSingleton(presenter);
            Mvx.RegisterSingleton<IMvxViewPresenter>(presenter);
            Mvx.RegisterSingleton(CreateViewDispatcher(presenter));
        }

        /// <summary>Without a main-thread singleton, the view dispatcher serves as the main-thread dispatcher.</summary>
        protected override void InitializeViewDispatcher()
        {
            if (MvxSingleton<IMvxMainThreadDispatcher>.Instance == null)
                Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(Mvx.Resolve<IMvxViewDispatcher>());
        }

        /// <summary>The bindings are registered here (the base call of an override).</summary>
        protected override void InitializeLastChance()
        {
            InitializeBindingBuilder();
            base.InitializeLastChance();
        }

        protected virtual void InitializeBindingBuilder() => CreateBindingBuilder().DoRegistration();

        protected virtual MvxAndroidBindingBuilder CreateBindingBuilder()
            => new MvxAndroidBindingBuilder(FillTargetFactories, FillValueConverters, ViewNamespaceAbbreviations);

        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
        }

        /// <summary>The converters of ValueConverterAssemblies, then those of ValueConverterHolders.</summary>
        protected virtual void FillValueConverters(IMvxValueConverterRegistry registry)
        {
            foreach (var assembly in ValueConverterAssemblies)
                foreach (var type in ConverterTypes(assembly))
                {
                    try
                    {
                        registry.Fill(new[] { type });
                    }
                    catch (Exception e)
                    {
                        MvxTrace.Warning("Value converter {0} not registered: {1}", type.Name, e.Message);
                    }
                }
            registry.Fill(ValueConverterHolders);
        }

        private static IEnumerable<Type> ConverterTypes(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            return types.Where(t => typeof(Cirrious.CrossCore.Converters.IMvxValueConverter).IsAssignableFrom(t)
                                    && !t.IsAbstract && !t.IsInterface && !t.ContainsGenericParameters);
        }

        /// <summary>The setup's assembly and the app's (their converters are registered by class name).</summary>
        protected virtual List<Assembly> ValueConverterAssemblies
            => new[] { ExecutableAssembly, App?.GetType().Assembly }.Where(a => a != null).Distinct().ToList();

        protected virtual List<Type> ValueConverterHolders => new List<Type>();

        /// <summary>Prefixes a layout may put before a view's name; "Mvx" is the bindable views' namespace.</summary>
        protected virtual IDictionary<string, string> ViewNamespaceAbbreviations
            => new Dictionary<string, string> { ["Mvx"] = "Cirrious.MvvmCross.Binding.Droid.Views" };
    }

    public interface IMvxSavedStateConverter
    {
        IMvxBundle Read(Bundle bundle);
        void Write(Bundle bundle, IMvxBundle savedState);
    }

    /// <summary>Keeps the view model's saved values as one JSON text under "MvxSaveState".</summary>
    public class MvxSavedStateConverter : IMvxSavedStateConverter
    {
        private const string Key = "MvxSaveState";

        public IMvxBundle Read(Bundle bundle)
        {
            var text = bundle != null && bundle.ContainsKey(Key) ? bundle.GetString(Key) : null;
            if (string.IsNullOrEmpty(text))
                return null;
            return new MvxBundle(System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(text));
        }

        public void Write(Bundle bundle, IMvxBundle savedState)
        {
            if (bundle == null || savedState?.Data == null || savedState.Data.Count == 0)
                return;
            bundle.PutString(Key, System.Text.Json.JsonSerializer.Serialize(new Dictionary<string, string>(savedState.Data)));
        }
    }

    /// <summary>Builds the app's setup (its MvxAndroidSetup subclass, preferably named "Setup") and runs it once.</summary>
    public static class MvxAndroidSetupSingleton
    {
        private static readonly object Lock = new object();

        public static MvxAndroidSetup Setup { get; private set; }

        public static bool IsInitialized { get; private set; }

        /// <summary>afterPrimary runs between the primary steps (IoC, platform services) and the rest.</summary>
        public static MvxAndroidSetup EnsureInitialized(Context applicationContext, Assembly appAssembly, Action afterPrimary = null)
        {
            lock (Lock)
            {
                if (IsInitialized)
                    return Setup;
                Setup ??= CreateSetup(applicationContext, appAssembly);
                Setup.InitializePrimary();
                afterPrimary?.Invoke();
                // The rest runs off the UI thread, as on a device: the app's last-chance step waits
                // on server calls whose continuations must not need the UI thread.
                System.Threading.Tasks.Task.Run(() => Setup.InitializeSecondary()).GetAwaiter().GetResult();
                IsInitialized = true;
                return Setup;
            }
        }

        private static MvxAndroidSetup CreateSetup(Context applicationContext, Assembly appAssembly)
        {
            var candidates = appAssembly.GetTypes()
                .Where(t => typeof(MvxAndroidSetup).IsAssignableFrom(t) && !t.IsAbstract
                            && t.GetConstructor(new[] { typeof(Context) }) != null)
                .OrderBy(t => t.Name == "Setup" ? 0 : 1)
                .ToList();
            if (candidates.Count == 0)
                throw new MvxException("No MvxAndroidSetup subclass with a (Context) constructor in {0}", appAssembly.GetName().Name);
            try
            {
                return (MvxAndroidSetup)Activator.CreateInstance(candidates[0], applicationContext);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
