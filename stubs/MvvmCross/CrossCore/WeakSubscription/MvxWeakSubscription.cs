// Stands in for MvvmCross 3 (Cirrious.CrossCore.WeakSubscription): event subscriptions that do not keep
// the subscriber alive. Disposing the returned token removes the subscription.
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Input;

namespace Cirrious.CrossCore.WeakSubscription
{
    /// <summary>
    /// Holds the subscriber's method weakly (a static handler is held as is); the source holds only this
    /// object's own handler, which forwards while the subscriber lives and unsubscribes once it is gone.
    /// </summary>
    public abstract class MvxWeakEventSubscriptionBase<TSource, TEventArgs> : IDisposable
        where TSource : class
        where TEventArgs : EventArgs
    {
        private readonly WeakReference _source;
        private readonly WeakReference _target;
        private readonly Delegate _staticHandler;
        private readonly MethodInfo _method;
        private bool _subscribed;

        protected MvxWeakEventSubscriptionBase(TSource source, Delegate handler)
        {
            if (source == null)
                throw new ArgumentNullException(nameof(source));
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            _source = new WeakReference(source);
            // A handler with no target, such as a static method, is kept by a strong reference
            // here and goes on being called, whereas MvvmCross rejects a static method for a weak
            // subscription with an ArgumentException.
            if (handler.Target == null)
                _staticHandler = handler;
            else
            {
                _target = new WeakReference(handler.Target);
                _method = handler.GetMethodInfo();
            }
        }

        protected void Subscribe()
        {
            if (_source.Target is TSource source)
            {
                AddHandler(source);
                _subscribed = true;
            }
        }

        protected abstract void AddHandler(TSource source);
        protected abstract void RemoveHandler(TSource source);

        /// <summary>Called by the source's event: forwards to the subscriber, or unsubscribes if it has gone.</summary>
        protected void OnSourceEvent(object sender, TEventArgs e)
        {
            if (_staticHandler != null)
            {
                _staticHandler.DynamicInvoke(sender, e);
                return;
            }

            var target = _target.Target;
            if (target == null)
            {
                Dispose();
                return;
            }

            // The subscriber's exception is rethrown unwrapped and keeps its original stack trace,
            // whereas MvvmCross lets the TargetInvocationException that MethodInfo.Invoke wraps it
            // in propagate.
            try
            {
                _method.Invoke(target, new[] { sender, e });
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        public void Dispose()
        {
            if (!_subscribed)
                return;
            _subscribed = false;
            if (_source.Target is TSource source)
                RemoveHandler(source);
        }
    }

    /// <summary>Subscription to an event of type EventHandler&lt;TEventArgs&gt;, added and removed by the given actions.</summary>
    public class MvxWeakEventSubscription<TSource, TEventArgs> : MvxWeakEventSubscriptionBase<TSource, TEventArgs>
        where TSource : class
        where TEventArgs : EventArgs
    {
        private readonly Action<TSource, EventHandler<TEventArgs>> _add;
        private readonly Action<TSource, EventHandler<TEventArgs>> _remove;
        private readonly EventHandler<TEventArgs> _ourHandler;

        public MvxWeakEventSubscription(TSource source, EventHandler<TEventArgs> handler,
            Action<TSource, EventHandler<TEventArgs>> add, Action<TSource, EventHandler<TEventArgs>> remove)
            : base(source, handler)
        {
            _add = add;
            _remove = remove;
            _ourHandler = OnSourceEvent;
            Subscribe();
        }

        protected override void AddHandler(TSource source) => _add(source, _ourHandler);

        protected override void RemoveHandler(TSource source) => _remove(source, _ourHandler);
    }

    public class MvxNotifyPropertyChangedEventSubscription
        : MvxWeakEventSubscriptionBase<INotifyPropertyChanged, PropertyChangedEventArgs>
    {
        private readonly string _propertyName;
        private readonly PropertyChangedEventHandler _ourHandler;

        /// <param name="propertyName">Only changes of this property (or of all properties) pass; null passes all.</param>
        public MvxNotifyPropertyChangedEventSubscription(INotifyPropertyChanged source,
            EventHandler<PropertyChangedEventArgs> handler, string propertyName = null)
            : base(source, handler)
        {
            _propertyName = propertyName;
            _ourHandler = OnPropertyChanged;
            Subscribe();
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_propertyName != null && !string.IsNullOrEmpty(e.PropertyName) && e.PropertyName != _propertyName)
                return;
            OnSourceEvent(sender, e);
        }

        protected override void AddHandler(INotifyPropertyChanged source) => source.PropertyChanged += _ourHandler;

        protected override void RemoveHandler(INotifyPropertyChanged source) => source.PropertyChanged -= _ourHandler;
    }

    public class MvxNotifyCollectionChangedEventSubscription
        : MvxWeakEventSubscriptionBase<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>
    {
        private readonly NotifyCollectionChangedEventHandler _ourHandler;

        public MvxNotifyCollectionChangedEventSubscription(INotifyCollectionChanged source,
            EventHandler<NotifyCollectionChangedEventArgs> handler)
            : base(source, handler)
        {
            _ourHandler = OnSourceEvent;
            Subscribe();
        }

        protected override void AddHandler(INotifyCollectionChanged source) => source.CollectionChanged += _ourHandler;

        protected override void RemoveHandler(INotifyCollectionChanged source) => source.CollectionChanged -= _ourHandler;
    }

    public class MvxCanExecuteChangedEventSubscription : MvxWeakEventSubscriptionBase<ICommand, EventArgs>
    {
        private readonly EventHandler _ourHandler;

        public MvxCanExecuteChangedEventSubscription(ICommand source, EventHandler<EventArgs> handler)
            : base(source, handler)
        {
            _ourHandler = OnSourceEvent;
            Subscribe();
        }

        protected override void AddHandler(ICommand source) => source.CanExecuteChanged += _ourHandler;

        protected override void RemoveHandler(ICommand source) => source.CanExecuteChanged -= _ourHandler;
    }

    public static class MvxWeakSubscriptionExtensionMethods
    {
        public static MvxNotifyPropertyChangedEventSubscription WeakSubscribe(this INotifyPropertyChanged source,
            EventHandler<PropertyChangedEventArgs> eventHandler)
            => new MvxNotifyPropertyChangedEventSubscription(source, eventHandler);

        public static MvxNotifyPropertyChangedEventSubscription WeakSubscribe(this INotifyPropertyChanged source,
            string propertyName, EventHandler<PropertyChangedEventArgs> eventHandler)
            => new MvxNotifyPropertyChangedEventSubscription(source, eventHandler, propertyName);

        public static MvxNotifyPropertyChangedEventSubscription WeakSubscribe<T>(this INotifyPropertyChanged source,
            Expression<Func<T>> property, EventHandler<PropertyChangedEventArgs> eventHandler)
            => new MvxNotifyPropertyChangedEventSubscription(source, eventHandler, MvxPropertyNameHelper.GetPropertyName(property));

        public static MvxNotifyCollectionChangedEventSubscription WeakSubscribe(this INotifyCollectionChanged source,
            EventHandler<NotifyCollectionChangedEventArgs> eventHandler)
            => new MvxNotifyCollectionChangedEventSubscription(source, eventHandler);

        public static MvxCanExecuteChangedEventSubscription WeakSubscribe(this ICommand source, EventHandler<EventArgs> eventHandler)
            => new MvxCanExecuteChangedEventSubscription(source, eventHandler);
    }

    public static class MvxPropertyNameHelper
    {
        /// <summary>The name of the property read by an expression such as <c>() =&gt; x.Name</c>.</summary>
        public static string GetPropertyName<T>(Expression<Func<T>> property)
        {
            var body = property.Body;
            if (body is UnaryExpression unary && unary.NodeType == ExpressionType.Convert)
                body = unary.Operand;
            if (body is MemberExpression member)
                return member.Member.Name;
            throw new ArgumentException("Expression must read a property: " + property, nameof(property));
        }
    }
}
