// Stands in for MvvmCross 3 binding core (Cirrious.MvvmCross.Binding.Bindings.Target): the view side of a
// binding. Platform bindings derive from MvxConvertingTargetBinding.
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Input;
using Cirrious.CrossCore.Converters.StringValueConversions;
using Cirrious.CrossCore.Platform;

namespace Cirrious.MvvmCross.Binding.Bindings.Target
{
    public class MvxTargetChangedEventArgs : EventArgs
    {
        public MvxTargetChangedEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }

    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetType { get; }
        MvxBindingMode DefaultMode { get; }
        void SetValue(object value);
        void SubscribeToEvents();
        event EventHandler<MvxTargetChangedEventArgs> ValueChanged;
    }

    public abstract class MvxBindingBase : IDisposable
    {
        ~MvxBindingBase()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
        }
    }

    /// <summary>Holds the target weakly, so a binding does not keep its view alive.</summary>
    public abstract class MvxTargetBinding : MvxBindingBase, IMvxTargetBinding
    {
        private readonly WeakReference _target;

        protected MvxTargetBinding(object target)
        {
            _target = new WeakReference(target);
        }

        protected object Target => _target.Target;

        public abstract Type TargetType { get; }

        public virtual MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public abstract void SetValue(object value);

        public virtual void SubscribeToEvents()
        {
        }

        public event EventHandler<MvxTargetChangedEventArgs> ValueChanged;

        protected virtual void FireValueChanged(object newValue) => ValueChanged?.Invoke(this, new MvxTargetChangedEventArgs(newValue));
    }

    /// <summary>
    /// Converts the value towards TargetType and calls SetValueImpl; changes the view reports while the
    /// binding itself is setting the value are not sent back.
    /// </summary>
    public abstract class MvxConvertingTargetBinding : MvxTargetBinding
    {
        private bool _isUpdatingTarget;

        protected MvxConvertingTargetBinding(object target) : base(target)
        {
        }

        public override void SetValue(object value)
        {
            var target = Target;
            if (target == null)
                return;
            _isUpdatingTarget = true;
            try
            {
                SetValueImpl(target, MvxValueConversion.MakeSafeValue(TargetType, value));
            }
            finally
            {
                _isUpdatingTarget = false;
            }
        }

        protected abstract void SetValueImpl(object target, object value);

        protected override void FireValueChanged(object newValue)
        {
            if (_isUpdatingTarget)
                return;
            base.FireValueChanged(newValue);
        }
    }

    /// <summary>
    /// Binds a public property of the target. Two-way when the target has an event named
    /// "&lt;Property&gt;Changed" (EventHandler or EventHandler&lt;T&gt;).
    /// </summary>
    public class MvxPropertyInfoTargetBinding : MvxConvertingTargetBinding
    {
        private readonly PropertyInfo _property;
        private EventInfo _changedEvent;
        private Delegate _changedHandler;

        public MvxPropertyInfoTargetBinding(object target, PropertyInfo targetPropertyInfo) : base(target)
        {
            _property = targetPropertyInfo;
            _changedEvent = target.GetType().GetEvent(targetPropertyInfo.Name + "Changed");
        }

        public override Type TargetType => _property.PropertyType;

        public override MvxBindingMode DefaultMode => _changedEvent != null && _property.CanRead
            ? MvxBindingMode.TwoWay
            : MvxBindingMode.OneWay;

        protected override void SetValueImpl(object target, object value)
        {
            if (_property.CanWrite)
                _property.SetValue(target, value);
        }

        public override void SubscribeToEvents()
        {
            var target = Target;
            if (target == null || _changedEvent == null || _changedHandler != null)
                return;
            var method = typeof(MvxPropertyInfoTargetBinding).GetMethod(nameof(OnTargetChanged),
                BindingFlags.Instance | BindingFlags.NonPublic);
            _changedHandler = Delegate.CreateDelegate(_changedEvent.EventHandlerType, this, method, false);
            if (_changedHandler == null)
            {
                MvxBindingTrace.Warning("Cannot listen to {0}.{1}", target.GetType().Name, _changedEvent.Name);
                _changedEvent = null;
                return;
            }
            _changedEvent.AddEventHandler(target, _changedHandler);
        }

        private void OnTargetChanged(object sender, EventArgs e)
        {
            var target = Target;
            if (target != null)
                FireValueChanged(_property.GetValue(target));
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _changedHandler != null && Target is object target)
                _changedEvent.RemoveEventHandler(target, _changedHandler);
            _changedHandler = null;
            base.Dispose(isDisposing);
        }
    }

    /// <summary>
    /// Binds an event of the target to an ICommand: raising the event executes the command when it can
    /// execute. A writable bool "Enabled" property on the target follows CanExecute.
    /// </summary>
    public class MvxEventHandlerEventInfoTargetBinding : MvxTargetBinding
    {
        private readonly EventInfo _event;
        private readonly PropertyInfo _enabled;
        private Delegate _handler;
        private ICommand _command;

        public MvxEventHandlerEventInfoTargetBinding(object target, EventInfo targetEventInfo) : base(target)
        {
            _event = targetEventInfo;
            var enabled = target.GetType().GetProperty("Enabled");
            if (enabled != null && enabled.CanWrite && enabled.PropertyType == typeof(bool))
                _enabled = enabled;

            var method = typeof(MvxEventHandlerEventInfoTargetBinding).GetMethod(nameof(OnEvent),
                BindingFlags.Instance | BindingFlags.NonPublic);
            _handler = Delegate.CreateDelegate(_event.EventHandlerType, this, method, false);
            if (_handler == null)
                MvxBindingTrace.Warning("Cannot bind event {0}.{1}: unsupported handler type", target.GetType().Name, _event.Name);
            else
                _event.AddEventHandler(target, _handler);
        }

        public override Type TargetType => typeof(ICommand);

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public override void SetValue(object value)
        {
            if (_command != null)
                _command.CanExecuteChanged -= OnCanExecuteChanged;
            _command = value as ICommand;
            if (_command != null)
                _command.CanExecuteChanged += OnCanExecuteChanged;
            RefreshEnabled();
        }

        private void OnEvent(object sender, EventArgs e)
        {
            var command = _command;
            if (command != null && command.CanExecute(null))
                command.Execute(null);
        }

        private void OnCanExecuteChanged(object sender, EventArgs e) => RefreshEnabled();

        private void RefreshEnabled()
        {
            var target = Target;
            if (_enabled == null || target == null)
                return;
            _enabled.SetValue(target, _command == null || _command.CanExecute(null));
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                if (_command != null)
                    _command.CanExecuteChanged -= OnCanExecuteChanged;
                _command = null;
                if (_handler != null && Target is object target)
                    _event.RemoveEventHandler(target, _handler);
                _handler = null;
            }
            base.Dispose(isDisposing);
        }
    }

    public static class MvxValueConversion
    {
        /// <summary>
        /// The value made fit for the type where it can be: null becomes the type's default, text is parsed,
        /// numbers and enums are converted, anything becomes text for a string; otherwise the value is kept.
        /// </summary>
        public static object MakeSafeValue(Type type, object value)
        {
            if (type == null || type == typeof(object))
                return value;
            if (value == null)
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            if (type == typeof(string))
                return Convert.ToString(value, CultureInfo.CurrentCulture);

            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (value is string text && MvxStringToTypeParser.TryParse(underlying, text, out var parsed))
                return parsed;
            try
            {
                if (underlying.IsEnum && value is IConvertible)
                    return Enum.ToObject(underlying, value);
                if ((underlying.IsPrimitive || underlying == typeof(decimal)) && value is IConvertible)
                    return Convert.ChangeType(value, underlying, CultureInfo.CurrentCulture);
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException || e is ArgumentException)
            {
                MvxTrace.Warning("Cannot convert {0} to {1}", value, type.Name);
            }
            return value;
        }
    }
}
