/*
 * Callback contract that receives a string key when an error drawable is clicked.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels {
    public interface IOnErrorDrawableClick {
        void OnErrorDrawableClicked(string key);
    }
}
