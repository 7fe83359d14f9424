// Stands in for MvvmCross 3 (Cirrious.CrossCore.Mvx): static access to the IoC container and to tracing.
using System;
using Cirrious.CrossCore.IoC;
using Cirrious.CrossCore.Platform;

namespace Cirrious.CrossCore
{
    public static class Mvx
    {
        private static readonly object Lock = new object();

        /// <summary>The container made by setup, or a default one if nothing made it yet.</summary>
        private static IMvxIoCProvider Container
        {
            get
            {
                var container = MvxSimpleIoCContainer.Instance;
                if (container != null)
                    return container;
                lock (Lock)
                {
                    // In this stub, calling Mvx before setup creates a default container;
                    // MvvmCross's Mvx reads the MvxSingleton instance as it is and does not make
                    // one, so such early calls fail there.
                    return MvxSimpleIoCContainer.Instance ?? MvxSimpleIoCContainer.Initialize();
                }
            }
        }

        public static bool CanResolve<TService>() where TService : class => Container.CanResolve<TService>();

        public static bool CanResolve(Type type) => Container.CanResolve(type);

        public static TService Resolve<TService>() where TService : class => Container.Resolve<TService>();

        public static object Resolve(Type type) => Container.Resolve(type);

        public static bool TryResolve<TService>(out TService service) where TService : class
            => Container.TryResolve(out service);

        public static TService GetSingleton<TService>() where TService : class => Container.GetSingleton<TService>();

        public static void RegisterSingleton<TInterface>(TInterface service) where TInterface : class
            => Container.RegisterSingleton(service);

        public static void RegisterSingleton<TInterface>(Func<TInterface> serviceConstructor) where TInterface : class
            => Container.RegisterSingleton(serviceConstructor);

        public static void RegisterSingleton(Type tInterface, object service) => Container.RegisterSingleton(tInterface, service);

        public static void RegisterSingleton(Type tInterface, Func<object> serviceConstructor)
            => Container.RegisterSingleton(tInterface, serviceConstructor);

        public static void LazyConstructAndRegisterSingleton<TInterface, TType>()
            where TInterface : class
            where TType : class, TInterface
            => Container.RegisterSingleton<TInterface>(() => Container.IoCConstruct<TType>());

        public static void LazyConstructAndRegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class
            => Container.RegisterSingleton(constructor);

        public static void ConstructAndRegisterSingleton<TInterface, TType>()
            where TInterface : class
            where TType : class, TInterface
            => Container.RegisterSingleton<TInterface>(Container.IoCConstruct<TType>());

        public static void RegisterType<TInterface, TType>()
            where TInterface : class
            where TType : class, TInterface
            => Container.RegisterType<TInterface, TType>();

        public static void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class
            => Container.RegisterType(constructor);

        public static void RegisterType(Type tInterface, Type tType) => Container.RegisterType(tInterface, tType);

        public static T IocConstruct<T>() where T : class => Container.IoCConstruct<T>();

        public static object IocConstruct(Type type) => Container.IoCConstruct(type);

        public static void Trace(string message, params object[] args) => MvxTrace.Trace(MvxTraceLevel.Diagnostic, message, args);

        public static void Warning(string message, params object[] args) => MvxTrace.Trace(MvxTraceLevel.Warning, message, args);

        public static void Error(string message, params object[] args) => MvxTrace.Trace(MvxTraceLevel.Error, message, args);
    }
}
