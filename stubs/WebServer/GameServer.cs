// Stand-in for the game's servers (content, support e-mail, connectivity probe): an HTTP server on 127.0.0.1 and a
// free port. GET /<host>/<path> serves <Content>/<host>/<path> (Content: <AppContext.BaseDirectory>/content unless set;
// a path ending in "/" serves its index.html) or answers 404; POST is answered 200. Every request is kept in Requests;
// every answer has a Date.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace StandIn
{
    public static class GameServer
    {
        public record Request(string Method, string Path, string Query, string Body);

        static readonly List<Request> requests = new();
        static HttpListener listener;

        public static string BaseAddress { get; private set; }

        public static string Content { get; set; } = Path.Combine(AppContext.BaseDirectory, "content");

        public static IReadOnlyList<Request> Requests { get { lock (requests) return requests.ToArray(); } }

        public static string Start()
        {
            if (listener != null) return BaseAddress;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseAddress = "http://127.0.0.1:" + port;
            listener = new HttpListener();
            listener.Prefixes.Add(BaseAddress + "/");
            listener.Start();
            var l = listener;
            Task.Run(async () =>
            {
                while (l.IsListening)
                {
                    HttpListenerContext c;
                    try { c = await l.GetContextAsync(); } catch { return; }
                    Answer(c);
                }
            });
            return BaseAddress;
        }

        public static void Stop()
        {
            listener?.Close();
            listener = null;
            BaseAddress = null;
        }

        static void Answer(HttpListenerContext c)
        {
            var q = c.Request;
            string path = Uri.UnescapeDataString(q.Url.AbsolutePath), body = new StreamReader(q.InputStream).ReadToEnd();
            lock (requests) requests.Add(new Request(q.HttpMethod, path, q.Url.Query.TrimStart('?'), body));
            var r = c.Response;
            r.KeepAlive = false;
            r.Headers["Date"] = DateTime.UtcNow.ToString("r");
            string file = Content + (path.EndsWith("/") ? path + "index.html" : path);
            if (q.HttpMethod == "GET")
            {
                if (File.Exists(file)) r.OutputStream.Write(File.ReadAllBytes(file));
                else r.StatusCode = 404;
            }
            r.Close();
        }
    }
}
