/*
 * Resizes an image stream so that it fits within an int maximum size.
 */
using Cirrious.MvvmCross.Plugins.PictureChooser;
using System.IO;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using Cirrious.MvvmCross.Plugins.PictureChooser;

    using Stream = System.IO.Stream;

    public interface IImageTransformationService
    {
        Stream Resize(Stream imageStream, int maxSize);
    }
}
