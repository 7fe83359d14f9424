// Stands in for MvvmCross 3 (Cirrious.MvvmCross.Localization). The caller (001 AdMonitor) imports the
// namespace but uses none of its members; this one small interface makes the namespace exist.
namespace Cirrious.MvvmCross.Localization
{
    public interface IMvxTextProvider
    {
        string GetText(string namespaceKey, string typeKey, string name);
    }
}
