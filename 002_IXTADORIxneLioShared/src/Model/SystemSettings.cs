/*
 * Holds the platform type given at construction; App stores it statically and passes it to
 * platform-dependent services.
 */
namespace IXTADOR.IxneLio.Shared.Model
{
	using IXTADOR.IxneLio.Shared.Business;

	public class SystemSettings
	{
		public SystemSettings(Platforms platformType)
		{
			PlatformType = platformType;
		}

		public Platforms PlatformType
		{
			get;
			protected set;
		}
	}
}
