/*
 * Wraps three event calls: GET 'allevents', GET 'userevents' with a fixed liveEventVersion query
 * value, and POST 'joinevent' with the event id and metadata.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.CustomApi;

using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business2
{
	public class EventService : BaseService
	{
		public async Task<AllEventsResult> AllEvents()
		{
			return await this.Get<AllEventsResult>(this.CreateUrl("allevents"));
		}

		public async Task<EventResult> UserEvents()
		{
			var urlParams = new Dictionary<string, object>();

			urlParams.Add("liveEventVersion", "1.0.0");

			return await this.Get<EventResult>(this.CreateUrl("userevents", urlParams));
		}

		public async Task<JoinEventResult> JoinEvent(string eventId, string metadata = "")
		{
			// Serialized as {"Id":…,"MetaData":…}; when metadata is omitted, it is sent as an
			// empty string.
			var data = new { Id = eventId, MetaData = metadata };

			return await this.Post<JoinEventResult>(this.CreateUrl("joinevent"), this.PrepareContent(data));
		}
	}
}
