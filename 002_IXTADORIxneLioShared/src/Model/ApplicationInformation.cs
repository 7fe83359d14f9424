/*
 * Holds the app's version and version name for IApplicationInformation; the constructor sets both,
 * and afterwards only subclasses can change them.
 */
namespace IXTADOR.IxneLio.Shared.Model
{
	public class ApplicationInformation : IXTADOR.IxneLio.Shared.Business.IApplicationInformation
	{
		public string Version { get; protected set; }
		public string VersionName { get; protected set; }

		public ApplicationInformation(string version, string versionName)
		{
			this.Version = version;
			this.VersionName = versionName;
		}
	}
}
