/*
 * Four severity levels, ordered from Verbose (0) up to Error (3).
 */
namespace IXTADOR.IxneLio.Android.Services.Analytics
{
	/// <summary>
	/// Enum.
	/// </summary>
	public enum LogLevel
	{
		Verbose,
		Info,
		Warning,
		Error
    }
}
