// Stand-in for the app's web servers: the CloudAR page models (GET /cloudAR/android/<page>.assetbundle). The models
// are art that is missing here: the model of each page that files/cloudAR/android/pages.txt names is sent empty.
using System;
using System.IO;
using System.Linq;

namespace StubServer
{
    public static class CloudARModels
    {
        private const string Prefix = "/cloudAR/android/";
        private const string Extension = ".assetbundle";

        public static void Get(System.Net.HttpListenerContext context)
        {
            string file = context.Request.Url.AbsolutePath.Substring(Prefix.Length);
            string pages = Path.Combine(AppServer.FilesRoot, "cloudAR", "android", "pages.txt");
            string page = file.EndsWith(Extension, StringComparison.Ordinal) ? file.Substring(0, file.Length - Extension.Length) : null;
            if (page != null && File.ReadAllLines(pages).Contains(page))
                AppServer.Send(context, 200, "application/octet-stream", new byte[0]);
            else
                AppServer.NotFound(context);
        }
    }
}
