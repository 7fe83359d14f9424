// Stands in for MvvmCross 3 (Cirrious.CrossCore.Converters): value converters used by bindings.
using System;
using System.Globalization;

namespace Cirrious.CrossCore.Converters
{
    public interface IMvxValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    /// <summary>Values a converter returns to say "no value" (the binding then uses its fallback).</summary>
    public static class MvxBindingConstant
    {
        public static readonly object DoNothing = new object();
        public static readonly object UnsetValue = new object();
    }

    public abstract class MvxValueConverter : IMvxValueConverter
    {
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => MvxBindingConstant.UnsetValue;

        /// <summary>
        /// A converter that does not override this returns UnsetValue in this stub, while
        /// MvvmCross's MvxValueConverter throws NotImplementedException here.
        /// </summary>
        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => MvxBindingConstant.UnsetValue;
    }

    public abstract class MvxValueConverter<TFrom> : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is TFrom || value == null && default(TFrom) == null
                ? Convert((TFrom)value, targetType, parameter, culture)
                : MvxBindingConstant.UnsetValue;

        protected virtual object Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
            => MvxBindingConstant.UnsetValue;

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => MvxBindingConstant.UnsetValue;
    }

    public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is TFrom || value == null && default(TFrom) == null
                ? Convert((TFrom)value, targetType, parameter, culture)
                : MvxBindingConstant.UnsetValue;

        protected virtual TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException(GetType().Name + " does not convert");

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => value is TTo || value == null && default(TTo) == null
                ? ConvertBack((TTo)value, targetType, parameter, culture)
                : MvxBindingConstant.UnsetValue;

        protected virtual TFrom ConvertBack(TTo value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException(GetType().Name + " does not convert back");
    }
}
