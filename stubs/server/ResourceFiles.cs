// Stand-in for the app's web servers: the resource version lists and files (GET /HiCC/Android/...).
using System;
using System.IO;
using System.IO.Compression;
using System.Net;

namespace StubServer
{
    public static class ResourceFiles
    {
        private const string Prefix = "/HiCC/Android/";

        // A file under files/HiCC/Android/ is sent as it is. A missing file that a version.txt lists
        // (the one in its folder or in a folder above it) is art that is missing here: it is sent empty.
        public static void Get(HttpListenerContext context)
        {
            string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath.Substring(Prefix.Length));
            string root = Path.GetFullPath(Path.Combine(AppServer.FilesRoot, "HiCC", "Android"));
            string file = Path.GetFullPath(Path.Combine(root, path));

            if (path.Length == 0 || path.Contains("..") || path.Contains("\\")
                || !file.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.Ordinal))
            {
                AppServer.NotFound(context);
                return;
            }

            if (File.Exists(file))
                AppServer.Send(context, 200, "application/octet-stream", File.ReadAllBytes(file));
            else if (Directory.Exists(file) && file.EndsWith(".assetbundle", StringComparison.Ordinal))
                AppServer.Send(context, 200, "application/octet-stream", Bundle(file));
            else if (IsListed(root, path))
                AppServer.Send(context, 200, "application/octet-stream", new byte[0]);
            else
                AppServer.NotFound(context);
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

        // Whether a version.txt in the path's folder or a folder above it (up to the root) names the
        // path relative to that folder.
        private static bool IsListed(string root, string path)
        {
            string[] parts = path.Split('/');
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                string folder = Path.Combine(root, string.Join("/", parts, 0, i));
                string name = string.Join("/", parts, i, parts.Length - i);
                string list = Path.Combine(folder, "version.txt");
                if (!File.Exists(list))
                    continue;
                foreach (string line in File.ReadAllText(list).Split('\n'))
                {
                    string[] fields = line.TrimEnd('\r').Split(',');
                    if (fields.Length == 2 && fields[0] == name)
                        return true;
                }
            }
            return false;
        }
    }
}
