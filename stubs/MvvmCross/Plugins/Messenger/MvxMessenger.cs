// Stands in for the MvvmCross 3 Messenger plugin (Cirrious.MvvmCross.Plugins.Messenger): publish/subscribe
// of messages by type.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Plugins;

namespace Cirrious.MvvmCross.Plugins.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            Sender = sender ?? throw new ArgumentNullException(nameof(sender));
        }

        public object Sender { get; private set; }
    }

    /// <summary>Weak: the subscription lives while its token (which holds the action) is referenced.</summary>
    public enum MvxReference
    {
        Weak,
        Strong
    }

    public sealed class MvxSubscriptionToken : IDisposable
    {
        private readonly Action _disposeMe;
        private readonly object[] _dependentObjects;

        public MvxSubscriptionToken(Guid id, Action disposeMe, params object[] dependentObjects)
        {
            Id = id;
            _disposeMe = disposeMe;
            _dependentObjects = dependentObjects;
        }

        public Guid Id { get; private set; }

        public void Dispose() => _disposeMe();
    }

    /// <summary>
    /// MvvmCross's IMvxMessenger also has members to count subscriptions, list tags and request
    /// purges, which this stub leaves out.
    /// </summary>
    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak,
            string tag = null) where TMessage : MvxMessage;

        MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction,
            MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;

        MvxSubscriptionToken SubscribeOnThreadPoolThread<TMessage>(Action<TMessage> deliveryAction,
            MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;

        void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionToken) where TMessage : MvxMessage;

        bool HasSubscriptionsFor<TMessage>() where TMessage : MvxMessage;

        bool HasSubscriptionsForTag<TMessage>(string tag) where TMessage : MvxMessage;

        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;

        void Publish(MvxMessage message);
    }

    public class MvxMessengerHub : MvxMainThreadDispatchingObject, IMvxMessenger
    {
        private enum Delivery { Inline, MainThread, ThreadPool }

        private sealed class Subscription
        {
            private readonly Delegate _strong;
            private readonly WeakReference _weak;

            public Subscription(Guid id, Delegate action, Action<Delegate, MvxMessage> invoke, MvxReference reference,
                Delivery delivery, string tag)
            {
                Id = id;
                Invoke = invoke;
                Delivery = delivery;
                Tag = tag;
                if (reference == MvxReference.Strong)
                    _strong = action;
                else
                    _weak = new WeakReference(action);
            }

            public Guid Id { get; }
            public Action<Delegate, MvxMessage> Invoke { get; }
            public Delivery Delivery { get; }
            public string Tag { get; }
            public Delegate Action => _strong ?? (Delegate)_weak.Target;
        }

        private readonly object _lock = new object();
        private readonly Dictionary<Type, Dictionary<Guid, Subscription>> _subscriptions =
            new Dictionary<Type, Dictionary<Guid, Subscription>>();

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction,
            MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
            => Add(deliveryAction, reference, Delivery.Inline, tag);

        public MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction,
            MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
            => Add(deliveryAction, reference, Delivery.MainThread, tag);

        public MvxSubscriptionToken SubscribeOnThreadPoolThread<TMessage>(Action<TMessage> deliveryAction,
            MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
            => Add(deliveryAction, reference, Delivery.ThreadPool, tag);

        public void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionToken) where TMessage : MvxMessage
            => Remove(typeof(TMessage), subscriptionToken.Id);

        public bool HasSubscriptionsFor<TMessage>() where TMessage : MvxMessage
            => Live(typeof(TMessage)).Any();

        public bool HasSubscriptionsForTag<TMessage>(string tag) where TMessage : MvxMessage
            => Live(typeof(TMessage)).Any(s => s.Tag == tag);

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage => Publish(message, typeof(TMessage));

        public void Publish(MvxMessage message) => Publish(message, message.GetType());

        /// <summary>
        /// Unlike MvvmCross, subscribing here, and removing through Unsubscribe or the token,
        /// publishes no subscriber-change message.
        /// </summary>
        private MvxSubscriptionToken Add<TMessage>(Action<TMessage> action, MvxReference reference, Delivery delivery, string tag)
            where TMessage : MvxMessage
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));
            var id = Guid.NewGuid();
            lock (_lock)
            {
                if (!_subscriptions.TryGetValue(typeof(TMessage), out var byId))
                    _subscriptions[typeof(TMessage)] = byId = new Dictionary<Guid, Subscription>();
                byId[id] = new Subscription(id, action, (d, m) => ((Action<TMessage>)d)((TMessage)m), reference,
                    delivery, tag);
            }
            return new MvxSubscriptionToken(id, () => Remove(typeof(TMessage), id), action);
        }

        private void Remove(Type messageType, Guid id)
        {
            lock (_lock)
            {
                if (_subscriptions.TryGetValue(messageType, out var byId))
                    byId.Remove(id);
            }
        }

        /// <summary>The subscriptions whose action is still alive; dead weak ones are dropped.</summary>
        private List<Subscription> Live(Type messageType)
        {
            lock (_lock)
            {
                if (!_subscriptions.TryGetValue(messageType, out var byId))
                    return new List<Subscription>();
                foreach (var dead in byId.Values.Where(s => s.Action == null).Select(s => s.Id).ToList())
                    byId.Remove(dead);
                return byId.Values.ToList();
            }
        }

        private void Publish(MvxMessage message, Type messageType)
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));
            foreach (var subscription in Live(messageType))
            {
                var action = subscription.Action;
                if (action == null)
                    continue;
                var invoke = subscription.Invoke;
                Action deliver = () => invoke(action, message);
                switch (subscription.Delivery)
                {
                    case Delivery.MainThread:
                        InvokeOnMainThread(deliver);
                        break;
                    case Delivery.ThreadPool:
                        Task.Run(deliver);
                        break;
                    default:
                        deliver();
                        break;
                }
            }
        }
    }

    /// <summary>Loading the plugin registers the messenger hub as IMvxMessenger.</summary>
    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        /// <summary>
        /// MvvmCross's loader registers its hub on the first load even when a messenger is already
        /// registered; this stub keeps an existing registration.
        /// </summary>
        public void EnsureLoaded()
        {
            if (!Mvx.CanResolve<IMvxMessenger>())
                Mvx.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
        }
    }
}
