// Stands in for MvvmCross 3 for Android (Cirrious.CrossCore.Droid.Platform): the current top activity, the
// app's globals and the monitor that follows the activities' lifecycles.
using System.Collections.Generic;
using System.Reflection;
using Android.App;
using Android.Content;

namespace Cirrious.CrossCore.Droid.Platform
{
    public interface IMvxAndroidCurrentTopActivity
    {
        Activity Activity { get; }
    }

    public interface IMvxAndroidGlobals
    {
        string ExecutableNamespace { get; }
        Assembly ExecutableAssembly { get; }
        Context ApplicationContext { get; }
    }

    public interface IMvxAndroidActivityLifetimeListener
    {
        void OnCreate(Activity activity);
        void OnStart(Activity activity);
        void OnRestart(Activity activity);
        void OnResume(Activity activity);
        void OnPause(Activity activity);
        void OnStop(Activity activity);
        void OnDestroy(Activity activity);
    }
}

namespace Cirrious.MvvmCross.Droid.Views
{
    using Cirrious.CrossCore.Droid.Platform;

    /// <summary>Keeps the live activities; the top one is the last created or resumed that is not destroyed.</summary>
    public class MvxAndroidLifetimeMonitor : IMvxAndroidActivityLifetimeListener, IMvxAndroidCurrentTopActivity
    {
        private readonly List<Activity> _activities = new List<Activity>();

        public Activity Activity
        {
            get
            {
                lock (_activities)
                    return _activities.Count == 0 ? null : _activities[_activities.Count - 1];
            }
        }

        private void MoveToTop(Activity activity)
        {
            lock (_activities)
            {
                _activities.Remove(activity);
                _activities.Add(activity);
            }
        }

        /// <summary>
        /// In this stub, creating an activity only moves it to the top; MvvmCross's monitor also
        /// counts created activities and raises its lifetime events.
        /// </summary>
        public virtual void OnCreate(Activity activity) => MoveToTop(activity);

        public virtual void OnStart(Activity activity)
        {
        }

        public virtual void OnRestart(Activity activity)
        {
        }

        public virtual void OnResume(Activity activity) => MoveToTop(activity);

        public virtual void OnPause(Activity activity)
        {
        }

        public virtual void OnStop(Activity activity)
        {
        }

        /// <summary>
        /// In this stub, the activity below then becomes the top; MvvmCross gives null once the top
        /// activity is destroyed.
        /// </summary>
        public virtual void OnDestroy(Activity activity)
        {
            lock (_activities)
                _activities.Remove(activity);
        }
    }
}
