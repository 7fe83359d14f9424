using System;

namespace IXTADOR.IxneLio.Shared.Messages
{
	/// <summary>
	/// Holds the handler of one kind of received event, named by its delegate type, so that
	/// platform callbacks can reach shared code.
	/// </summary>
	public static class EventHelper<T> where T : Delegate
	{
		public static T OnReceivedDelegate { get; set; }

		/// <summary>
		/// Does nothing while no handler is set.
		/// </summary>
		public static void OnReceivedDelegateInvoke(EventArgs args)
		{
			OnReceivedDelegate?.DynamicInvoke(null, args);
		}
	}
}
