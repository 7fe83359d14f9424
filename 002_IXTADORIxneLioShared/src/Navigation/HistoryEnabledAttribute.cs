/*
 * Attribute saying whether something is kept in history; the parameterless form means true.
 */
using System;

namespace IXTADOR.IxneLio.Shared.Navigation
{
    public class HistoryEnabledAttribute: Attribute
    {
        public HistoryEnabledAttribute() : this(true)
        {
            
        }

        /// <summary>
        /// Public field. Both constructors overwrite its initial value.
        /// </summary>
        public bool KeepInHistory = true;
        public HistoryEnabledAttribute(bool keepInHistory)
        {
            KeepInHistory = keepInHistory;
        }
    }
}
