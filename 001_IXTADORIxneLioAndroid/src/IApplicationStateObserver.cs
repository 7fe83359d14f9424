/*
 * Async callbacks an implementer receives when the application resumes or begins closing.
 */
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Android
{
    /// <summary>
    /// Interface.
    /// </summary>
    public interface IApplicationStateObserver
    {
        Task OnApplicationResumed();

        Task OnApplicationClosing();
    }
}
