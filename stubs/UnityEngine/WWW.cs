// Stand-in for the Unity engine (UnityEngine): WWW, WWWForm, AssetBundle, Resources and TextAsset.
// http(s) requests really go out (the app's server setting points them at this machine), file:// reads the
// file. Art is missing: a bundle, texture or clip is a blank object named after the asset. Data (text) is real.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(100) };
        static readonly List<WWW> pending = new List<WWW>();
        readonly Task task;
        byte[] data = new byte[0];
        string failure;
        Dictionary<string, string> headers = new Dictionary<string, string>();

        public string url { get; private set; }

        public WWW(string url) : this(url, (byte[])null, (Dictionary<string, string>)null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, (Dictionary<string, string>)null) { }
        public WWW(string url, byte[] postData, Hashtable headers)
            : this(url, postData, headers?.Cast<DictionaryEntry>().ToDictionary(e => e.Key.ToString(), e => e.Value.ToString())) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> requestHeaders)
        {
            this.url = url;
            string target = ServerSetting.Resolve(url);
            task = target.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? Task.Run(() => ReadFile(target)) : Fetch(target, postData, requestHeaders);
            lock (pending) pending.Add(this);
        }

        void ReadFile(string target)
        {
            string path = target.Substring(5);
            while (path.StartsWith("//")) path = path.Substring(1);
            if (File.Exists(path)) data = File.ReadAllBytes(path);
            else failure = "Couldn't open file " + path;
        }

        async Task Fetch(string target, byte[] postData, Dictionary<string, string> requestHeaders)
        {
            try
            {
                var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, target);
                if (postData != null)
                {
                    request.Content = new ByteArrayContent(postData);
                    string type = requestHeaders != null && requestHeaders.TryGetValue("Content-Type", out string t) ? t : "application/x-www-form-urlencoded";
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", type);
                }
                using (HttpResponseMessage response = await client.SendAsync(request))
                {
                    data = await response.Content.ReadAsByteArrayAsync();
                    foreach (var h in response.Headers.Concat(response.Content.Headers)) headers[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                    if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (HttpRequestException) { failure = "couldn't connect to host"; }
            catch (TaskCanceledException) { failure = "Operation timed out"; }
            catch (UriFormatException) { failure = "<url> malformed"; }
        }

        void Wait() { try { task.Wait(); } catch (AggregateException) { } }

        public bool isDone { get { return task.IsCompleted; } }
        public float progress { get { return isDone ? 1f : 0f; } }
        public float uploadProgress { get { return isDone ? 1f : 0f; } }
        public int bytesDownloaded { get { return isDone ? data.Length : 0; } }
        public int size { get { return bytes.Length; } }
        public string error { get { Wait(); return failure; } }
        public byte[] bytes { get { Wait(); return data; } }
        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }
        public Dictionary<string, string> responseHeaders { get { Wait(); return headers; } }
        string AssetName { get { return Path.GetFileNameWithoutExtension(url.Split('?')[0]); } }
        public AssetBundle assetBundle { get { return error == null ? new AssetBundle { name = AssetName, bytes = data } : null; } }
        public Texture2D texture { get { Texture2D t = new Texture2D(2, 2) { name = AssetName }; t.LoadImage(bytes); return t; } }
        public Texture2D textureNonReadable { get { return texture; } }
        public AudioClip audioClip { get { return error == null ? new AudioClip { name = AssetName } : null; } }
        public AudioClip GetAudioClip(bool threeD) { return audioClip; }
        public AudioClip GetAudioClip(bool threeD, bool stream) { return audioClip; }
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType type) { return audioClip; }
        public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(bytes); }
        public void Dispose() { }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s); }

        /// <summary>While requests are out, a frame waits for one of them for up to a frame's time, as a real frame would last.</summary>
        internal static void WaitForAny(TimeSpan limit)
        {
            Task[] open;
            lock (pending) { pending.RemoveAll(w => w.isDone); open = pending.Select(w => w.task).ToArray(); }
            if (open.Length > 0) Task.WaitAny(open, limit);
        }
        internal static void Reset() { lock (pending) pending.Clear(); }
    }

    public enum AudioType { UNKNOWN, ACC, AIFF, MPEG = 13, OGGVORBIS = 14, WAV = 20 }

    public sealed class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        readonly List<(string field, byte[] bytes, string file, string mime)> files = new List<(string, byte[], string, string)>();
        readonly string boundary = "----StandInBoundary" + Guid.NewGuid().ToString("N");

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, "file.dat", "application/octet-stream"); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, "application/octet-stream"); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) { files.Add((fieldName, contents, fileName, mimeType)); }

        public Dictionary<string, string> headers
        {
            get
            {
                return new Dictionary<string, string> { { "Content-Type", files.Count == 0 ? "application/x-www-form-urlencoded" : "multipart/form-data; boundary=" + boundary } };
            }
        }

        public byte[] data
        {
            get
            {
                if (files.Count == 0)
                    return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => WWW.EscapeURL(f.Key) + "=" + WWW.EscapeURL(f.Value))));
                var ms = new MemoryStream();
                void Write(string s) { byte[] b = Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); }
                foreach (var f in fields) Write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n" + f.Value + "\r\n");
                foreach (var f in files)
                {
                    Write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.field + "\"; filename=\"" + f.file + "\"\r\nContent-Type: " + f.mime + "\r\n\r\n");
                    ms.Write(f.bytes, 0, f.bytes.Length);
                    Write("\r\n");
                }
                Write("--" + boundary + "--\r\n");
                return ms.ToArray();
            }
        }
    }

    public class TextAsset : Object
    {
        public TextAsset() { }
        public TextAsset(string text) { bytes = Encoding.UTF8.GetBytes(text); }
        public byte[] bytes { get; internal set; } = new byte[0];
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public override string ToString() { return text; }
    }

    /// <summary>An asset bundle. The bundles' art is missing: what is loaded from one is a blank object named after the asset.</summary>
    public sealed class AssetBundle : Object
    {
        internal byte[] bytes = new byte[0];
        bool unloaded;

        public Object mainAsset { get { return Load(name); } }
        public bool isStreamedSceneAssetBundle { get { return false; } }
        public bool Contains(string assetName) { return true; }
        public Object Load(string assetName) { return Load(assetName, typeof(GameObject)); }
        public Object Load(string assetName, Type type)
        {
            if (unloaded) return null;
            if (type == typeof(TextAsset)) return new TextAsset { name = assetName, bytes = Text(assetName) };
            return Host.Placeholder(assetName, type);
        }
        /// <summary>Data in a bundle: a bundle file that is a zip holds its text assets as entries named after them
        /// (with any extension). Other bundles hold none, and a text asset from them is empty.</summary>
        byte[] Text(string assetName)
        {
            if (bytes.Length < 4 || bytes[0] != 'P' || bytes[1] != 'K') return new byte[0];
            using (var zip = new System.IO.Compression.ZipArchive(new MemoryStream(bytes)))
            {
                var entry = zip.Entries.FirstOrDefault(e => Path.GetFileNameWithoutExtension(e.FullName) == assetName);
                if (entry == null) return new byte[0];
                using (Stream s = entry.Open())
                using (var copy = new MemoryStream()) { s.CopyTo(copy); return copy.ToArray(); }
            }
        }
        public T Load<T>(string assetName) where T : Object { return (T)Load(assetName, typeof(T)); }
        public Object LoadAsset(string assetName) { return Load(assetName); }
        public Object LoadAsset(string assetName, Type type) { return Load(assetName, type); }
        public T LoadAsset<T>(string assetName) where T : Object { return Load<T>(assetName); }
        public AssetBundleRequest LoadAsync(string assetName, Type type) { return new AssetBundleRequest { asset = Load(assetName, type) }; }
        public AssetBundleRequest LoadAssetAsync(string assetName, Type type) { return LoadAsync(assetName, type); }
        /// <summary>A blank bundle lists no assets.</summary>
        public Object[] LoadAll() { return new Object[0]; }
        public Object[] LoadAll(Type type) { return new Object[0]; }
        public Object[] LoadAllAssets() { return new Object[0]; }
        public string[] GetAllAssetNames() { return new string[0]; }
        public void Unload(bool unloadAllLoadedObjects) { unloaded = true; }

        public static AssetBundleCreateRequest CreateFromMemory(byte[] binary) { return new AssetBundleCreateRequest { assetBundle = CreateFromMemoryImmediate(binary) }; }
        public static AssetBundle CreateFromMemoryImmediate(byte[] binary) { return binary == null ? null : new AssetBundle { name = "bundle", bytes = binary }; }
        public static AssetBundle LoadFromMemory(byte[] binary) { return CreateFromMemoryImmediate(binary); }
        public static AssetBundle CreateFromFile(string path) { return LoadFromFile(path); }
        public static AssetBundle LoadFromFile(string path)
        {
            return File.Exists(path) ? new AssetBundle { name = Path.GetFileNameWithoutExtension(path), bytes = File.ReadAllBytes(path) } : null;
        }
    }

    public sealed class AssetBundleCreateRequest : AsyncOperation { public AssetBundle assetBundle { get; internal set; } }
    public sealed class AssetBundleRequest : AsyncOperation { public Object asset { get; internal set; } }
    public sealed class ResourceRequest : AsyncOperation { public Object asset { get; internal set; } }

    /// <summary>Unity's Resources: the app's data files lie under src/Resources; art there is missing and loads as a blank placeholder.</summary>
    public static class Resources
    {
        static readonly string[] textExtensions = { ".txt", ".xml", ".json", ".csv", ".bytes", ".html", ".htm", ".yaml" };

        public static Object Load(string path) { return Load(path, null); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type)
        {
            if (type == null || type == typeof(Object) || type == typeof(TextAsset))
            {
                foreach (string ext in textExtensions)
                {
                    string file = Path.Combine(Host.ResourcesRoot, path + ext);
                    if (File.Exists(file)) return new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(file) };
                }
                if (type == typeof(TextAsset)) return null;
            }
            return Host.Placeholder(Path.GetFileName(path), type);
        }
        public static ResourceRequest LoadAsync(string path) { return new ResourceRequest { asset = Load(path) }; }
        public static ResourceRequest LoadAsync(string path, Type type) { return new ResourceRequest { asset = Load(path, type) }; }
        public static Object[] LoadAll(string path) { return new Object[0]; }
        public static Object[] LoadAll(string path, Type type) { return new Object[0]; }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
        public static void UnloadAsset(Object asset) { }
    }
}
