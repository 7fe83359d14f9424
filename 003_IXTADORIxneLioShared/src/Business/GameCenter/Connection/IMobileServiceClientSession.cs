/*
 * Exposes a mobile service client through a session object that the caller disposes once finished
 * with it.
 */
using System;
using Microsoft.WindowsAzure.MobileServices;

namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Connection
{
    public interface IMobileServiceClientSession : IDisposable
    {
        IMobileServiceClient MobileServiceClient { get; }
    }
}
