// Stands in for MvvmCross 3 (Cirrious.MvvmCross.ViewModels): string key/value bundles carrying navigation
// parameters and saved state.
using System;
using System.Collections.Generic;
using Cirrious.MvvmCross.Platform;

namespace Cirrious.MvvmCross.ViewModels
{
    public interface IMvxBundle
    {
        IDictionary<string, string> Data { get; }
        void Write(object toStore);
        T Read<T>() where T : new();
        object Read(Type type);
    }

    public class MvxBundle : IMvxBundle
    {
        public MvxBundle() : this(new Dictionary<string, string>())
        {
        }

        public MvxBundle(IDictionary<string, string> data)
        {
            Data = data ?? new Dictionary<string, string>();
        }

        public IDictionary<string, string> Data { get; private set; }

        /// <summary>Adds the simple public properties of the object (or the entries of a dictionary or bundle).</summary>
        public void Write(object toStore)
        {
            foreach (var pair in toStore.ToSimplePropertyDictionary())
                Data[pair.Key] = pair.Value;
        }

        public T Read<T>() where T : new() => (T)Read(typeof(T));

        /// <summary>A new object of the type with its writable properties filled from the entries of the same name.</summary>
        public object Read(Type type) => Data.Read(type);
    }
}
