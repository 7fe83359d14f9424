/*
 * Wraps a list of events in a service result; the constructor leaves Events null.
 */
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class AvailableEventsResult : ServiceResult
    {

        public List<Event> Events { get; set; }

        public AvailableEventsResult() : base()
        {
        }
    }
}
