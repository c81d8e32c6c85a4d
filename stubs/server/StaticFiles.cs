// Stand-in for the app's web servers: plain files at fixed addresses (GET or HEAD), such as the animal-pack
// list /android/AnimalVersion.xml and the queue downloader's /App/IOS/ files.
using System;
using System.IO;
using System.Net;

namespace StubServer
{
    public static class StaticFiles
    {
        // The file at the request's path under files/ is sent as it is; anything else is not found.
        public static void Get(HttpListenerContext context)
        {
            string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
            string file = Path.GetFullPath(Path.Combine(AppServer.FilesRoot, path));
            if (path.Contains("..") || !file.StartsWith(AppServer.FilesRoot + Path.DirectorySeparatorChar, StringComparison.Ordinal) || !File.Exists(file))
            {
                AppServer.NotFound(context);
                return;
            }
            byte[] body = File.ReadAllBytes(file);
            if (context.Request.HttpMethod == "HEAD")
            {
                context.Response.ContentLength64 = body.Length;
                context.Response.Close();
                return;
            }
            AppServer.Send(context, 200, "application/octet-stream", body);
        }
    }
}
