// Stands in for MvvmCross 3 (Cirrious.MvvmCross.Platform): the platform-neutral setup sequence. A platform
// setup derives from it and overrides the steps it needs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cirrious.CrossCore;
using Cirrious.CrossCore.IoC;
using Cirrious.CrossCore.Platform;
using Cirrious.CrossCore.Plugins;
using Cirrious.MvvmCross.ViewModels;

namespace Cirrious.MvvmCross.Platform
{
    public abstract class MvxSetup
    {
        protected IMvxPluginManager PluginManager { get; private set; }

        protected IMvxApplication App { get; private set; }

        /// <summary>Runs every step: InitializePrimary, then InitializeSecondary.</summary>
        public virtual void Initialize()
        {
            InitializePrimary();
            InitializeSecondary();
        }

        /// <summary>IoC container, first chance, platform services.</summary>
        public virtual void InitializePrimary()
        {
            InitializeIoC();
            InitializeFirstChance();
            InitializePlatformServices();
        }

        /// <summary>
        /// Plugins, bootstrap actions, app (created, plugins, Initialize), view model loader, views
        /// container, view dispatcher, view lookup, last chance.
        /// </summary>
        public virtual void InitializeSecondary()
        {
            PluginManager = InitializePluginFramework();
            InitializeBootstrapSteps();
            App = InitializeApp(PluginManager);
            InitializeViewModelFramework();
            InitializeViewsContainer();
            InitializeViewDispatcher();
            InitializeViewLookup();
            InitializeLastChance();
        }

        protected virtual IMvxIocOptions CreateIocOptions() => new MvxIocOptions();

        /// <summary>A new container (replacing one from an earlier setup run).</summary>
        protected virtual void InitializeIoC()
        {
            MvxSimpleIoCContainer.Initialize(CreateIocOptions());
        }

        protected virtual void InitializeFirstChance()
        {
        }

        /// <summary>The platform registers its own services here.</summary>
        protected virtual void InitializePlatformServices()
        {
        }

        protected virtual IMvxPluginManager CreatePluginManager() => new MvxPluginManager();

        /// <summary>Keeps a manager already registered (for example by InitializePlatformServices), else creates one.</summary>
        protected virtual IMvxPluginManager InitializePluginFramework()
        {
            if (Mvx.TryResolve<IMvxPluginManager>(out var existing))
                return existing;
            var manager = CreatePluginManager();
            Mvx.RegisterSingleton(manager);
            return manager;
        }

        /// <summary>The assemblies whose IMvxBootstrapAction classes are run; the setup's own by default.</summary>
        protected virtual Assembly[] GetBootstrapOwningAssemblies() => new[] { GetType().Assembly };

        protected virtual void InitializeBootstrapSteps()
        {
            var actions = GetBootstrapOwningAssemblies()
                .SelectMany(a => a.GetTypes())
                .Where(t => typeof(IMvxBootstrapAction).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface
                            && !t.ContainsGenericParameters && t.GetConstructor(Type.EmptyTypes) != null)
                .OrderBy(t => t.FullName, StringComparer.Ordinal);
            foreach (var type in actions)
                ((IMvxBootstrapAction)Activator.CreateInstance(type)).Run();
        }

        protected abstract IMvxApplication CreateApp();

        /// <summary>Creates the app, lets it load its plugins and initialize, and registers it.</summary>
        protected virtual IMvxApplication InitializeApp(IMvxPluginManager pluginManager)
        {
            var app = CreateApp();
            Mvx.RegisterSingleton(app);
            app.LoadPlugins(pluginManager);
            app.Initialize();
            return app;
        }

        protected virtual IMvxViewModelLoader CreateViewModelLoader() => new MvxViewModelLoader();

        protected virtual void InitializeViewModelFramework()
        {
            Mvx.RegisterSingleton(CreateViewModelLoader());
        }

        /// <summary>The platform creates its presenter and views container here.</summary>
        protected virtual void InitializeViewsContainer()
        {
        }

        /// <summary>The platform registers its view dispatcher here.</summary>
        protected virtual void InitializeViewDispatcher()
        {
        }

        /// <summary>The platform maps view models to views here.</summary>
        protected virtual void InitializeViewLookup()
        {
        }

        protected virtual void InitializeLastChance()
        {
        }
    }
}
