// Stands in for MvvmCross 3 (Cirrious.CrossCore.IoC): the IoC container behind Mvx.Resolve and friends,
// written from the callers in 001 and 002.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Exceptions;

namespace Cirrious.CrossCore.IoC
{
    public interface IMvxIocOptions
    {
        bool TryToDetectSingletonCircularReferences { get; }
        bool TryToDetectDynamicCircularReferences { get; }
        bool CheckDisposeIfPropertyInjectionFails { get; }
        Type PropertyInjectorType { get; }
        object PropertyInjectorOptions { get; }
    }

    public class MvxIocOptions : IMvxIocOptions
    {
        public MvxIocOptions()
        {
            TryToDetectSingletonCircularReferences = true;
            TryToDetectDynamicCircularReferences = true;
            CheckDisposeIfPropertyInjectionFails = true;
        }

        public bool TryToDetectSingletonCircularReferences { get; set; }
        public bool TryToDetectDynamicCircularReferences { get; set; }
        public bool CheckDisposeIfPropertyInjectionFails { get; set; }
        public Type PropertyInjectorType { get; set; }
        public object PropertyInjectorOptions { get; set; }
    }

    public interface IMvxIoCProvider
    {
        bool CanResolve<T>() where T : class;
        bool CanResolve(Type type);
        T Resolve<T>() where T : class;
        object Resolve(Type type);
        bool TryResolve<T>(out T resolved) where T : class;
        bool TryResolve(Type type, out object resolved);
        T GetSingleton<T>() where T : class;
        object GetSingleton(Type type);
        void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class;
        void RegisterSingleton(Type tInterface, object theObject);
        void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class;
        void RegisterSingleton(Type tInterface, Func<object> theConstructor);
        void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom;
        void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class;
        void RegisterType(Type tFrom, Type tTo);
        void RegisterType(Type t, Func<object> constructor);
        T IoCConstruct<T>() where T : class;
        object IoCConstruct(Type type);
    }

    /// <summary>
    /// Keeps one resolver per registered type: an instance, a lazily built singleton, or a factory called on
    /// each resolve. Unregistered concrete types can be built by IoCConstruct, whose constructor parameters
    /// are resolved from the container.
    /// </summary>
    public class MvxSimpleIoCContainer : MvxSingleton<IMvxIoCProvider>, IMvxIoCProvider
    {
        private enum ResolverKind { Singleton, Dynamic }

        private sealed class Resolver
        {
            private readonly object _lock = new object();
            private Func<object> _factory;
            private object _instance;
            private bool _built;

            public Resolver(ResolverKind kind, object instance, Func<object> factory)
            {
                Kind = kind;
                _instance = instance;
                _factory = factory;
                _built = factory == null;
            }

            public ResolverKind Kind { get; }

            public object Resolve()
            {
                if (Kind == ResolverKind.Dynamic)
                    return _factory();
                if (_built)
                    return _instance;
                lock (_lock)
                {
                    if (!_built)
                    {
                        _instance = _factory();
                        _built = true;
                        _factory = null;
                    }
                    return _instance;
                }
            }
        }

        private readonly Dictionary<Type, Resolver> _resolvers = new Dictionary<Type, Resolver>();
        private readonly object _lock = new object();
        private readonly IMvxIocOptions _options;

        [ThreadStatic]
        private static Stack<Type> _underConstruction;

        public static IMvxIoCProvider Initialize(IMvxIocOptions options = null)
        {
            // In this stub a second Initialize disposes the current container and makes a new,
            // empty one, so every earlier registration is lost; MvvmCross returns the existing
            // Instance instead and keeps its registrations.
            if (Instance != null)
                ((MvxSimpleIoCContainer)Instance).Dispose();
            return new MvxSimpleIoCContainer(options);
        }

        public MvxSimpleIoCContainer(IMvxIocOptions options)
        {
            _options = options ?? new MvxIocOptions();
        }

        public IMvxIocOptions Options => _options;

        private Resolver Find(Type type)
        {
            lock (_lock)
            {
                _resolvers.TryGetValue(type, out var resolver);
                return resolver;
            }
        }

        private void Set(Type type, Resolver resolver)
        {
            lock (_lock)
            {
                _resolvers[type] = resolver;
            }
        }

        public bool CanResolve<T>() where T : class => CanResolve(typeof(T));

        public bool CanResolve(Type type) => Find(type) != null;

        public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            var resolver = Find(type);
            if (resolver == null)
                throw new MvxIoCResolveException("Failed to resolve type {0}", type.FullName);
            return resolver.Resolve();
        }

        public bool TryResolve<T>(out T resolved) where T : class
        {
            var ok = TryResolve(typeof(T), out var obj);
            resolved = obj as T;
            return ok;
        }

        public bool TryResolve(Type type, out object resolved)
        {
            var resolver = Find(type);
            if (resolver == null)
            {
                resolved = null;
                return false;
            }
            resolved = resolver.Resolve();
            return true;
        }

        public T GetSingleton<T>() where T : class => (T)GetSingleton(typeof(T));

        public object GetSingleton(Type type)
        {
            var resolver = Find(type);
            if (resolver == null)
                throw new MvxIoCResolveException("Failed to resolve singleton {0}: nothing registered", type.FullName);
            if (resolver.Kind != ResolverKind.Singleton)
                throw new MvxIoCResolveException("{0} is registered as a type, not as a singleton", type.FullName);
            return resolver.Resolve();
        }

        public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class
            => RegisterSingleton(typeof(TInterface), theObject);

        public void RegisterSingleton(Type tInterface, object theObject)
            => Set(tInterface, new Resolver(ResolverKind.Singleton, theObject, null));

        public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class
            => RegisterSingleton(typeof(TInterface), () => theConstructor());

        public void RegisterSingleton(Type tInterface, Func<object> theConstructor)
            => Set(tInterface, new Resolver(ResolverKind.Singleton, null, theConstructor));

        public void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom
            => RegisterType(typeof(TFrom), typeof(TTo));

        public void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class
            => RegisterType(typeof(TInterface), () => constructor());

        public void RegisterType(Type tFrom, Type tTo)
            => Set(tFrom, new Resolver(ResolverKind.Dynamic, null, () => IoCConstruct(tTo)));

        public void RegisterType(Type t, Func<object> constructor)
            => Set(t, new Resolver(ResolverKind.Dynamic, null, constructor));

        public T IoCConstruct<T>() where T : class => (T)IoCConstruct(typeof(T));

        /// <summary>
        /// Builds the type with the public constructor that has the most parameters the container can
        /// supply (a parameter with a default value may stay unresolved).
        /// </summary>
        public object IoCConstruct(Type type)
        {
            if (type.IsAbstract || type.IsInterface)
                throw new MvxIoCResolveException("Cannot construct {0}: it is abstract or an interface", type.FullName);

            // This stub always checks for circular construction and never reads the options' flags
            // or injector type, while in MvvmCross those options decide whether circular
            // references are checked and whether properties are injected.
            var stack = _underConstruction ?? (_underConstruction = new Stack<Type>());
            if (stack.Contains(type))
                throw new MvxIoCResolveException("Circular reference while constructing {0}: {1}", type.FullName,
                    string.Join(" <- ", stack.Select(t => t.Name)));

            var constructors = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public)
                .OrderByDescending(c => c.GetParameters().Length)
                .ToList();
            if (constructors.Count == 0)
                throw new MvxIoCResolveException("Cannot construct {0}: it has no public constructor", type.FullName);

            stack.Push(type);
            try
            {
                string missing = null;
                foreach (var constructor in constructors)
                {
                    var parameters = constructor.GetParameters();
                    var unresolved = parameters.FirstOrDefault(p => !CanResolve(p.ParameterType) && !p.HasDefaultValue);
                    if (unresolved != null)
                    {
                        missing = missing ?? unresolved.ParameterType.FullName + " " + unresolved.Name;
                        continue;
                    }

                    var arguments = new object[parameters.Length];
                    for (var i = 0; i < parameters.Length; i++)
                    {
                        var p = parameters[i];
                        arguments[i] = TryResolve(p.ParameterType, out var value) ? value : p.DefaultValue;
                    }

                    try
                    {
                        return constructor.Invoke(arguments);
                    }
                    catch (TargetInvocationException e) when (e.InnerException != null)
                    {
                        throw new MvxIoCResolveException(e.InnerException, "Constructor of {0} threw: {1}", type.FullName,
                            e.InnerException.Message);
                    }
                }

                throw new MvxIoCResolveException("Failed to construct {0}: parameter {1} cannot be resolved", type.FullName,
                    missing);
            }
            finally
            {
                stack.Pop();
            }
        }
    }

    public class MvxIoCResolveException : MvxException
    {
        public MvxIoCResolveException(string message, params object[] args) : base(message, args)
        {
        }

        public MvxIoCResolveException(Exception innerException, string message, params object[] args)
            : base(innerException, message, args)
        {
        }
    }
}
