/*
 * Base dialog that lists rows of simple values, tracks one selected value and closes with a result
 * that the subclass derives from it. A caller can pass an initial value through
 * InitWithSelectedValue, which hands a bundle to base.Init, and InitFromBundle reads it back.
 * Start then builds the rows and marks the match. SelectItem records a new choice and enables
 * Save, which closes the dialog with the result of GetSelectedItem.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using IXTADOR.IxneLio.Shared.Model;
	using IXTADOR.IxneLio.Shared.ViewModels.Base;
	using Cirrious.MvvmCross.ViewModels;

	public abstract class SingleSelectionDialogViewModel<TItemValue, TDialogResult> : BaseDialogViewModel<TDialogResult>
	{
		/// <summary>
		/// The bundle key under which the initial selected value is passed as a string.
		/// </summary>
		public static readonly String SelectedValueParameterKey = "SelectedItemValue";

		private List<ListItem<TItemValue>> items;
		private readonly Boolean autoSave;
		private readonly MvxCommand<ListItem<TItemValue>> selectItem;

		[ViewModelState]
		protected TItemValue SelectedValue { get; set; }

		[ViewModelState]
		protected Boolean IsValueSelected { get; set; }

		public List<ListItem<TItemValue>> Items
		{
			get
			{
				return this.items;
			}
		}

		protected SingleSelectionDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, Boolean autoSave = false)
			: base(dialogService, authenticationContext)
		{
			this.autoSave = autoSave;
			selectItem = new Command<ListItem<TItemValue>>((itemToBeSelected) =>
			{
				// Choosing a header row changes nothing.
				if (itemToBeSelected.IsHeader)
					return;

				SelectedValue = itemToBeSelected.Value;
				IsValueSelected = true;
				UpdateSelection();
				Save.RaiseCanExecuteChanged();
				// With autoSave set, a choice closes the dialog at once through Save.
				if (this.autoSave && SelectedItems.Any())
				{
					Save.Execute();
				}
			});

			// Save stays disabled until a value has been chosen or restored, because its
			// can-execute test reads IsValueSelected.
			Save = new Command(() => CloseDialog(GetSelectedItem(SelectedValue)), () => IsValueSelected);
		}

		protected override void InitFromBundle(IMvxBundle parameters)
		{
			base.InitFromBundle(parameters);

			String savedValue;
			if (parameters.Data.TryGetValue(SelectedValueParameterKey, out savedValue) && !String.IsNullOrEmpty(savedValue))
			{
				// The stored string is converted back to TItemValue, so "7" becomes 7 for Int32;
				// text that cannot be converted throws.
				this.SelectedValue = (TItemValue)Convert.ChangeType(savedValue, typeof(TItemValue));
				IsValueSelected = true;
			}
		}

		public override void Start()
		{
			base.Start();
			// The rows are built only here, and UpdateSelection and SelectItem both use this list,
			// so Start must run before any selection.
			this.items = GetItems().ToList();
			UpdateSelection();
		}

		private void UpdateSelection()
		{
			foreach (var item in this.items)
			{
				// Header rows are never marked, even when their default value equals the selected
				// one.
				item.IsSelected = !item.IsHeader && Object.Equals(item.Value, this.SelectedValue);
			}
		}

		protected abstract IEnumerable<ListItem<TItemValue>> GetItems();
		protected abstract TDialogResult GetSelectedItem(TItemValue selectedValue);

		#region Properties

		public IMvxCommand SelectItem { get { return selectItem; } }
		public IEnumerable<ListItem<TItemValue>> SelectedItems { get { return this.items.Where(i => Object.Equals(i.Value, SelectedValue)); } }
		public IMvxCommand Save { get; private set; }
		/// <summary>
		/// A new command is created on every read.
		/// </summary>
		public IMvxCommand Cancel { get { return new Command(() => Close(this)); } }
		#endregion

		public void InitWithSelectedValue(Object selectedValue)
		{
			// A null value is stored as a null entry, which InitFromBundle skips, so nothing is
			// selected.
			base.Init(new MvxBundle(new Dictionary<string, string>()
				{
					{ SelectedValueParameterKey, selectedValue != null ? Convert.ToString(selectedValue) : null }
				}
				));
		}
	}

}
