// Stands in for MvvmCross 3 binding core (Cirrious.MvvmCross.Binding.Bindings.Source): the view model side
// of a binding; follows a path such as "Game.PlayerToMove" or "Items[2].Name" and reports changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using Cirrious.CrossCore.WeakSubscription;
using Cirrious.MvvmCross.Binding.Bindings.Target;

namespace Cirrious.MvvmCross.Binding.Bindings.Source
{
    public class MvxSourceBinding : IDisposable
    {
        private sealed class Step
        {
            public string PropertyName;
            public object Index;
        }

        private readonly object _dataContext;
        private readonly List<Step> _steps;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private object _lastParent;
        private Step _lastStep;
        private bool _disposed;

        public MvxSourceBinding(object dataContext, string path)
        {
            _dataContext = dataContext;
            _steps = Parse(path);
            Observe();
        }

        /// <summary>Raised when any object along the path reports a change that may change the value.</summary>
        public event EventHandler Changed;

        /// <summary>The value at the end of the path; found is false when a step cannot be read.</summary>
        public object GetValue(out bool found)
        {
            var current = _dataContext;
            found = current != null || _steps.Count == 0;
            foreach (var step in _steps)
            {
                if (current == null || !TryRead(current, step, out current))
                {
                    found = false;
                    return null;
                }
            }
            return current;
        }

        /// <summary>Writes the value to the last step of the path, converted to its type where needed.</summary>
        public void SetValue(object value)
        {
            if (_lastStep == null || _lastParent == null)
                return;
            if (_lastStep.PropertyName != null)
            {
                var property = _lastParent.GetType().GetProperty(_lastStep.PropertyName, BindingFlags.Instance | BindingFlags.Public);
                if (property != null && property.CanWrite)
                    property.SetValue(_lastParent, MvxValueConversion.MakeSafeValue(property.PropertyType, value));
            }
            else if (_lastParent is IList list && _lastStep.Index is int i)
                list[i] = value;
            else if (_lastParent is IDictionary dictionary)
                dictionary[_lastStep.Index] = value;
        }

        private void Observe()
        {
            foreach (var subscription in _subscriptions)
                subscription.Dispose();
            _subscriptions.Clear();
            _lastParent = null;
            _lastStep = null;

            var current = _dataContext;
            foreach (var step in _steps)
            {
                if (current == null)
                    break;
                if (step.PropertyName != null && current is INotifyPropertyChanged inpc)
                    _subscriptions.Add(inpc.WeakSubscribe(step.PropertyName, OnSourcePropertyChanged));
                if (step.Index != null && current is INotifyCollectionChanged incc)
                    _subscriptions.Add(incc.WeakSubscribe(OnSourceCollectionChanged));
                _lastParent = current;
                _lastStep = step;
                // The value at the end is read once per change, by GetValue.
                if (step == _steps[_steps.Count - 1] || !TryRead(current, step, out current))
                    break;
            }
        }

        private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e) => OnChanged();

        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => OnChanged();

        private void OnChanged()
        {
            if (_disposed)
                return;
            Observe();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        private static bool TryRead(object source, Step step, out object value)
        {
            value = null;
            if (step.PropertyName != null)
            {
                var property = source.GetType().GetProperty(step.PropertyName, BindingFlags.Instance | BindingFlags.Public);
                if (property == null || !property.CanRead || property.GetIndexParameters().Length > 0)
                    return false;
                try
                {
                    value = property.GetValue(source);
                }
                catch (TargetInvocationException)
                {
                    // A getter that throws reads as unset, as in MvvmCross; the binding stays and
                    // reads again on the next change.
                    return false;
                }
                return true;
            }

            if (step.Index is int index && source is IList list)
            {
                if (index < 0 || index >= list.Count)
                    return false;
                value = list[index];
                return true;
            }

            if (source is IDictionary dictionary)
            {
                var key = step.Index;
                if (!dictionary.Contains(key))
                    return false;
                value = dictionary[key];
                return true;
            }

            var indexer = source.GetType().GetProperty("Item", new[] { step.Index.GetType() });
            if (indexer == null)
                return false;
            value = indexer.GetValue(source, new[] { step.Index });
            return true;
        }

        /// <summary>"" or "." is the data context itself; otherwise dotted names, each with optional [index].</summary>
        private static List<Step> Parse(string path)
        {
            var steps = new List<Step>();
            path = path?.Trim() ?? string.Empty;
            if (path.Length == 0 || path == ".")
                return steps;

            var i = 0;
            while (i < path.Length)
            {
                var c = path[i];
                if (c == '.' || char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '[')
                {
                    var end = path.IndexOf(']', i);
                    if (end < 0)
                        throw new FormatException("Unclosed [ in binding path " + path);
                    var text = path.Substring(i + 1, end - i - 1).Trim();
                    object index;
                    if (text.Length >= 2 && (text[0] == '\'' || text[0] == '"'))
                        index = text.Substring(1, text.Length - 2);
                    else if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var number))
                        index = number;
                    else
                        index = text;
                    steps.Add(new Step { Index = index });
                    i = end + 1;
                }
                else
                {
                    var start = i;
                    while (i < path.Length && path[i] != '.' && path[i] != '[')
                        i++;
                    steps.Add(new Step { PropertyName = path.Substring(start, i - start).Trim() });
                }
            }
            return steps;
        }

        public void Dispose()
        {
            _disposed = true;
            foreach (var subscription in _subscriptions)
                subscription.Dispose();
            _subscriptions.Clear();
        }
    }
}
