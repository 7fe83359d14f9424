// Stands in for MvvmCross 3 (Cirrious.CrossCore): reads the strings of navigation bundles back into values
// of simple types (string, numbers, bool, enums, Guid, DateTime and their nullable forms).
using System;
using System.Globalization;

namespace Cirrious.CrossCore.Converters.StringValueConversions
{
    public static class MvxStringToTypeParser
    {
        public static bool TypeSupported(Type type)
        {
            var t = Nullable.GetUnderlyingType(type) ?? type;
            return t == typeof(string) || t.IsPrimitive || t.IsEnum || t == typeof(decimal) || t == typeof(Guid)
                   || t == typeof(DateTime) || t == typeof(DateTimeOffset) || t == typeof(TimeSpan);
        }

        public static bool TryParse(Type type, string text, out object value)
        {
            value = null;
            var underlying = Nullable.GetUnderlyingType(type);
            if (underlying != null)
            {
                if (string.IsNullOrEmpty(text))
                    return true;
                type = underlying;
            }

            if (type == typeof(string) || type == typeof(object))
            {
                value = text;
                return true;
            }

            if (text == null)
                return false;

            try
            {
                if (type.IsEnum)
                    value = Enum.Parse(type, text, true);
                else if (type == typeof(Guid))
                    value = Guid.Parse(text);
                else if (type == typeof(DateTime))
                    value = DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                else if (type == typeof(DateTimeOffset))
                    value = DateTimeOffset.Parse(text, CultureInfo.InvariantCulture);
                else if (type == typeof(TimeSpan))
                    value = TimeSpan.Parse(text, CultureInfo.InvariantCulture);
                else if (type == typeof(bool))
                    value = bool.Parse(text);
                else if (type.IsPrimitive || type == typeof(decimal))
                    value = Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                else
                    return false;
                return true;
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException || e is InvalidCastException)
            {
                value = null;
                return false;
            }
        }

        /// <summary>The text form that TryParse reads back (invariant culture, round-trip dates).</summary>
        public static string ToText(object value)
        {
            switch (value)
            {
                case null:
                    return null;
                case DateTime date:
                    return date.ToString("o", CultureInfo.InvariantCulture);
                case DateTimeOffset date:
                    return date.ToString("o", CultureInfo.InvariantCulture);
                case double d:
                    return d.ToString("R", CultureInfo.InvariantCulture);
                case float f:
                    return f.ToString("R", CultureInfo.InvariantCulture);
                case IFormattable formattable:
                    return formattable.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return value.ToString();
            }
        }
    }
}
