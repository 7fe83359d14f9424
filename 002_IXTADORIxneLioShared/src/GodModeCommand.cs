/*
 * Command that can run only while the resolved Configuration's environment has GodMode set,
 * checked each time CanExecute is evaluated.
 */
using Cirrious.MvvmCross.ViewModels;
using System;
using Cirrious.CrossCore;

namespace IXTADOR.IxneLio.Shared
{
    public class GodModeCommand : MvxCommand
    {
        public GodModeCommand(Action execute) : base(execute, ()=>Mvx.Resolve<Configuration>().Environment.GodMode)
        {
        }
    }
}
