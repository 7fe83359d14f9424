/*
 * Contract that registers an IFragmentHost to handle a given view-model type.
 */
using System;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace IXTADOR.IxneLio.Shared.Presenter
{
    public interface ICustomPresenter
    {
        void Register(Type viewModelType, IFragmentHost host);
    }
}
