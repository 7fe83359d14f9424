// Stands in for MvvmCross 3 (Cirrious.CrossCore.Platform): a step that setup finds in the app's assemblies and runs.
namespace Cirrious.CrossCore.Platform
{
    public interface IMvxBootstrapAction
    {
        void Run();
    }
}
