/*
 * Attribute for marking members, optionally carrying a converter Type in a read-only field; the
 * parameterless constructor leaves that field null.
 */
using System;

namespace IXTADOR.IxneLio.Shared.ViewModels.Base
{
    public class ViewModelStateAttribute : Attribute
    {
        public readonly Type ConverterType;

        public ViewModelStateAttribute()
        {
        }

        public ViewModelStateAttribute(Type converterType)
        {
            ConverterType = converterType;
        }
    }
}
