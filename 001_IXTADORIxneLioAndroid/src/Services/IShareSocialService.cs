namespace IXTADOR.IxneLio.Android.Services
{
	/// <summary>
	/// Marks the social services the share screen can post through.
	/// </summary>
	public interface IShareSocialService
	{
	}
}
