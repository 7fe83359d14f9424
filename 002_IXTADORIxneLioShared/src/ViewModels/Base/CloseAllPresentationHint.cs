/*
 * Defines an empty MvvmCross presentation hint that carries no data beyond its type.
 */
using Cirrious.MvvmCross.ViewModels;

namespace IXTADOR.IxneLio.Shared.ViewModels.Base
{
    public class CloseAllPresentationHint : MvxPresentationHint
    {

    }
}
