/*
 * Sends analytics events and errors, tagged with the user id, to a tracking backend that a
 * subclass supplies through the abstract members. The public TrackEvent and TrackError overloads
 * take flat key/value string pairs, turn them into a dictionary with GetParameters, and pass it to
 * the subclass's own overloads. Init calls the subclass's Start and then begins reporting
 * unobserved task exceptions; subclasses can hook RegisterUnhandledException to their own
 * unhandled-exception source.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Services
{
    public abstract class AppCenterTracker : IAppCenterTracker
    {
        protected abstract string UserId { get; }

        protected abstract string AppSecret { get; }

        protected abstract void Start();

        protected abstract void TrackEvent(string eKey, Dictionary<string, string> parameters);

        protected abstract void TrackError(Exception e, Dictionary<string, string> parameters);
        


        /// <summary>
        /// Reads the array as key, value, key, value, always with "user" added first; a trailing
        /// key with no value is dropped, so ["a","1","b"] gives {user, a=1}. A repeated key, or a
        /// key named "user", makes Dictionary.Add throw.
        /// </summary>
        private Dictionary<string, string> GetParameters(string[] parameters)
        {
            var dic = new Dictionary<string, string>
            {
                {"user", UserId},
            };

            for (var i = 0; i < parameters.Length; i += 2)
            {
                if (i + 1 >= parameters.Length)
                    break;

                dic.Add(parameters[i], parameters[i + 1]);
            }
                        
            return dic;
        }

        public void Init()
        {
            Start();

            // The subscription is added on each Init call.
            TaskScheduler.UnobservedTaskException += RegisterUnobservedException;
        }

        protected void RegisterUnhandledException(object sender, object ExceptionObject, bool isTerminating)
        {
            // A thrown object that is not an Exception is wrapped in a new Exception, and its text
            // is sent as the "object" parameter.
            if (ExceptionObject is Exception)
                TrackError((Exception)ExceptionObject, "sender", sender?.ToString() ?? "null", "isTerminating", isTerminating.ToString());
            else
                TrackError(new Exception("RegisterUnhandledException"), "sender", sender?.ToString() ?? "null", "object", ExceptionObject?.ToString() ?? "null", "isTerminating", isTerminating.ToString());
        }

        protected void RegisterUnobservedException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            // A null sender gives a null value for "sender", which the dictionary accepts.
            TrackError(e.Exception, "sender", sender?.ToString(), "observed", e?.Observed.ToString());
        }

        public void TrackEvent(ACEvent evt, params string[] parameters)
        {
            // The event key is evt's string form.
            TrackEvent(evt.ToString(), GetParameters(parameters));
        }

        public void TrackError(Exception e, params string[] parameters)
        {
            TrackError(e, GetParameters(parameters));
        }
    }
}
