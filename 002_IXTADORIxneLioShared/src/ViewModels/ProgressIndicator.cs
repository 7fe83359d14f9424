/*
 * Reference-counted busy indicator. Each Begin raises the count and shows the indicator, and
 * disposing the returned scope lowers it, hiding the indicator only when the last open scope ends.
 */
using System;
using Cirrious.MvvmCross.ViewModels;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class ProgressIndicator : MvxNotifyPropertyChanged, IProgressIndicator
    {
        private bool visible;
        private int count;

        public bool Visible
        {
            get { return visible; }
            protected set
            {
                visible = value;
                RaisePropertyChanged(() => Visible);
            }
        }

        public IDisposable Begin()
        {
            count++;
            Visible = true;
            return new ProgressIndicatorScope(this);
        }

        private void End()
        {
            // Keeps the count from going below zero when End is called more often than Begin.
            if (count == 0)
                return;

            count--;

            // With nested scopes, for example two Begins and one Dispose, the count is 1 and the
            // indicator stays visible.
            if (count == 0)
                Visible = false;
        }

        private class ProgressIndicatorScope : IDisposable
        {
            private readonly ProgressIndicator progressIndicator;

            public ProgressIndicatorScope(ProgressIndicator progressIndicator)
            {
                this.progressIndicator = progressIndicator;
            }

            public void Dispose()
            {
                progressIndicator.End();
            }
        }
    }
}
