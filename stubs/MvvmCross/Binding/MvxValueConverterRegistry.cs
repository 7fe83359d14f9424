// Stands in for MvvmCross 3 binding core (Cirrious.MvvmCross.Binding.Binders): value converters by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cirrious.CrossCore.Converters;

namespace Cirrious.MvvmCross.Binding.Binders
{
    public interface IMvxValueConverterLookup
    {
        IMvxValueConverter Find(string converterName);
    }

    public interface IMvxValueConverterRegistry
    {
        void AddOrOverwrite(string name, IMvxValueConverter converter);
    }

    public class MvxValueConverterRegistry : IMvxValueConverterLookup, IMvxValueConverterRegistry
    {
        private readonly Dictionary<string, IMvxValueConverter> _converters = new Dictionary<string, IMvxValueConverter>();

        public IMvxValueConverter Find(string converterName)
        {
            if (string.IsNullOrEmpty(converterName))
                return null;
            _converters.TryGetValue(converterName, out var converter);
            return converter;
        }

        public void AddOrOverwrite(string name, IMvxValueConverter converter) => _converters[name] = converter;
    }

    public static class MvxValueConverterRegistryFiller
    {
        /// <summary>
        /// A converter type is registered under its name without the "ValueConverter"/"Converter" ending;
        /// any other type is a holder: it is created once and each public field or property holding a
        /// converter is registered under the member's name.
        /// </summary>
        public static void Fill(this IMvxValueConverterRegistry registry, IEnumerable<Type> types)
        {
            foreach (var type in types)
            {
                if (typeof(IMvxValueConverter).IsAssignableFrom(type))
                {
                    if (!type.IsAbstract && !type.ContainsGenericParameters && type.GetConstructor(Type.EmptyTypes) != null)
                        registry.AddOrOverwrite(NameFor(type), (IMvxValueConverter)Activator.CreateInstance(type));
                    continue;
                }
                FillFromHolder(registry, type);
            }
        }

        /// <summary>Registers every concrete converter type of the assembly.</summary>
        public static void Fill(this IMvxValueConverterRegistry registry, Assembly assembly)
            => registry.Fill(assembly.GetTypes().Where(t => typeof(IMvxValueConverter).IsAssignableFrom(t)));

        private static void FillFromHolder(IMvxValueConverterRegistry registry, Type holderType)
        {
            object holder = null;
            if (!(holderType.IsAbstract && holderType.IsSealed) && holderType.GetConstructor(Type.EmptyTypes) != null)
                holder = Activator.CreateInstance(holderType);

            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
            foreach (var field in holderType.GetFields(flags).Where(f => typeof(IMvxValueConverter).IsAssignableFrom(f.FieldType)))
                if ((field.IsStatic ? field.GetValue(null) : holder == null ? null : field.GetValue(holder)) is IMvxValueConverter converter)
                    registry.AddOrOverwrite(field.Name, converter);

            foreach (var property in holderType.GetProperties(flags).Where(p => p.CanRead && typeof(IMvxValueConverter).IsAssignableFrom(p.PropertyType)))
            {
                var isStatic = property.GetGetMethod().IsStatic;
                if ((isStatic ? property.GetValue(null) : holder == null ? null : property.GetValue(holder)) is IMvxValueConverter converter)
                    registry.AddOrOverwrite(property.Name, converter);
            }
        }

        private static string NameFor(Type type)
        {
            var name = type.Name;
            foreach (var suffix in new[] { "ValueConverter", "Converter" })
                if (name.EndsWith(suffix, StringComparison.Ordinal) && name.Length > suffix.Length)
                    return name.Substring(0, name.Length - suffix.Length);
            return name;
        }
    }
}
