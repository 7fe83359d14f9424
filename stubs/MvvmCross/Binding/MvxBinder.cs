// Stands in for MvvmCross 3 binding core (Cirrious.MvvmCross.Binding.Binders): makes bindings from binding
// text or descriptions, and registers the binding services.
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.Bindings;
using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;
using Cirrious.MvvmCross.Binding.Parse.Binding;

namespace Cirrious.MvvmCross.Binding.Binders
{
    public interface IMvxBinder
    {
        IEnumerable<IMvxUpdateableBinding> Bind(object source, object target, string bindingText);
        IEnumerable<IMvxUpdateableBinding> Bind(object source, object target, IEnumerable<MvxBindingDescription> bindingDescriptions);
        IMvxUpdateableBinding BindSingle(object source, object target, MvxBindingDescription bindingDescription);
    }

    /// <summary>A binding that fails to build is reported and skipped; the others still work.</summary>
    public class MvxFromTextBinder : IMvxBinder
    {
        public IEnumerable<IMvxUpdateableBinding> Bind(object source, object target, string bindingText)
        {
            var parser = Mvx.TryResolve<IMvxBindingDescriptionParser>(out var registered) ? registered : new MvxBindingDescriptionParser();
            return Bind(source, target, parser.Parse(bindingText));
        }

        public IEnumerable<IMvxUpdateableBinding> Bind(object source, object target, IEnumerable<MvxBindingDescription> bindingDescriptions)
            => bindingDescriptions.Select(d => BindSingle(source, target, d)).Where(b => b != null).ToList();

        public IMvxUpdateableBinding BindSingle(object source, object target, MvxBindingDescription bindingDescription)
        {
            try
            {
                return new MvxFullBinding(source, target, bindingDescription);
            }
            catch (Exception e)
            {
                MvxBindingTrace.Error("Binding {0} on {1} failed: {2}", bindingDescription, target?.GetType().Name, e.Message);
                return null;
            }
        }
    }

    /// <summary>
    /// Registers the binding services in IoC: target binding registry, value converters, parser and binder.
    /// A platform builder overrides the Fill methods to add its own factories and converters.
    /// </summary>
    public class MvxBindingBuilder
    {
        public virtual void DoRegistration()
        {
            var targetRegistry = CreateTargetBindingRegistry();
            Mvx.RegisterSingleton(targetRegistry);
            FillTargetFactories(targetRegistry);

            var converters = new MvxValueConverterRegistry();
            Mvx.RegisterSingleton<IMvxValueConverterLookup>(converters);
            Mvx.RegisterSingleton<IMvxValueConverterRegistry>(converters);
            FillValueConverters(converters);

            Mvx.RegisterSingleton<IMvxBindingDescriptionParser>(new MvxBindingDescriptionParser());
            Mvx.RegisterSingleton<IMvxBinder>(new MvxFromTextBinder());
        }

        protected virtual IMvxTargetBindingFactoryRegistry CreateTargetBindingRegistry() => new MvxTargetBindingFactoryRegistry();

        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
        }

        protected virtual void FillValueConverters(IMvxValueConverterRegistry registry)
        {
        }
    }
}
