/*
 * Carries the picture chooser options as a single settable property, which can be filled through
 * the constructor or set afterwards from the parameterless one.
 */
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using Cirrious.MvvmCross.Plugins.PictureChooser;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class PictureChooserViewModelParameters
    {
        public PictureChooserOptions Options { get; set; }

        public PictureChooserViewModelParameters() { }

        public PictureChooserViewModelParameters(PictureChooserOptions options)
        {
            Options = options;
        }
    }
}
