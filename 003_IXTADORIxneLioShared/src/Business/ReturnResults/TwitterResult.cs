using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.Business.ReturnResults
{
    /// <summary>
    /// Feed items of the news or Twitter feed.
    /// </summary>
    public class TwitterResult<T> : ServiceResult
    {
        public List<T> TwitterFeed { get; set; }
    }
}
