/*
 * Extends ISocialsService with ClearCache, so a caching implementation can drop its stored
 * results.
 */
namespace IXTADOR.IxneLio.Shared.Socials
{
    public interface ISocialCacheService : ISocialsService
    {
        void ClearCache();
    }
}
