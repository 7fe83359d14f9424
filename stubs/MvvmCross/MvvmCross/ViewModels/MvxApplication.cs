// Stands in for MvvmCross 3 (Cirrious.MvvmCross.ViewModels): the app object setup creates, and its first screen.
using Cirrious.CrossCore;
using Cirrious.CrossCore.Plugins;

namespace Cirrious.MvvmCross.ViewModels
{
    public interface IMvxApplication
    {
        void LoadPlugins(IMvxPluginManager pluginManager);
        void Initialize();
    }

    public interface IMvxAppStart
    {
        void Start(object hint = null);
    }

    public abstract class MvxApplication : IMvxApplication
    {
        public virtual void LoadPlugins(IMvxPluginManager pluginManager)
        {
        }

        public virtual void Initialize()
        {
        }

        /// <summary>Registers the IMvxAppStart that shows TViewModel.</summary>
        protected void RegisterAppStart<TViewModel>() where TViewModel : IMvxViewModel
            => RegisterAppStart(new MvxAppStart<TViewModel>());

        protected void RegisterAppStart(IMvxAppStart appStart) => Mvx.RegisterSingleton(appStart);
    }

    public class MvxAppStart<TViewModel> : MvxNavigatingObject, IMvxAppStart where TViewModel : IMvxViewModel
    {
        /// <summary>
        /// A non-null hint is passed on here as navigation parameters, unlike MvvmCross, whose
        /// default app start ignores the hint.
        /// </summary>
        public void Start(object hint = null)
        {
            if (hint != null)
                ShowViewModel<TViewModel>(hint);
            else
                ShowViewModel<TViewModel>();
        }
    }
}
