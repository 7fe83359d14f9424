// Stands in for MvvmCross 3 for Android (Cirrious.MvvmCross.Binding.Droid): registers the binding services
// with the setup's custom target bindings, value converters and view namespace abbreviations.
using System;
using System.Collections.Generic;
using Cirrious.MvvmCross.Binding.Binders;
using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;
using Cirrious.MvvmCross.Binding.Droid.Binders;

namespace Cirrious.MvvmCross.Binding.Droid
{
    public class MvxAndroidBindingBuilder : MvxBindingBuilder
    {
        private readonly Action<IMvxTargetBindingFactoryRegistry> _fillTargetFactories;
        private readonly Action<IMvxValueConverterRegistry> _fillValueConverters;
        private readonly IDictionary<string, string> _viewNamespaceAbbreviations;

        public MvxAndroidBindingBuilder(Action<IMvxTargetBindingFactoryRegistry> fillTargetFactories,
            Action<IMvxValueConverterRegistry> fillValueConverters, IDictionary<string, string> viewNamespaceAbbreviations)
        {
            _fillTargetFactories = fillTargetFactories;
            _fillValueConverters = fillValueConverters;
            _viewNamespaceAbbreviations = viewNamespaceAbbreviations;
        }

        public override void DoRegistration()
        {
            base.DoRegistration();
            if (_viewNamespaceAbbreviations != null)
                foreach (var pair in _viewNamespaceAbbreviations)
                    MvxLayoutReader.ViewNamespaceAbbreviations[pair.Key] = pair.Value;
        }

        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            base.FillTargetFactories(registry);
            // Adds only the five bindings of MvxAndroidTargetBindings; the library's Android
            // builder registers more, such as SelectedItem on spinners.
            Target.MvxAndroidTargetBindings.Register(registry);
            _fillTargetFactories?.Invoke(registry);
        }

        protected override void FillValueConverters(IMvxValueConverterRegistry registry)
        {
            base.FillValueConverters(registry);
            _fillValueConverters?.Invoke(registry);
        }
    }
}
