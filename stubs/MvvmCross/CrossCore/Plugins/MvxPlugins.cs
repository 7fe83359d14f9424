// Stands in for MvvmCross 3 (Cirrious.CrossCore.Plugins): plugin loading. A plugin's core PluginLoader does
// its portable work itself; the platform part (file store, picture chooser, web browser, ...) is registered
// with the manager by the platform setup through RegisterPlatformAdaption.
using System;
using System.Collections.Generic;
using System.Reflection;
using Cirrious.CrossCore.Platform;

namespace Cirrious.CrossCore.Plugins
{
    public interface IMvxPluginLoader
    {
        void EnsureLoaded();
    }

    public interface IMvxPluginManager
    {
        bool IsPluginLoaded<T>() where T : IMvxPluginLoader;
        void EnsurePluginLoaded<T>() where T : IMvxPluginLoader;
        void EnsurePlatformAdaptionLoaded<T>() where T : IMvxPluginLoader;
        void RegisterPlatformAdaption<T>(Action load) where T : IMvxPluginLoader;
    }

    public class MvxPluginManager : IMvxPluginManager
    {
        private readonly object _lock = new object();
        private readonly HashSet<Type> _loaded = new HashSet<Type>();
        private readonly HashSet<Type> _adaptionsLoaded = new HashSet<Type>();
        private readonly Dictionary<Type, Action> _adaptions = new Dictionary<Type, Action>();

        /// <summary>The manager in IoC, or a new one registered there.</summary>
        public static IMvxPluginManager Current
        {
            get
            {
                if (Mvx.TryResolve<IMvxPluginManager>(out var manager))
                    return manager;
                manager = new MvxPluginManager();
                Mvx.RegisterSingleton(manager);
                return manager;
            }
        }

        public bool IsPluginLoaded<T>() where T : IMvxPluginLoader
        {
            lock (_lock)
            {
                return _loaded.Contains(typeof(T));
            }
        }

        public void EnsurePluginLoaded<T>() where T : IMvxPluginLoader
        {
            lock (_lock)
            {
                if (!_loaded.Add(typeof(T)))
                    return;
            }
            CreateLoader(typeof(T)).EnsureLoaded();
        }

        public void RegisterPlatformAdaption<T>(Action load) where T : IMvxPluginLoader
        {
            lock (_lock)
            {
                _adaptions[typeof(T)] = load;
            }
        }

        public void EnsurePlatformAdaptionLoaded<T>() where T : IMvxPluginLoader
        {
            Action load;
            lock (_lock)
            {
                if (_adaptionsLoaded.Contains(typeof(T)))
                    return;
                if (!_adaptions.TryGetValue(typeof(T), out load))
                {
                    MvxTrace.Warning("No platform part registered for plugin {0}", typeof(T).FullName);
                    return;
                }
                _adaptionsLoaded.Add(typeof(T));
            }
            load();
        }

        /// <summary>Uses the loader's static Instance if it has one, else a new instance.</summary>
        private static IMvxPluginLoader CreateLoader(Type loaderType)
        {
            var property = loaderType.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static);
            if (property != null && property.GetValue(null) is IMvxPluginLoader fromProperty)
                return fromProperty;
            var field = loaderType.GetField("Instance", BindingFlags.Public | BindingFlags.Static);
            if (field != null && field.GetValue(null) is IMvxPluginLoader fromField)
                return fromField;
            return (IMvxPluginLoader)Activator.CreateInstance(loaderType);
        }
    }

    /// <summary>Setup runs these (found in the app's assemblies) so that each plugin gets loaded.</summary>
    public class MvxPluginBootstrapAction<TPlugin> : IMvxBootstrapAction where TPlugin : IMvxPluginLoader
    {
        public virtual void Run()
        {
            MvxPluginManager.Current.EnsurePluginLoaded<TPlugin>();
        }
    }
}
