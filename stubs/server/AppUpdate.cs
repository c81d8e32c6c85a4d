// Stand-in for the app's web servers: the app-version check (POST /appupdate/update!get).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;

namespace StubServer
{
    public static class AppUpdate
    {
        // Answers {"version":...,"url":...} for the form's packname, from files/appupdate/versions.txt
        // (lines "packname,version,url").
        public static void Get(HttpListenerContext context)
        {
            Dictionary<string, string> form = AppServer.ReadForm(context.Request);
            string packname;
            form.TryGetValue("packname", out packname);

            string versions = Path.Combine(AppServer.FilesRoot, "appupdate", "versions.txt");
            if (packname != null && File.Exists(versions))
            {
                foreach (string line in File.ReadAllLines(versions))
                {
                    string[] fields = line.Split(',', 3);
                    if (fields.Length == 3 && fields[0] == packname)
                    {
                        Dictionary<string, string> answer = new Dictionary<string, string>();
                        answer["version"] = fields[1];
                        answer["url"] = fields[2];
                        byte[] body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer));
                        AppServer.Send(context, 200, "application/json; charset=utf-8", body);
                        return;
                    }
                }
            }
            AppServer.NotFound(context);
        }
    }
}
