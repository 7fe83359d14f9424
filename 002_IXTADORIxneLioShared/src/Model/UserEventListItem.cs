/*
 * Adapts two kinds of event for one list row: an online event with start and end dates and country
 * names, or a ZendeLin live challenge that carries a ready-made qualification text. Each branching
 * property checks the flag set by the constructor. On the ZendeLin branch, Ongoing and IsAvailable
 * are true and Name is empty without reading the online event, and qualification comes from the
 * wrapped challenge. Date texts are localized Literal keys whose arguments are the event's dates
 * converted to local short-date strings.
 */
using System;
using System.Linq;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using System.Globalization;

namespace IXTADOR.IxneLio.Shared.Model
{
    /// <summary>
    /// Wraps either an online event or an ZendeLin live challenge; members reading the event assume
    /// the online-event constructor was used.
    /// </summary>
    public class UserEventListItem
    {
        private readonly OnlineLiveChallenge _onlineEvent;

        private readonly LiveChallenge _liveChallenge;
        /// <summary>
        /// Fixed by whichever constructor ran; Ongoing, Name, IsAvailable, IsUserQualified and
        /// QualificationInfoText all branch on it.
        /// </summary>
        private readonly bool _isZendeLinLiveChallenge;
        private readonly Literal _qualificationText;

        public UserEventListItem(OnlineLiveChallenge onlineEvent)
        {
            _onlineEvent = onlineEvent;
            _isZendeLinLiveChallenge = false;
        }

        public UserEventListItem(LiveChallenge liveChallenge, Literal qualificationInfoText)
        {
            _isZendeLinLiveChallenge = true;
            _liveChallenge = liveChallenge;
            _qualificationText = qualificationInfoText;
        }

        public bool IsZendeLinLiveChallenge{ get { return _isZendeLinLiveChallenge; } }

        public bool Ongoing
        {
            get
            {
                // Both comparisons are strict, so an event is not ongoing at the exact moment of
                // its Start or its End; the dates are compared against UtcNow, so they are treated
                // as UTC.
                return IsZendeLinLiveChallenge || (_onlineEvent.Event.Start < DateTime.UtcNow && _onlineEvent.Event.End > DateTime.UtcNow);
            }
        }

        public Literal OngoingText
        {
            get
            {
                // The "d" format gives the current culture's short date; converting to local time
                // first can move the shown day away from the UTC date.
                return new Literal("LiveEventsOngoing", _onlineEvent.Event.End.ToLocalTime().ToString("d", CultureInfo.CurrentCulture));
            }
        }

        public Literal FutureText
        {
            get
            {
                // Start and end are passed in that order as the two arguments of the
                // LiveEventsDates text.
                return new Literal("LiveEventsDates", _onlineEvent.Event.Start.ToLocalTime().ToString("d", CultureInfo.CurrentCulture), _onlineEvent.Event.End.ToLocalTime().ToString("d", CultureInfo.CurrentCulture));
            }
        }

        public string Name
        {
            get { return IsZendeLinLiveChallenge ? string.Empty : _onlineEvent.Event.Name; }
        }

        public bool IsAvailable
        {
            get
            {
                return IsZendeLinLiveChallenge || _onlineEvent.Event.IsAvailable;
            }
        }

        public bool IsUserQualified
        {
            get { return IsZendeLinLiveChallenge ? _liveChallenge.IsUserQualified : _onlineEvent.Event.IsUserQualified; }
        }

        public OnlineEvent Event { get { return _onlineEvent.Event; } }

        public string CountryNames
        {
            get
            {
                // Joins with comma and space, so two countries A and B give "A, B" and an empty
                // collection gives an empty string.
                return string.Join(", ", _onlineEvent.CountryNames);
            }
        }

        public Literal QualificationInfoText
        {
            get
            {
                // ZendeLin challenges return the text supplied at construction; online events
                // choose the joined or not-joined text from IsUserQualified.
                if (_isZendeLinLiveChallenge)
                    return _qualificationText;

                return IsUserQualified ? new Literal("LiveEventsJoined") : new Literal("LiveEventsNotJoined");
            }
        }
    }
}
