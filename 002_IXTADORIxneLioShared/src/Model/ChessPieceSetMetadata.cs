/*
 * Describes a chess piece set by a single prefix string, which JSON input must always supply under
 * the key namePrefix. Equality, hashing and both operators depend only on that string, compared
 * ordinally. IsValid rejects only a null prefix. The default uses an empty prefix, so it passes
 * validation.
 */
namespace IXTADOR.IxneLio.Shared.Model
{
    using System;

    using Newtonsoft.Json;

    public class ChessPieceSetMetadata : IProductMetaData, IEquatable<ChessPieceSetMetadata>
    {
        [JsonProperty("namePrefix", Required = Required.Always)]
        public string NamePrefix { get; set; }

        public bool Equals(ChessPieceSetMetadata other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return string.Equals(this.NamePrefix, other.NamePrefix);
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

            // The exact runtime type must match, so derived instances never compare equal to this
            // type.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return this.Equals((ChessPieceSetMetadata)obj);
        }

        public override int GetHashCode()
        {
            // A null prefix hashes to 0, which stays consistent with Equals treating two null
            // prefixes as equal.
            return this.NamePrefix != null ? this.NamePrefix.GetHashCode() : 0;
        }

        public static bool operator ==(ChessPieceSetMetadata left, ChessPieceSetMetadata right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(ChessPieceSetMetadata left, ChessPieceSetMetadata right)
        {
            return !Equals(left, right);
        }

        public bool IsValid()
        {
            // An empty prefix counts as valid, and only null fails.
            return this.NamePrefix != null;
        }

        public string Serialize()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static ChessPieceSetMetadata GetDetault()
        {
            // The prefix is an empty string rather than null, so the default passes IsValid and
            // serializes namePrefix as "".
            return new ChessPieceSetMetadata
                       {
                           NamePrefix = string.Empty,
                       };
        }
    }
}
