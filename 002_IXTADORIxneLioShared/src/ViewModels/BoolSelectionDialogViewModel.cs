/*
 * Builds a yes/no choice dialog on the shared single-selection dialog base, where both the stored
 * value and the returned selection are bool. The title arrives in the navigation bundle under
 * TitleKey and becomes a header row placed ahead of the Yes and No items.
 */
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class BoolSelectionDialogViewModel : SingleSelectionDialogViewModel<bool, bool>
    {
		public static readonly string TitleKey = "Title"; 
        
        [ViewModelState]
        public string HeaderText { get; private set; }

        public BoolSelectionDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext) : base(dialogService, authenticationContext, false)
        {
        }

        private IEnumerable<ListItem<bool>> _boolItems;

        protected IEnumerable<ListItem<bool>> BoolItems
        {
            get
            {
                // The list is built once and then reused; only a null or empty list triggers a
                // rebuild, and the list built below always holds two items.
                if (_boolItems != null && _boolItems.Any())
                    return _boolItems;

	            // Labels come from the optionYes and optionNo resource strings, resolved when the
	            // list is first requested.
	            _boolItems = new List<ListItem<bool>>
                {
                    new ListItem<bool>(true, Resources.GetString("optionYes")),
                    new ListItem<bool>(false, Resources.GetString("optionNo"))
                };

                return _boolItems;
            }
        }

		protected override void InitFromBundle(IMvxBundle parameters)
		{
			string title;
			// A missing title leaves HeaderText null, and GetItems still adds the header row;
			// HeaderText is assigned before the base initialization runs.
			if (parameters.Data.TryGetValue(TitleKey, out title))
				HeaderText = title;
			
			base.InitFromBundle(parameters);
		}

        protected override IEnumerable<ListItem<bool>> GetItems()
        {
            return new[] { ListItem<bool>.Header(HeaderText) }.Concat(BoolItems);
        }

        /// <summary>
        /// Value and result share one type, so the selected value is returned unchanged.
        /// </summary>
        protected override bool GetSelectedItem(bool selectedValue)
        {
            return selectedValue;
        }
    }
}
