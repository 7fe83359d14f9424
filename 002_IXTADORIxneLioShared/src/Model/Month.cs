/*
 * A fixed list of the twelve months, numbered 1 to 12, whose names are Literals built from the
 * translation keys Month01 to Month12; months can be looked up by number or by numeric text.
 */
namespace IXTADOR.IxneLio.Shared.Model
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using IXTADOR.IxneLio.Shared.Services.Localization;
	using Cirrious.CrossCore;

	public class Month
	{
		public static readonly IEnumerable<Month> All = new Month[]
		{
			new Month(1, "Month01"),
			new Month(2, "Month02"),
			new Month(3, "Month03"),
			new Month(4, "Month04"),
			new Month(5, "Month05"),
			new Month(6, "Month06"),
			new Month(7, "Month07"),
			new Month(8, "Month08"),
			new Month(9, "Month09"),
			new Month(10, "Month10"),
			new Month(11, "Month11"),
			new Month(12, "Month12")
		};

		public static Month FromNumber(int number)
		{
			// Single throws InvalidOperationException for any number outside 1 to 12.
			return All.Single(m => m.Number == number);
		}

		public static Month FromText(string number)
		{
			int n;
			// Non-numeric, zero or negative text gives null; "13" passes this check and then
			// throws in FromNumber.
			if (int.TryParse(number, out n) && n > 0)
				return FromNumber(n);
			else
				return null;
		}

		public Month(int number, string translationKey) : this(number, new Literal(translationKey)) { }
		private Month(int number, Literal name)
		{
			this.Number = number;
			this.Name = name;
		}

		public override string ToString()
		{
			return this.Name.ToString();
		}

		public int Number { get; private set; }
		public Literal Name { get; private set; }
	}
}
