// Stand-in for the app's web servers: the files they serve (GET or HEAD): the resource version lists and files
// (/HiCC/Android/...), the ThreeCountry config and bundles (/test/Android/), the CloudAR page models
// (/cloudAR/android/), the animal-pack list (/android/) and the queue downloader's files (/App/IOS/).
using System;
using System.IO;
using System.IO.Compression;
using System.Net;

namespace StubServer
{
    public static class ResourceFiles
    {
        // The lists that name a folder's files, in lines "file,version".
        private static readonly string[] Lists = { "version.txt", "GuoBaoARconfig.txt" };

        // A file under files/ at the request's path is sent as it is. A missing file that a list names
        // (the one in its folder or in a folder above it) is art that is missing here: it is sent empty.
        public static void Get(HttpListenerContext context)
        {
            string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
            string root = Path.GetFullPath(AppServer.FilesRoot);
            string file = Path.GetFullPath(Path.Combine(root, path));

            if (path.Length == 0 || path.Contains("..") || path.Contains("\\")
                || !file.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.Ordinal))
            {
                AppServer.NotFound(context);
                return;
            }

            byte[] body;
            if (File.Exists(file))
                body = File.ReadAllBytes(file);
            else if (Directory.Exists(file) && file.EndsWith(".assetbundle", StringComparison.Ordinal))
                body = Bundle(file);
            else if (IsListed(root, path))
                body = new byte[0];
            else
            {
                AppServer.NotFound(context);
                return;
            }
            if (context.Request.HttpMethod == "HEAD")
            {
                context.Response.ContentLength64 = body.Length;
                context.Response.Close();
                return;
            }
            AppServer.Send(context, 200, "application/octet-stream", body);
        }

        // A bundle of text assets is kept here as a folder "<name>.assetbundle" of text files; it is
        // sent as a zip with one entry per file, named after the file (what the engine stand-in reads
        // as a bundle).
        private static byte[] Bundle(string folder)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
                    foreach (string file in Directory.GetFiles(folder))
                        zip.CreateEntryFromFile(file, Path.GetFileName(file));
                return stream.ToArray();
            }
        }

        // Whether a list in the path's folder or a folder above it (up to the root) names the path
        // relative to that folder.
        private static bool IsListed(string root, string path)
        {
            string[] parts = path.Split('/');
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                string folder = Path.Combine(root, string.Join("/", parts, 0, i));
                string name = string.Join("/", parts, i, parts.Length - i);
                foreach (string list in Lists)
                {
                    string listFile = Path.Combine(folder, list);
                    if (!File.Exists(listFile))
                        continue;
                    foreach (string line in File.ReadAllText(listFile).Split('\n'))
                    {
                        string[] fields = line.TrimEnd('\r').Split(',');
                        if (fields.Length == 2 && fields[0] == name)
                            return true;
                    }
                }
            }
            return false;
        }
    }
}
