/*
 * A single-selection dialog over the CustomEventItem catalogue, keyed by item number.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
	using System;
	using System.Linq;
	using System.Collections.Generic;
	using IXTADOR.IxneLio.Shared.Model;
	using IXTADOR.IxneLio.Shared.ViewModels.Base;

	public class CustomEventDialogViewModel : SingleSelectionDialogViewModel<Int32, CustomEventItem>
	{
		public CustomEventDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext)
			: base(dialogService, authenticationContext)
		{			
		}

		protected override IEnumerable<ListItem<Int32>> GetItems()
		{
			// A fixed header row comes first, then one row per catalogue item with its number as
			// the value and its name as the title; the header's value is 0, which matches no item.
			return new[]
			{
				ListItem<Int32>.Header("Velg produkt")
			}
			.Concat(CustomEventItem.All.Select(m => new ListItem<Int32>(m.Number, m.Name)));
		}

		protected override CustomEventItem GetSelectedItem(Int32 selectedItem)
		{
			// Turns the saved number back into its catalogue item for the dialog result.
			return CustomEventItem.FromNumber(selectedItem);
		}
	}
}
