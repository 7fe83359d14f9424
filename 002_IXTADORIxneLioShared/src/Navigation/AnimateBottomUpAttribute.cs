/*
 * Marker attribute with no data; only its presence carries meaning.
 */
using System;

namespace IXTADOR.IxneLio.Shared.Navigation
{
    public class AnimateBottomUpAttribute : Attribute
    {

    }
}
