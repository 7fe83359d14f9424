/*
 * A fixed catalogue of fifteen product entries, numbered 1 to 15, that can be looked up by number
 * or by numeric text.
 */
namespace IXTADOR.IxneLio.Shared.Model
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public class CustomEventItem
	{
		/// <summary>
		/// The entries are shared instances with public setters, so a change to one is seen by
		/// every caller of All, FromNumber and FromText.
		/// </summary>
		public static readonly IEnumerable<CustomEventItem> All = new CustomEventItem[]
		{
			new CustomEventItem(1, "Fjordvik's Dobbel"),
			new CustomEventItem(2, "Fjordvik's Tran Naturell"),
			new CustomEventItem(3, "Fjordvik's Tran Sitron"),
			new CustomEventItem(4, "Fjordvik’s Tran Fruktsmak"),
			new CustomEventItem(5, "Fjordvik’s Tran m/ ekstra mye Omega-3"),
			new CustomEventItem(6, "Fjordvik’s Go’ Omega-3"),
			new CustomEventItem(7, "Fjordvik’s Omega-3 geléfisk"),
			new CustomEventItem(8, "Fjordvik’s Omega-3 Hjerte"),
			new CustomEventItem(9, "Fjordvik’s Omega-3 Ledd"),
			new CustomEventItem(10, "Fjordvik’s Omega-3+ kapsler"),
			new CustomEventItem(11, "Fjordvik’s Total"),
			new CustomEventItem(12, "Fjordvik’s Pharma Tran D+ Naturell"),
			new CustomEventItem(13, "Fjordvik’s Pharma Tran D+ Sitronsmak"),
			new CustomEventItem(14, "Fjordvik’s Pharma Omega Splash"),
			new CustomEventItem(15, "Fjordvik’s Pharma Ingen Ettersmak"),
		};

		public static CustomEventItem FromNumber(int number)
		{
			// A number with no entry, such as 0 or 16, makes First throw
			// InvalidOperationException.
			return All.First(m => m.Number == number);
		}

		public static CustomEventItem FromText(string number)
		{
			int n;
			// Non-numeric, zero or negative text gives null, for example "abc" or "-2"; "3" gives
			// entry 3, while "16" passes this check and then throws in FromNumber.
			if (int.TryParse(number, out n) && n > 0)
				return FromNumber(n);
			else
				return null;
		}

		public CustomEventItem(int number, string name)
		{
			this.Number = number;
			this.Name = name;
		}	
		public int Number { get; set; }
		public String Name { get; set; }
	}
}
