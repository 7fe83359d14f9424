/*
 * Flags that combine into one value, for example TakePhoto plus SelectPhoto gives 5.
 */
using System;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [Flags]
    // ReSharper disable once InconsistentNaming
    public enum PictureChooserOptions
    {
        None = 0,

        TakePhoto = 1,

        RetakePhoto = 2,

        SelectPhoto = 4,

        ClearPicture = 8
    }
}
