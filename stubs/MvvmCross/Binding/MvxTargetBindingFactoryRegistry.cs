// Stands in for MvvmCross 3 binding core (Cirrious.MvvmCross.Binding.Bindings.Target.Construction): finds
// the target binding for a view and a binding name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cirrious.MvvmCross.Binding.Bindings.Target;

namespace Cirrious.MvvmCross.Binding.Bindings.Target.Construction
{
    public interface IMvxTargetBindingFactory
    {
        IMvxTargetBinding CreateBinding(object target, string targetName);
    }

    public interface IMvxTargetBindingFactoryRegistry : IMvxTargetBindingFactory
    {
        void AddOrOverwrite(Type targetType, string targetName, Func<object, IMvxTargetBinding> factory);
        bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding);
    }

    /// <summary>
    /// A factory registered for the target's type (or a base type or interface, the nearest first) wins;
    /// otherwise a public property of that name gives a property binding and a public event a command
    /// binding.
    /// </summary>
    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        private readonly Dictionary<string, Dictionary<Type, Func<object, IMvxTargetBinding>>> _factories =
            new Dictionary<string, Dictionary<Type, Func<object, IMvxTargetBinding>>>(StringComparer.Ordinal);

        public void AddOrOverwrite(Type targetType, string targetName, Func<object, IMvxTargetBinding> factory)
        {
            if (!_factories.TryGetValue(targetName, out var byType))
                _factories[targetName] = byType = new Dictionary<Type, Func<object, IMvxTargetBinding>>();
            byType[targetType] = factory;
        }

        public IMvxTargetBinding CreateBinding(object target, string targetName)
            => TryCreateBinding(target, targetName, out var binding) ? binding : null;

        public bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding)
        {
            binding = null;
            if (target == null || string.IsNullOrEmpty(targetName))
                return false;

            var factory = FindFactory(target.GetType(), targetName);
            if (factory != null)
                binding = factory(target);
            else
            {
                var property = target.GetType().GetProperty(targetName, BindingFlags.Instance | BindingFlags.Public);
                if (property != null && property.GetIndexParameters().Length == 0)
                    binding = new MvxPropertyInfoTargetBinding(target, property);
                else
                {
                    var eventInfo = target.GetType().GetEvent(targetName, BindingFlags.Instance | BindingFlags.Public);
                    if (eventInfo != null)
                        binding = new MvxEventHandlerEventInfoTargetBinding(target, eventInfo);
                }
            }
            return binding != null;
        }

        private Func<object, IMvxTargetBinding> FindFactory(Type type, string targetName)
        {
            if (!_factories.TryGetValue(targetName, out var byType))
                return null;
            for (var t = type; t != null; t = t.BaseType)
                if (byType.TryGetValue(t, out var factory))
                    return factory;
            return type.GetInterfaces().Select(i => byType.TryGetValue(i, out var f) ? f : null).FirstOrDefault(f => f != null);
        }
    }

    public static class MvxTargetBindingFactoryRegistryExtensions
    {
        public static void RegisterCustomBindingFactory<TTarget>(this IMvxTargetBindingFactoryRegistry registry,
            string customName, Func<TTarget, IMvxTargetBinding> creator) where TTarget : class
            => registry.AddOrOverwrite(typeof(TTarget), customName, target => creator((TTarget)target));
    }
}
