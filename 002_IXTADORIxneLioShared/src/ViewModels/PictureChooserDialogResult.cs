/*
 * Cancel 0, NoPicture 1, Picture 2.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public enum PictureChooserDialogResult
    {
        Cancel,
        NoPicture,
        Picture
    }
}
