// Stands in for MvvmCross 3 (Cirrious.CrossCore.Core): one process-wide instance per interface.
using System;
using System.Collections.Generic;
using Cirrious.CrossCore.Exceptions;

namespace Cirrious.CrossCore.Core
{
    public abstract class MvxSingleton : IDisposable
    {
        private static readonly List<MvxSingleton> Singletons = new List<MvxSingleton>();

        protected MvxSingleton()
        {
            lock (Singletons)
            {
                Singletons.Add(this);
            }
        }

        /// <summary>Disposes every singleton made so far (a fresh start, for example a second setup).</summary>
        public static void ClearAllSingletons()
        {
            List<MvxSingleton> all;
            lock (Singletons)
            {
                all = new List<MvxSingleton>(Singletons);
                Singletons.Clear();
            }
            foreach (var singleton in all)
                singleton.Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
        }
    }

    /// <summary>The constructor makes this object the Instance; a second live instance throws.</summary>
    public abstract class MvxSingleton<TInterface> : MvxSingleton where TInterface : class
    {
        private static TInterface _instance;

        protected MvxSingleton()
        {
            if (_instance != null)
                throw new MvxException("You cannot create more than one instance of MvxSingleton<{0}>", typeof(TInterface).Name);
            _instance = this as TInterface;
            if (_instance == null)
                throw new MvxException("{0} does not implement {1}", GetType().Name, typeof(TInterface).Name);
        }

        public static TInterface Instance => _instance;

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && ReferenceEquals(_instance, this))
                _instance = null;
            base.Dispose(isDisposing);
        }
    }
}
