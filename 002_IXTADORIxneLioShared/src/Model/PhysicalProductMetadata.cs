using Newtonsoft.Json;
using IXTADOR.IxneLio.Shared.Extensions;

namespace IXTADOR.IxneLio.Shared.Model
{
	public class PhysicalProductMetadata : IProductMetaData
	{
		[JsonProperty("url")]
		public string Url { get; set; }

		/// <summary>
		/// Valid only when a non-empty url was supplied.
		/// </summary>
		public bool IsValid() => !Url.IsNullOrEmpty();
	}
}
