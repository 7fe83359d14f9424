// Stands in for MvvmCross 3 (Cirrious.MvvmCross.ViewModels): commands over delegates.
using System;
using System.Windows.Input;
using Cirrious.CrossCore.Converters.StringValueConversions;
using Cirrious.CrossCore.Core;

namespace Cirrious.MvvmCross.ViewModels
{
    public interface IMvxCommand : ICommand
    {
        void RaiseCanExecuteChanged();
        void Execute();
        bool CanExecute();
    }

    public abstract class MvxCommandBase : MvxMainThreadDispatchingObject
    {
        public event EventHandler CanExecuteChanged;

        /// <summary>Raised on the main thread.</summary>
        public void RaiseCanExecuteChanged() => InvokeOnMainThread(() => CanExecuteChanged?.Invoke(this, EventArgs.Empty));
    }

    public class MvxCommand : MvxCommandBase, IMvxCommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public bool CanExecute() => _canExecute == null || _canExecute();

        public bool CanExecute(object parameter) => CanExecute();

        public void Execute()
        {
            if (CanExecute())
                _execute();
        }

        public void Execute(object parameter) => Execute();
    }

    public class MvxCommand<T> : MvxCommandBase, IMvxCommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public bool CanExecute() => CanExecute(null);

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute(ToParameter(parameter));

        public void Execute() => Execute(null);

        public void Execute(object parameter)
        {
            var typed = ToParameter(parameter);
            if (_canExecute == null || _canExecute(typed))
                _execute(typed);
        }

        /// <summary>A T as is, text read as T, else the default of T.</summary>
        private static T ToParameter(object parameter)
        {
            // Anything that is not a T, not readable text and not convertible becomes default(T)
            // here, whereas MvvmCross casts the parameter and so throws on a mismatched type.
            if (parameter is T typed)
                return typed;
            if (parameter is string text && MvxStringToTypeParser.TryParse(typeof(T), text, out var value))
                return (T)value;
            if (parameter != null && parameter is IConvertible && typeof(IConvertible).IsAssignableFrom(typeof(T)))
                return (T)Convert.ChangeType(parameter, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
            return default(T);
        }
    }
}
