// Stands in for MvvmCross 3 binding core (Cirrious.MvvmCross.Binding.Parse.Binding): reads binding text
// such as "Text Name; Visibility IsBusy, Converter=Visibility, ConverterParameter='x', Mode=TwoWay".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.Binding.Binders;
using Cirrious.MvvmCross.Binding.Bindings;

namespace Cirrious.MvvmCross.Binding.Parse.Binding
{
    public interface IMvxBindingDescriptionParser
    {
        IEnumerable<MvxBindingDescription> Parse(string text);
    }

    /// <summary>
    /// Each ';'-separated part is "Target SourcePath" followed by ", Key=Value" options (Converter,
    /// ConverterParameter, FallbackValue, Mode). Values may be quoted with ' or "; true, false, null and
    /// numbers are read as such. Converters are looked up by name in IMvxValueConverterLookup.
    /// </summary>
    public class MvxBindingDescriptionParser : IMvxBindingDescriptionParser
    {
        public IEnumerable<MvxBindingDescription> Parse(string text)
        {
            var result = new List<MvxBindingDescription>();
            if (string.IsNullOrWhiteSpace(text))
                return result;
            foreach (var part in Split(text, ';'))
            {
                if (!string.IsNullOrWhiteSpace(part))
                    result.Add(ParseOne(part.Trim()));
            }
            return result;
        }

        private static MvxBindingDescription ParseOne(string text)
        {
            var pieces = Split(text, ',');
            var head = pieces[0].Trim();
            var space = head.IndexOfAny(new[] { ' ', '\t', '\r', '\n' });
            var description = new MvxBindingDescription
            {
                TargetName = space < 0 ? head : head.Substring(0, space),
                SourcePath = space < 0 ? string.Empty : head.Substring(space + 1).Trim(),
                Mode = MvxBindingMode.Default
            };

            for (var i = 1; i < pieces.Count; i++)
            {
                var option = pieces[i];
                var equals = option.IndexOf('=');
                if (equals < 0)
                    throw new MvxException("Binding option without '=': {0} in {1}", option.Trim(), text);
                var key = option.Substring(0, equals).Trim();
                var value = ReadValue(option.Substring(equals + 1).Trim());
                switch (key)
                {
                    case "Converter":
                        var name = Convert.ToString(value, CultureInfo.InvariantCulture);
                        description.Converter = Mvx.TryResolve<IMvxValueConverterLookup>(out var lookup) ? lookup.Find(name) : null;
                        if (description.Converter == null)
                            MvxBindingTrace.Warning("Value converter {0} not found", name);
                        break;
                    case "ConverterParameter":
                        description.ConverterParameter = value;
                        break;
                    case "FallbackValue":
                        description.FallbackValue = value;
                        break;
                    case "Mode":
                        description.Mode = (MvxBindingMode)Enum.Parse(typeof(MvxBindingMode), value.ToString(), true);
                        break;
                    case "Path":
                        description.SourcePath = Convert.ToString(value, CultureInfo.InvariantCulture);
                        break;
                    default:
                        throw new MvxException("Unknown binding option {0} in {1}", key, text);
                }
            }
            return description;
        }

        private static object ReadValue(string text)
        {
            if (text.Length >= 2 && (text[0] == '\'' || text[0] == '"') && text[text.Length - 1] == text[0])
                return text.Substring(1, text.Length - 2);
            switch (text)
            {
                case "true":
                case "True":
                    return true;
                case "false":
                case "False":
                    return false;
                case "null":
                    return null;
            }
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var integer))
                return integer >= int.MinValue && integer <= int.MaxValue ? (object)(int)integer : integer;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var real))
                return real;
            return text;
        }

        /// <summary>Splits at the separator outside quotes and brackets.</summary>
        private static List<string> Split(string text, char separator)
        {
            var parts = new List<string>();
            var current = new StringBuilder();
            char quote = '\0';
            var depth = 0;
            foreach (var c in text)
            {
                if (quote != '\0')
                {
                    if (c == quote)
                        quote = '\0';
                }
                else if (c == '\'' || c == '"')
                    quote = c;
                else if (c == '[' || c == '(')
                    depth++;
                else if (c == ']' || c == ')')
                    depth--;
                else if (c == separator && depth == 0)
                {
                    parts.Add(current.ToString());
                    current.Clear();
                    continue;
                }
                current.Append(c);
            }
            parts.Add(current.ToString());
            return parts;
        }
    }
}
