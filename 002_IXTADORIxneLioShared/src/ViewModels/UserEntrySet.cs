/*
 * Validates a group of entries together and reports the message of the first entry that fails.
 */
using System.Collections.Generic;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	public class UserEntrySet : MvxViewModel
	{
		private readonly IEnumerable<UserEntry> entries;

		public UserEntrySet(params UserEntry[] entries)
		{
			this.entries = entries;
		}

		public bool Validate(out Literal errorMessage)
		{
			errorMessage = null;
			// The loop validates every entry rather than stopping at the first failure. If failing
			// entries carry only null messages, the set still reports valid.
			foreach (var entry in entries)
			{
				if (!entry.Validate() && errorMessage == null)
				{
					errorMessage = entry.ErrorMessage;
				}
			}
			return errorMessage == null;
		}
	}
}
