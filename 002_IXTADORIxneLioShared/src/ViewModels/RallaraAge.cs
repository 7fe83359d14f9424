/*
 * Holds an age as a whole number of months, built from a month-count string, from fractional years
 * or from years plus months, and derives whole years, leftover months and a display string from
 * that count. Equality, hashing and the == and != operators all compare only the month count.
 * ToString writes the count in invariant culture, so Parse can read it back.
 */
using System;
using System.Globalization;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class RallaraAge : IEquatable<RallaraAge>
    {
        public readonly int TotalMonths;

        public static RallaraAge Parse(string value)
        {
            return new RallaraAge(int.Parse(value));
        }

        public static RallaraAge FromYears(double totalYears)
        {
            // The cast truncates toward zero: 2.6 years gives 31.2, stored as 31 months.
            return new RallaraAge((int) (totalYears*12));
        }

        public static RallaraAge FromProduct(StoreProductType storeProductType)
        {
            return new RallaraAge(0);
        }

        public static RallaraAge FromYearsAndMonths(int years, int months)
        {
            return new RallaraAge(years*12 + months);
        }

        public double TotalYears { get { return TotalMonths/12.0; } }

        public int Years { get { return TotalMonths/12; } }

        /// <summary>
        /// C# integer division truncates toward zero, so -7 months gives Years 0 and Months -7.
        /// </summary>
        public int Months { get { return TotalMonths - Years*12; } }

        public bool IsHalfYear { get { return Months == 6; } }

        public string DisplayString { get { return ToDisplayString(); } }

        public RallaraAge(int totalMonths)
        {
            TotalMonths = totalMonths;
        }

        public override string ToString()
        {
            return TotalMonths.ToString(CultureInfo.InvariantCulture);
        }

        public string ToDisplayString()
        {
            // 30 months gives Years 2 and Months 6, shown as "2½". 29 months falls through and
            // shows "2".
            if (Months == 6)
            {
                return string.Format("{0}½", Years);
            }
            if (Months == 0)
            {
                return string.Format("{0}", Years);
            }
            return string.Format("{0}", Years);
        }

        public static RallaraAge operator +(RallaraAge age, int months)
        {
            // Returns a new instance and leaves the operand unchanged. Negative months subtract.
            return new RallaraAge(age.TotalMonths + months);
        }

        #region equality
        
        public bool Equals(RallaraAge other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return TotalMonths == other.TotalMonths;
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
            // Exact type match, so an instance of a derived type never equals a base instance.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((RallaraAge) obj);
        }

        public override int GetHashCode()
        {
            return TotalMonths;
        }

        public static bool operator ==(RallaraAge left, RallaraAge right)
        {
            // The static object.Equals returns true when both sides are null and false when only
            // one is. Otherwise it calls the override above.
            return Equals(left, right);
        }

        public static bool operator !=(RallaraAge left, RallaraAge right)
        {
            return !Equals(left, right);
        }

        #endregion
    }
}
