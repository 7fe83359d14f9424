/*
 * Attribute holding a title that GoogleAnalyticsDispatcher sends as a tracked view when the marked
 * view-model type is shown.
 */
using System;

namespace IXTADOR.IxneLio.Shared.Navigation
{
    public class GoogleAnalyticsAttribute: Attribute
    {
        public string Title { get; set; }

        /// <summary>
        /// Without an argument the title is an empty string.
        /// </summary>
        public GoogleAnalyticsAttribute() : this("")
        {
        }

        public GoogleAnalyticsAttribute(string title)
        {
            Title = title;
        }
    }
}
