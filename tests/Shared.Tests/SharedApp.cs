using System.Collections.Generic;
using Cirrious.CrossCore;
using Cirrious.CrossCore.IoC;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Storage;
using Xunit;

// The tests share the static container, so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Shared.Tests
{
    /// <summary>
    /// Keeps the values the way the device preferences would.
    /// </summary>
    public class MemoryKeyValueStore : IKeyValueStore
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public void Set(string key, string value) { values[key] = value; }

        public string Get(string key) { return values.TryGetValue(key, out var value) ? value : null; }

        public void Clear() { values.Clear(); }
    }

    /// <summary>
    /// Starts the shared app on a fresh container, with the storage the platform registers.
    /// </summary>
    public static class SharedApp
    {
        public static IDataStorage Start()
        {
            MvxSimpleIoCContainer.Initialize();
            var dataStorage = new DataStorage(new MemoryKeyValueStore());
            Mvx.RegisterSingleton<IStorageService>(new UserSettingsStore(dataStorage));
            new App(new SystemSettings(Platforms.Android)).Initialize();
            return dataStorage;
        }
    }
}
