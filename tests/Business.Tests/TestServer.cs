using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business2;

namespace Business.Tests
{
    /// <summary>
    /// A small HTTP listener on a free 127.0.0.1 port. It answers every request with the status and
    /// body that Respond gives, and keeps the last request it received.
    /// </summary>
    public class TestServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public Func<string, (int Status, string Body)> Respond = url => (200, "{}");

        public string Method, RawUrl, Body;

        public NameValueCollection Headers;

        public TestServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            Uri = $"http://127.0.0.1:{port}/";
            listener.Prefixes.Add(Uri);
            listener.Start();
            Task.Run(Serve);

            // The services build their URLs from the shared connection's uri, read from the embedded
            // configuration; the test points that one field at this listener.
            PMGlobals.CreateInstance(PMConstants.PlatformId.ANDROID);
            PointAt(Uri);
        }

        public void PointAt(string uri)
        {
            typeof(ConnectionManager).GetField("uri").SetValue(ConnectionManager.GetInstance(), uri);
        }

        public string Uri { get; }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }

                Method = context.Request.HttpMethod;
                RawUrl = context.Request.RawUrl;
                Headers = new NameValueCollection(context.Request.Headers);
                using (var reader = new StreamReader(context.Request.InputStream))
                    Body = await reader.ReadToEndAsync();

                var (status, body) = Respond(RawUrl);
                context.Response.StatusCode = status;
                var bytes = Encoding.UTF8.GetBytes(body);
                await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
