// Stands in for MvvmCross 3 (Cirrious.MvvmCross.Platform): turns objects into string dictionaries for
// navigation bundles, and back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cirrious.CrossCore.Converters.StringValueConversions;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.ViewModels;

namespace Cirrious.MvvmCross.Platform
{
    public static class MvxSimplePropertyDictionaryExtensionMethods
    {
        /// <summary>
        /// The public readable properties of simple type, as text (a null value is kept as a null entry, other
        /// types are skipped).
        /// A bundle or a dictionary gives its entries.
        /// </summary>
        public static IDictionary<string, string> ToSimplePropertyDictionary(this object input)
        {
            var result = new Dictionary<string, string>();
            switch (input)
            {
                case null:
                    return result;
                case IMvxBundle bundle:
                    foreach (var pair in bundle.Data)
                        result[pair.Key] = pair.Value;
                    return result;
                case IDictionary<string, string> strings:
                    foreach (var pair in strings)
                        result[pair.Key] = pair.Value;
                    return result;
                case IDictionary dictionary:
                    foreach (DictionaryEntry entry in dictionary)
                        if (entry.Value != null)
                            result[entry.Key.ToString()] = MvxStringToTypeParser.ToText(entry.Value);
                    return result;
            }

            var properties = input.GetType()
                .GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0);
            foreach (var property in properties)
            {
                if (!MvxStringToTypeParser.TypeSupported(property.PropertyType))
                    continue;
                var value = property.GetValue(input);
                result[property.Name] = value == null ? null : MvxStringToTypeParser.ToText(value);
            }
            return result;
        }

        /// <summary>A new object of the type whose writable simple properties take the entries of the same name.</summary>
        public static object Read(this IDictionary<string, string> data, Type type)
        {
            var result = Activator.CreateInstance(type);
            if (data == null)
                return result;
            var properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => p.CanWrite && p.GetIndexParameters().Length == 0);
            foreach (var property in properties)
            {
                if (!data.TryGetValue(property.Name, out var text))
                    continue;
                if (MvxStringToTypeParser.TryParse(property.PropertyType, text, out var value))
                    property.SetValue(result, value);
                else
                    MvxTrace.Warning("Cannot read '{0}' as {1} for {2}.{3}", text, property.PropertyType.Name, type.Name, property.Name);
            }
            return result;
        }

        public static T Read<T>(this IDictionary<string, string> data) where T : new() => (T)data.Read(typeof(T));
    }
}
