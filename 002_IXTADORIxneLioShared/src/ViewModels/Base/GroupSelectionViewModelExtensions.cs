/*
 * Extension methods let any BaseViewModel open a typed selection dialog and get the chosen value
 * back through an expression callback. Each method packs the current selection into string-keyed
 * MvxBundle parameters and passes them with the callback to ShowDialog, returning ShowDialog's
 * bool result. The language and bool dialogs also carry a title. The picture chooser passes its
 * options object instead of a bundle.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels.Base
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    using Cirrious.MvvmCross.ViewModels;
    using IXTADOR.IxneLio.Shared.Model;

    public static class GroupSelectionViewModelExtensions
    {
        /// <summary>
        /// The country is identified by its code string, which goes into the bundle unchanged.
        /// </summary>
        public static bool OpenCountrySelectionDialog(this BaseViewModel vm, string selectedCountryCode, Expression<Action<Country>> callback)
        {
            return vm.ShowDialog<CountrySelectionDialogViewModel, Country>(callback, new MvxBundle(new Dictionary<string, string>
            {
                { SingleSelectionDialogViewModel<string, Country>.SelectedValueParameterKey, selectedCountryCode }
            }));
        }

        /// <summary>
        /// A null selectedItem makes the ?. chain yield null, so the bundle holds a null value
        /// rather than throwing; item number 5 is sent as "5".
        /// </summary>
        public static bool OpenCustomEventSelectionDialog(this BaseViewModel vm, CustomEventItem selectedItem, Expression<Action<CustomEventItem>> callback)
        {
            return vm.ShowDialog<CustomEventDialogViewModel, CustomEventItem>(callback, new MvxBundle(new Dictionary<string, string>
            {
                { SingleSelectionDialogViewModel<int, CustomEventItem>.SelectedValueParameterKey, selectedItem?.Number.ToString() }
            }));
        }

        /// <summary>
        /// Months are sent by number, so a month whose Number is 3 is sent as "3"; a null month
        /// sends null.
        /// </summary>
        public static bool OpenMonthSelectionDialog(this BaseViewModel vm, Month selectedMonth, Expression<Action<Month>> callback)
        {
            return vm.ShowDialog<MonthSelectionDialogViewModel, Month>(callback, new MvxBundle(new Dictionary<string, string>
            {
                { SingleSelectionDialogViewModel<int, Month>.SelectedValueParameterKey, selectedMonth?.Number.ToString() }
            }));
        }

        /// <summary>
        /// The selection is reduced to its IsPrivate flag, so the dialog receives "True" or
        /// "False", or null when selectedPrivacy is null.
        /// </summary>
        public static bool OpenPrivacySelectionDialog(this BaseViewModel vm, ProfilePrivacy selectedPrivacy, Expression<Action<ProfilePrivacy>> callback)
        {
            return vm.ShowDialog<PrivacySelectionDialogViewModel, ProfilePrivacy>(callback, new MvxBundle(new Dictionary<string, string>
            {
                { SingleSelectionDialogViewModel<bool, ProfilePrivacy>.SelectedValueParameterKey, selectedPrivacy?.IsPrivate.ToString() }
            }));
        }

        /// <summary>
        /// Gender is passed by its Value string, or null when no gender is given.
        /// </summary>
        public static bool OpenGenderSelectionDialog(this BaseViewModel vm, Gender selectedGender, Expression<Action<Gender>> callback)
        {
            return vm.ShowDialog<GenderSelectionDialogViewModel, Gender>(callback, new MvxBundle(new Dictionary<string, string>
            {
                { SingleSelectionDialogViewModel<string, Gender>.SelectedValueParameterKey, selectedGender?.Value }
            }));
        }

        /// <summary>
        /// The selected value and title are both plain strings and go into the bundle as they are,
        /// null included.
        /// </summary>
        public static bool OpenLanguageSelectionDialog(this BaseViewModel vm, string selectedValue, string title, Expression<Action<string>> callback)
        {
            return vm.ShowDialog<LanguageSelectionDialogViewModel, string>(callback, new MvxBundle(new Dictionary<string, string>
            {
                { SingleSelectionDialogViewModel<bool, bool>.SelectedValueParameterKey, selectedValue },
                { BoolSelectionDialogViewModel.TitleKey, title }
            }));
        }

        /// <summary>
        /// bool.ToString() produces "True" or "False", and the title is stored beside it under
        /// TitleKey.
        /// </summary>
        public static bool OpenBoolSelectionDialog(this BaseViewModel vm, bool selectedValue, string title, Expression<Action<bool>> callback)
        {
            return vm.ShowDialog<BoolSelectionDialogViewModel, bool>(callback, new MvxBundle(new Dictionary<string, string>
            {
                { SingleSelectionDialogViewModel<bool, bool>.SelectedValueParameterKey, selectedValue.ToString() },
                { BoolSelectionDialogViewModel.TitleKey, title }
            }));
        }

        /// <summary>
        /// The options are wrapped in a PictureChooserViewModelParameters object instead of a
        /// string bundle.
        /// </summary>
        public static bool OpenPictureChooserDialog(this BaseViewModel vm, Expression<Action<PictureChooserResult>> callback, PictureChooserOptions options)
        {
            return vm.ShowDialog<PictureChooserViewModel, PictureChooserResult>(callback, new PictureChooserViewModelParameters(options));
        }
    }
}
