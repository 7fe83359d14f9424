// Stands in for MvvmCross 3 binding core (Cirrious.MvvmCross.Binding.Bindings): one binding between a view
// model path and a view target, with converter, fallback value and mode.
using System;
using System.Globalization;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.Binding.Bindings.Source;
using Cirrious.MvvmCross.Binding.Bindings.Target;
using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;

namespace Cirrious.MvvmCross.Binding.Bindings
{
    public class MvxBindingDescription
    {
        public string TargetName { get; set; }
        public string SourcePath { get; set; }
        public IMvxValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public object FallbackValue { get; set; }
        public MvxBindingMode Mode { get; set; }

        public override string ToString() => TargetName + " " + SourcePath;
    }

    public interface IMvxBinding : IDisposable
    {
    }

    public interface IMvxUpdateableBinding : IMvxBinding
    {
        object DataContext { get; set; }
    }

    /// <summary>
    /// Source to target (OneWay, TwoWay, OneTime): the source value, converted, or the fallback when the
    /// path cannot be read. Target to source (TwoWay, OneWayToSource): the view's changes, converted back.
    /// </summary>
    public class MvxFullBinding : IMvxUpdateableBinding
    {
        private readonly MvxBindingDescription _description;
        private readonly IMvxTargetBinding _targetBinding;
        private readonly MvxBindingMode _mode;
        private MvxSourceBinding _sourceBinding;
        private object _dataContext;
        private bool _updatingSource;

        public MvxFullBinding(object dataContext, object target, MvxBindingDescription description)
        {
            _description = description;
            var registry = Mvx.TryResolve<IMvxTargetBindingFactoryRegistry>(out var registered)
                ? registered
                : new MvxTargetBindingFactoryRegistry();
            // Unlike MvvmCross, which logs a warning and falls back to a null target binding that
            // ignores values, this stub throws when no target binding can be made for the name.
            if (!registry.TryCreateBinding(target, description.TargetName, out _targetBinding))
                throw new MvxException("No binding target {0} on {1}", description.TargetName, target?.GetType().Name);

            _mode = description.Mode == MvxBindingMode.Default ? _targetBinding.DefaultMode : description.Mode;
            if (_mode == MvxBindingMode.TwoWay || _mode == MvxBindingMode.OneWayToSource)
            {
                _targetBinding.SubscribeToEvents();
                _targetBinding.ValueChanged += OnTargetValueChanged;
            }
            DataContext = dataContext;
        }

        public MvxBindingDescription Description => _description;

        public object DataContext
        {
            get => _dataContext;
            set
            {
                _dataContext = value;
                _sourceBinding?.Dispose();
                _sourceBinding = new MvxSourceBinding(value, _description.SourcePath);
                if (_mode == MvxBindingMode.OneWay || _mode == MvxBindingMode.TwoWay)
                    _sourceBinding.Changed += OnSourceChanged;
                if (_mode != MvxBindingMode.OneWayToSource)
                    UpdateTargetFromSource();
            }
        }

        private void OnSourceChanged(object sender, EventArgs e)
        {
            if (!_updatingSource)
                UpdateTargetFromSource();
        }

        private void UpdateTargetFromSource()
        {
            var value = _sourceBinding.GetValue(out var found);
            if (!found && _dataContext == null && _description.FallbackValue == null)
            {
                // No data context yet: leave the view as it is.
                return;
            }

            if (found && _description.Converter != null)
                value = _description.Converter.Convert(value, _targetBinding.TargetType, _description.ConverterParameter,
                    CultureInfo.CurrentUICulture);

            if (value == MvxBindingConstant.DoNothing)
                return;
            if (!found || value == MvxBindingConstant.UnsetValue)
                value = _description.FallbackValue;

            try
            {
                _targetBinding.SetValue(value);
            }
            catch (Exception e)
            {
                MvxBindingTrace.Error("Setting {0} failed: {1}", _description, e);
            }
        }

        private void OnTargetValueChanged(object sender, MvxTargetChangedEventArgs e)
        {
            var value = e.Value;
            if (_description.Converter != null)
                value = _description.Converter.ConvertBack(value, typeof(object), _description.ConverterParameter,
                    CultureInfo.CurrentUICulture);
            if (value == MvxBindingConstant.DoNothing || value == MvxBindingConstant.UnsetValue)
                return;

            _updatingSource = true;
            try
            {
                _sourceBinding?.SetValue(value);
            }
            catch (Exception ex)
            {
                MvxBindingTrace.Error("Updating source of {0} failed: {1}", _description, ex);
            }
            finally
            {
                _updatingSource = false;
            }
        }

        public void Dispose()
        {
            _targetBinding.ValueChanged -= OnTargetValueChanged;
            _targetBinding.Dispose();
            _sourceBinding?.Dispose();
            _sourceBinding = null;
        }
    }
}
