/*
 * Caches suggested users. Every key triggers the same parameterless suggestions call, since
 * neither user id is passed on, and follow, block and other updates keep the base handling.
 */
using IXTADOR.IxneLio.Shared.Business;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Socials
{
	public class SearchResultsDictionaryCache : UserConnectionsResultCacheDictionaryBase
	{
		public SearchResultsDictionaryCache(ISocialsService service) : base(service) { }

	    public override async Task<DictionaryUserConnectionsResult> GetDataFromService (string userId, string onBehalfOfUserId)
		{
			return await service.GetSuggestions();
		}
    }
}
