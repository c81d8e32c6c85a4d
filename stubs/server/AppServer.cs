// Stand-in for the app's web servers: the listeners on 127.0.0.1 and the choice of handler by path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace StubServer
{
    public static class AppServer
    {
        // A path ending in "/" matches every path under it; any other path matches only itself.
        private static readonly KeyValuePair<string, Action<HttpListenerContext>>[] Routes =
        {
            new KeyValuePair<string, Action<HttpListenerContext>>("/appupdate/update!get", AppUpdate.Get),
            new KeyValuePair<string, Action<HttpListenerContext>>("/HiCC/Android/", ResourceFiles.Get),
            new KeyValuePair<string, Action<HttpListenerContext>>("/android/", ResourceFiles.Get),
            new KeyValuePair<string, Action<HttpListenerContext>>("/App/IOS/", ResourceFiles.Get),
            new KeyValuePair<string, Action<HttpListenerContext>>("/cloudAR/android/", ResourceFiles.Get),
            new KeyValuePair<string, Action<HttpListenerContext>>("/Authentication", Authentication.Post),
            new KeyValuePair<string, Action<HttpListenerContext>>("/index.aspx", UserApi.Post),
            new KeyValuePair<string, Action<HttpListenerContext>>("/Index.aspx", UserApi.SendCode),
            new KeyValuePair<string, Action<HttpListenerContext>>("/UploadFile.aspx", UserApi.Upload),
            new KeyValuePair<string, Action<HttpListenerContext>>("/portrait/", UserApi.Portrait),
            new KeyValuePair<string, Action<HttpListenerContext>>("/test/Android/", ResourceFiles.Get),
        };

        private static readonly object Gate = new object();
        private static readonly List<HttpListener> Listeners = new List<HttpListener>();
        private static readonly List<int> ListeningPorts = new List<int>();

        public static string FilesRoot { get; private set; }

        public static IReadOnlyList<int> Ports
        {
            get { lock (Gate) return ListeningPorts.ToArray(); }
        }

        public static void Start(string filesRoot, params int[] ports)
        {
            lock (Gate)
            {
                if (FilesRoot != null)
                    return;
                FilesRoot = Path.GetFullPath(filesRoot);

                foreach (int port in ports)
                {
                    HttpListener listener = new HttpListener();
                    listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                    try
                    {
                        listener.Start();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Server: cannot listen on port " + port + ": " + e.Message);
                        listener.Close();
                        continue;
                    }
                    Listeners.Add(listener);
                    ListeningPorts.Add(port);

                    Thread thread = new Thread(() => Listen(listener));
                    thread.IsBackground = true;
                    thread.Name = "Server port " + port;
                    thread.Start();
                }
            }
        }

        public static void Stop()
        {
            lock (Gate)
            {
                foreach (HttpListener listener in Listeners)
                    listener.Close();
                Listeners.Clear();
                ListeningPorts.Clear();
                FilesRoot = null;
            }
        }

        private static void Listen(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // the listener was closed
                }
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        private static void Serve(HttpListenerContext context)
        {
            try
            {
                Action<HttpListenerContext> handler = Choose(context.Request.Url.AbsolutePath);
                if (handler == null)
                    NotFound(context);
                else
                    handler(context);
            }
            catch (Exception e)
            {
                Console.WriteLine("Server: " + context.Request.Url + ": " + e);
                try
                {
                    Send(context, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message));
                }
                catch (Exception)
                {
                    // the answer was already under way or the client has gone
                }
            }
        }

        private static Action<HttpListenerContext> Choose(string path)
        {
            foreach (KeyValuePair<string, Action<HttpListenerContext>> route in Routes)
            {
                bool prefix = route.Key.EndsWith("/");
                if (prefix ? path.StartsWith(route.Key, StringComparison.Ordinal) : path == route.Key)
                    return route.Value;
            }
            return null;
        }

        // The urlencoded form of the request body, with the query string's fields under it.
        public static Dictionary<string, string> ReadForm(HttpListenerRequest request)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            AddFields(form, request.Url.Query.TrimStart('?'));
            if (request.HasEntityBody)
            {
                using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    AddFields(form, reader.ReadToEnd());
            }
            return form;
        }

        private static void AddFields(Dictionary<string, string> form, string encoded)
        {
            foreach (string pair in encoded.Split('&'))
            {
                if (pair.Length == 0)
                    continue;
                int equals = pair.IndexOf('=');
                string name = equals < 0 ? pair : pair.Substring(0, equals);
                string value = equals < 0 ? "" : pair.Substring(equals + 1);
                form[WebUtility.UrlDecode(name)] = WebUtility.UrlDecode(value);
            }
        }

        public static void Send(HttpListenerContext context, int status, string contentType, byte[] body)
        {
            HttpListenerResponse response = context.Response;
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        public static void NotFound(HttpListenerContext context)
        {
            Send(context, 404, "text/plain", Encoding.UTF8.GetBytes("Not Found"));
        }
    }
}
