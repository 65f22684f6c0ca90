using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace MediaManagementTool.Tests
{
    /// <summary>
    /// Test helper: an HTTP listener on a free loopback port that answers every request with the
    /// status and body the test gives, and records the paths it was asked for.
    /// </summary>
    public sealed class LocalHttpServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Filled by the listener loop on a pool thread; that loop adds under a lock on this list.
        /// </summary>
        public readonly List<string> Paths = new List<string>();
        public Uri BaseUri { get; }

        public LocalHttpServer(Func<HttpListenerRequest, (int status, string body)> answer)
        {
            // Port 0 makes the OS choose a free port. The probe is stopped before the listener
            // binds, so the port is known to be free only at that moment.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUri = new Uri($"http://127.0.0.1:{port}/");
            listener.Prefixes.Add(BaseUri.ToString());
            listener.Start();
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    // Closing the listener makes GetContext throw; returning here ends the
                    // background task.
                    try { ctx = listener.GetContext(); } catch { return; }
                    lock (Paths) Paths.Add(ctx.Request.Url.AbsolutePath);
                    var (status, body) = answer(ctx.Request);
                    // A null body is sent as an empty response.
                    var bytes = Encoding.UTF8.GetBytes(body ?? "");
                    ctx.Response.StatusCode = status;
                    ctx.Response.ContentType = "application/json";
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
            });
        }

        public void Dispose() => listener.Close();
    }
}
