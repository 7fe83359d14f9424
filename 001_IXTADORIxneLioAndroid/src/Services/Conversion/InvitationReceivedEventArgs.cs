using System;

namespace IXTADOR.IxneLio.Shared.Services.Conversion
{
	public delegate void InvitationReceivedDelegate(object sender, InvitationReceivedEventArgs e);

	/// <summary>
	/// Carries the deep link of an invitation the app was opened with.
	/// </summary>
	public class InvitationReceivedEventArgs : EventArgs
	{
		public InvitationReceivedEventArgs(string invitationLink)
		{
			InvitationLink = invitationLink;
		}

		public string InvitationLink { get; private set; }
	}
}
