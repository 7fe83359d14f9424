/*
 * Holds a chessboard's light and dark colours, which JSON input must always supply under the keys
 * lightColor and darkColor. Two instances are equal when both colour strings match by ordinal
 * comparison, and the hash code is built from the same two strings. The == and != operators route
 * through the static object.Equals, which handles nulls before reaching the overridden Equals.
 * IsValid checks the colour format, Serialize writes the JSON, and GetDefault supplies a preset
 * grey pair.
 */
namespace IXTADOR.IxneLio.Shared.Model
{
    using System;
    using System.Text.RegularExpressions;

    using Newtonsoft.Json;

    public class ChessBoardMetadata : IProductMetaData, IEquatable<ChessBoardMetadata>
    {
        [JsonProperty("lightColor", Required = Required.Always)]
        public string LightColor { get; set; }

        [JsonProperty("darkColor", Required = Required.Always)]
        public string DarkColor { get; set; }

        public bool Equals(ChessBoardMetadata other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return string.Equals(this.LightColor, other.LightColor) && string.Equals(this.DarkColor, other.DarkColor);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requiring the exact runtime type means a subclass instance never equals a base
            // instance, which keeps equality symmetric.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return this.Equals((ChessBoardMetadata)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying by 397 before the XOR makes swapped colours usually hash
                // differently. A null colour contributes 0, and unchecked lets the product wrap
                // instead of throwing.
                return ((this.LightColor != null ? this.LightColor.GetHashCode() : 0) * 397) ^ (this.DarkColor != null ? this.DarkColor.GetHashCode() : 0);
            }
        }

        public static bool operator ==(ChessBoardMetadata left, ChessBoardMetadata right)
        {
            // Static object.Equals returns true for two nulls and false for one null before
            // calling the override.
            return Equals(left, right);
        }

        public static bool operator !=(ChessBoardMetadata left, ChessBoardMetadata right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// Check if the color codes are properly formatted.
        /// </summary>
        public bool IsValid()
        {
            // Check if the colors are valid hex color string
            var pattern = "^#(?:[0-9a-fA-F]{3}){1,2}$";
            // The pattern accepts '#' followed by exactly 3 or 6 hex digits: "#abc" and "#a3a3a3"
            // pass, while "#abcd" and "a3a3a3" fail. A null colour makes Regex.IsMatch throw
            // instead of returning false.
            return Regex.IsMatch(this.LightColor, pattern) && Regex.IsMatch(this.DarkColor, pattern);
        }

        public string Serialize()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static ChessBoardMetadata GetDefault()
        {
            return new ChessBoardMetadata
            {
                DarkColor = "#888888",
                LightColor = "#a3a3a3"
            };
        }
    }
}
