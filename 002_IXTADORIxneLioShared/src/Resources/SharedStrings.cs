/*
 * Every constant's value is its own identifier, produced by nameof, so these strings can be passed
 * wherever a translation key is expected without keeping a separate table of key texts.
 */
namespace IXTADOR.IxneLio.Shared.Resources
{
	/// <summary>
	/// Keys of the shared error texts; the texts are in the translations.
	/// </summary>
	public static class SharedStrings
	{
		/// <summary>
		/// Renaming a constant also changes the key it stands for, so the matching translation
		/// entries must be renamed with it.
		/// </summary>
		public const string UndefinedError = nameof(UndefinedError);
		public const string SessionExpired = nameof(SessionExpired);
		public const string NetworkError = nameof(NetworkError);
		public const string EmailUnknown = nameof(EmailUnknown);
		public const string PasswordNotGood = nameof(PasswordNotGood);
		public const string EmailInUse = nameof(EmailInUse);
		public const string NicknameNotGood = nameof(NicknameNotGood);
		public const string NicknameInUse = nameof(NicknameInUse);
		public const string InternalError = nameof(InternalError);
		public const string UnauthorizedLogin = nameof(UnauthorizedLogin);
	}
}
