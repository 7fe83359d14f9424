/*
 * A bindable progress indicator. Begin returns an IDisposable, so it fits a using block, and
 * Visible raises PropertyChanged.
 */
using System;
using System.ComponentModel;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using System;
    using System.ComponentModel;

    public interface IProgressIndicator : INotifyPropertyChanged
    {
        bool Visible { get; }

        IDisposable Begin();
    }
}
