// Stands in for MvvmCross 3 (Cirrious.CrossCore.UI). Callers (002 LocalProfilePictureStore, 001
// TrainingsMvxListView) import the namespace but use none of its members; this one small type makes the
// namespace exist.
namespace Cirrious.CrossCore.UI
{
    public struct MvxColor
    {
        public MvxColor(int argb)
        {
            ARGB = argb;
        }

        public int ARGB { get; }
    }
}
