// Stand-in for the app's web servers: the ThreeCountry book's config list and its bundles (GET /test/Android/...).
using System;
using System.IO;
using System.Net;

namespace StubServer
{
    public static class BookConfigFiles
    {
        private const string Prefix = "/test/Android/";

        // A file under files/test/Android/ is sent as it is. A bundle that GuoBaoARconfig.txt lists
        // ("file,version" lines) and that is missing here is art: it is sent empty.
        public static void Get(HttpListenerContext context)
        {
            string name = Uri.UnescapeDataString(context.Request.Url.AbsolutePath.Substring(Prefix.Length));
            string root = Path.Combine(AppServer.FilesRoot, "test", "Android");
            if (name.Length == 0 || name.Contains("/") || name.Contains("\\") || name.Contains(".."))
            {
                AppServer.NotFound(context);
                return;
            }

            string file = Path.Combine(root, name);
            string list = Path.Combine(root, "GuoBaoARconfig.txt");
            if (File.Exists(file))
                AppServer.Send(context, 200, "application/octet-stream", File.ReadAllBytes(file));
            else if (File.Exists(list) && Array.Exists(File.ReadAllLines(list), line => line.Split(',')[0] == name))
                AppServer.Send(context, 200, "application/octet-stream", new byte[0]);
            else
                AppServer.NotFound(context);
        }
    }
}
