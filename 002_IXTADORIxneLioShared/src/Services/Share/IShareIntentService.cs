/*
 * Hands text, or an image given by its path and name, to the platform share mechanism.
 */
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Shared.Services.Share
{
    public interface IShareIntentService
    {
        void ShareText(string text);

        void ShareImage(string path, string name);
    }
}
