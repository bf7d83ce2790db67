using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Tests.OrgJsoup
{
    /// <summary>
    /// An HTTP server on 127.0.0.1 for jsoup to fetch from: each path in Pages answers with its
    /// HTML, /echo answers with what the request carried, any other path with 404.
    /// </summary>
    public sealed class LoopbackServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();

        public LoopbackServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = $"http://127.0.0.1:{port}/";
            listener.Prefixes.Add(Url);
            listener.Start();
            Task.Run(Serve);
        }

        public string Url { get; }

        public Dictionary<string, string> Pages { get; } = new Dictionary<string, string>();

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); } catch { return; }
                var request = context.Request;
                string html;
                if (request.Url.AbsolutePath == "/echo")
                    html = $"<p id=cookie>{request.Headers["Cookie"]}</p><p id=query>{request.Url.Query}</p>"
                         + $"<p id=agent>{request.UserAgent}</p><p id=referrer>{request.Headers["Referer"]}</p>";
                else if (!Pages.TryGetValue(request.Url.AbsolutePath, out html))
                    context.Response.StatusCode = 404;
                byte[] body = Encoding.UTF8.GetBytes(html ?? "not found");
                context.Response.ContentType = "text/html; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public void Dispose() => listener.Close();
    }

    /// <summary>
    /// The Java VM is one per process: every test that calls into it runs in this collection.
    /// </summary>
    [CollectionDefinition("Java VM")]
    public class JavaVmCollection : ICollectionFixture<LoopbackServer>
    {
    }
}
