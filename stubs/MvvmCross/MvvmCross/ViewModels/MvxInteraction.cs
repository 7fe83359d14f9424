// Stands in for MvvmCross 3 (Cirrious.MvvmCross.ViewModels): requests a view model raises towards its view.
using System;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.WeakSubscription;

namespace Cirrious.MvvmCross.ViewModels
{
    public interface IMvxInteraction
    {
        event EventHandler<EventArgs> Requested;
    }

    public interface IMvxInteraction<T>
    {
        event EventHandler<MvxValueEventArgs<T>> Requested;
    }

    public class MvxInteraction : IMvxInteraction
    {
        public event EventHandler<EventArgs> Requested;

        public void Raise() => Requested?.Invoke(this, EventArgs.Empty);
    }

    public class MvxInteraction<T> : IMvxInteraction<T>
    {
        public event EventHandler<MvxValueEventArgs<T>> Requested;

        public void Raise(T request) => Requested?.Invoke(this, new MvxValueEventArgs<T>(request));
    }

    public static class MvxInteractionWeakSubscriptionExtensionMethods
    {
        public static MvxWeakEventSubscription<IMvxInteraction, EventArgs> WeakSubscribe(this IMvxInteraction interaction,
            EventHandler<EventArgs> action)
            => new MvxWeakEventSubscription<IMvxInteraction, EventArgs>(interaction, action,
                (source, handler) => source.Requested += handler,
                (source, handler) => source.Requested -= handler);

        public static MvxWeakEventSubscription<IMvxInteraction<T>, MvxValueEventArgs<T>> WeakSubscribe<T>(
            this IMvxInteraction<T> interaction, EventHandler<MvxValueEventArgs<T>> action)
            => new MvxWeakEventSubscription<IMvxInteraction<T>, MvxValueEventArgs<T>>(interaction, action,
                (source, handler) => source.Requested += handler,
                (source, handler) => source.Requested -= handler);
    }
}
