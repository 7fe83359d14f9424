// Stands in for MvvmCross 3 binding core (Cirrious.MvvmCross.Binding and .Attributes, .ExtensionMethods):
// binding modes, binding trace, attributes and enumerable helpers used by adapters.
using System;
using System.Collections;
using Cirrious.CrossCore.Platform;

namespace Cirrious.MvvmCross.Binding
{
    public enum MvxBindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneTime,
        OneWayToSource
    }

    public static class MvxBindingTrace
    {
        public static void Trace(string message, params object[] args) => Trace(MvxTraceLevel.Diagnostic, message, args);

        public static void Warning(string message, params object[] args) => Trace(MvxTraceLevel.Warning, message, args);

        public static void Error(string message, params object[] args) => Trace(MvxTraceLevel.Error, message, args);

        public static void Trace(MvxTraceLevel level, string message, params object[] args)
            => MvxTrace.TaggedTrace(level, "Binding", message, args);
    }
}

namespace Cirrious.MvvmCross.Binding.Attributes
{
    /// <summary>Marks a bindable property whose value is cleared when the bindings are cleared.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class MvxSetToNullAfterBindingAttribute : Attribute
    {
    }
}

namespace Cirrious.MvvmCross.Binding.ExtensionMethods
{
    public static class MvxEnumerableExtensions
    {
        public static int Count(this IEnumerable items)
        {
            if (items == null)
                return 0;
            if (items is ICollection collection)
                return collection.Count;
            var count = 0;
            var enumerator = items.GetEnumerator();
            while (enumerator.MoveNext())
                count++;
            return count;
        }

        public static object ElementAt(this IEnumerable items, int position)
        {
            if (items == null)
                return null;
            if (items is IList list)
                return list[position];
            var enumerator = items.GetEnumerator();
            for (var i = 0; i <= position; i++)
                if (!enumerator.MoveNext())
                    return null;
            return enumerator.Current;
        }

        /// <summary>The index of the first item equal to the given one, or -1.</summary>
        public static int GetPosition(this IEnumerable items, object item)
        {
            if (items == null)
                return -1;
            if (items is IList list)
                return list.IndexOf(item);
            var index = 0;
            foreach (var candidate in items)
            {
                if (Equals(candidate, item))
                    return index;
                index++;
            }
            return -1;
        }
    }
}
