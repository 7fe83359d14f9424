/*
 * Contract for promotional events: a CurrentEventsSettings property plus async fetches of events
 * and settings, each taking an optional TimeSpan that defaults to zero; the settings flag ad-free
 * and purchase-free states.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared.Services.HighScores
{
    public interface IPromotionalEventProvider
    {
        IPromotionalEventSettings CurrentEventsSettings { get; }
        Task<IEnumerable<UserEvent>> GetEvents(TimeSpan timeSpan = default(TimeSpan));
        Task<IPromotionalEventSettings> GetCurrentEventSettings(TimeSpan timeSpan = default(TimeSpan));
    }

    public interface IPromotionalEventSettings
    {
        bool IsAdsFree { get; }
        bool IsPurchaseFree { get; }
    }
}
