// Stands in for MvvmCross 3 binding core (Cirrious.MvvmCross.Binding.BindingContext): the data context of
// a view and the bindings that follow it.
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Binding.Bindings;

namespace Cirrious.MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContext : IMvxDataConsumer
    {
        event EventHandler DataContextChanged;
        void DelayBind(Action action);
        void RegisterBinding(object target, IMvxUpdateableBinding binding);
        void RegisterBindingsWithClearKey(object clearKey, IEnumerable<KeyValuePair<object, IMvxUpdateableBinding>> bindings);
        void ClearBindings(object clearKey);
        void ClearAllBindings();
    }

    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }

    /// <summary>
    /// Setting DataContext hands it to every registered binding and then runs the delayed bind actions
    /// (once, the first time a data context is set).
    /// </summary>
    public class MvxBindingContext : IMvxBindingContext
    {
        private readonly List<KeyValuePair<object, IMvxUpdateableBinding>> _bindings =
            new List<KeyValuePair<object, IMvxUpdateableBinding>>();
        private readonly List<Action> _delayedActions = new List<Action>();
        private object _dataContext;

        public MvxBindingContext()
        {
        }

        public MvxBindingContext(object dataContext)
        {
            _dataContext = dataContext;
        }

        public event EventHandler DataContextChanged;

        public object DataContext
        {
            get => _dataContext;
            set
            {
                if (ReferenceEquals(_dataContext, value))
                    return;
                _dataContext = value;
                foreach (var binding in _bindings.ToList())
                    binding.Value.DataContext = value;
                OnDataContextChanged();
                if (value != null)
                    RunDelayedActions();
            }
        }

        protected virtual void OnDataContextChanged() => DataContextChanged?.Invoke(this, EventArgs.Empty);

        public void DelayBind(Action action)
        {
            if (_dataContext != null)
                action();
            else
                _delayedActions.Add(action);
        }

        private void RunDelayedActions()
        {
            var actions = _delayedActions.ToList();
            _delayedActions.Clear();
            foreach (var action in actions)
                action();
        }

        public void RegisterBinding(object target, IMvxUpdateableBinding binding)
            => _bindings.Add(new KeyValuePair<object, IMvxUpdateableBinding>(target, binding));

        public void RegisterBindingsWithClearKey(object clearKey, IEnumerable<KeyValuePair<object, IMvxUpdateableBinding>> bindings)
        {
            foreach (var binding in bindings)
                _bindings.Add(new KeyValuePair<object, IMvxUpdateableBinding>(clearKey ?? binding.Key, binding.Value));
        }

        /// <summary>Disposes the bindings registered under that key (or target).</summary>
        public void ClearBindings(object clearKey)
        {
            var toClear = _bindings.Where(b => Equals(b.Key, clearKey)).ToList();
            foreach (var binding in toClear)
            {
                _bindings.Remove(binding);
                binding.Value.Dispose();
            }
        }

        public virtual void ClearAllBindings()
        {
            var all = _bindings.ToList();
            _bindings.Clear();
            _delayedActions.Clear();
            foreach (var binding in all)
                binding.Value.Dispose();
        }
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> CreateBindingSet<TOwningTarget, TSource>(
            this TOwningTarget self) where TOwningTarget : class, IMvxBindingContextOwner
            => new MvxFluentBindingDescriptionSet<TOwningTarget, TSource>(self);

        public static void DelayBind(this IMvxBindingContextOwner owner, Action action) => owner.BindingContext.DelayBind(action);

        public static void AddBinding(this IMvxBindingContextOwner owner, object target, IMvxUpdateableBinding binding,
            object clearKey = null)
            => owner.BindingContext.RegisterBindingsWithClearKey(clearKey ?? target,
                new[] { new KeyValuePair<object, IMvxUpdateableBinding>(target, binding) });

        public static void ClearBindings(this IMvxBindingContextOwner owner, object clearKey) => owner.BindingContext.ClearBindings(clearKey);

        public static void ClearAllBindings(this IMvxBindingContextOwner owner) => owner.BindingContext?.ClearAllBindings();
    }
}
