using System;

/// <summary>
/// The one place that reads the APP_SERVER setting (for example http://127.0.0.1). When it is set,
/// every URL that names one of the app's own server hosts keeps its port and path and gets the
/// setting's scheme and host; unset, the URL stays as the code names it.
/// </summary>
public static class ServerSetting
{
    static readonly string[] serverHosts = { "203.0.113.10", "www.selvirel.example", "www.selvirel.cc", "192.168.190.246" };

    public static string Resolve(string url)
    {
        string setting = Environment.GetEnvironmentVariable("APP_SERVER");
        Uri uri;
        if (string.IsNullOrEmpty(setting) || !Uri.TryCreate(url, UriKind.Absolute, out uri) || Array.IndexOf(serverHosts, uri.Host) < 0)
        {
            return url;
        }
        Uri server = new Uri(setting);
        return server.Scheme + "://" + server.Host + ":" + uri.Port + uri.PathAndQuery;
    }
}
