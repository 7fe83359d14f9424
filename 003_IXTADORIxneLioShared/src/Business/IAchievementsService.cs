using System.Threading.Tasks;  //For config of api and saving sessions

namespace IXTADOR.IxneLio.Shared.Business
{
	public interface IAchievementsService
	{
		/// <summary>
		/// A blank userId gives a null result; language and onBehalfOfUserId are optional.
		/// </summary>
		Task<AchievementsResult> GetAchievements(string userId, string onBehalfOfUserId = null, string language = null);
	}
}
