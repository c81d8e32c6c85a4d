// Stand-in for the Unity engine (UnityEngine): the built-in components and assets (rendering, audio,
// animation, physics). Nothing is drawn or heard: state that code sets is kept and read back, and the
// frame loop's time advances it (a clip plays for its length, an animator state for its length).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
        public int renderQueue { get; set; } = 2000;
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source?.shader; mainTexture = source?.mainTexture; color = source?.color ?? Color.white; }
        public Material(string contents) { }
        internal Material() { }
        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        public Color color { get; set; } = Color.white;
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
        public int renderQueue { get; set; } = 2000;
        public void SetColor(string prop, Color c) { props[prop] = c; if (prop == "_Color") color = c; }
        public Color GetColor(string prop) { return props.TryGetValue(prop, out object v) ? (Color)v : (prop == "_Color" ? color : Color.white); }
        public void SetTexture(string prop, Texture t) { props[prop] = t; if (prop == "_MainTex") mainTexture = t; }
        public Texture GetTexture(string prop) { return props.TryGetValue(prop, out object v) ? (Texture)v : (prop == "_MainTex" ? mainTexture : null); }
        public void SetFloat(string prop, float f) { props[prop] = f; }
        public float GetFloat(string prop) { return props.TryGetValue(prop, out object v) ? (float)v : 0f; }
        public void SetInt(string prop, int i) { props[prop] = (float)i; }
        public void SetVector(string prop, Vector4 v) { props[prop] = v; }
        public Vector4 GetVector(string prop) { return props.TryGetValue(prop, out object v) ? (Vector4)v : Vector4.zero; }
        public void SetTextureOffset(string prop, Vector2 offset) { props[prop + "_ST_offset"] = offset; if (prop == "_MainTex") mainTextureOffset = offset; }
        public void SetTextureScale(string prop, Vector2 scale) { props[prop + "_ST_scale"] = scale; if (prop == "_MainTex") mainTextureScale = scale; }
        public bool HasProperty(string prop) { return true; }
        public void CopyPropertiesFromMaterial(Material m) { mainTexture = m.mainTexture; color = m.color; }
    }

    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum RenderTextureFormat { ARGB32, Depth, Default = 7 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public TextureWrapMode wrapMode { get; set; }
        public FilterMode filterMode { get; set; }
        public int anisoLevel { get; set; }
    }

    /// <summary>A texture keeps its pixels; PNG is really encoded and read back.</summary>
    public class Texture2D : Texture
    {
        Color[] pixels;
        /// <summary>A blank texture: missing art loaded as a Texture2D.</summary>
        Texture2D() : this(2, 2) { }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { Resize(width, height); this.format = format; }
        public TextureFormat format { get; private set; }
        public bool Resize(int w, int h) { base.width = w; base.height = h; pixels = Enumerable.Repeat(Color.clear, Math.Max(0, w * h)).ToArray(); return true; }
        public bool Resize(int w, int h, TextureFormat f, bool mip) { format = f; return Resize(w, h); }
        public Color GetPixel(int x, int y) { return pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)]; }
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public Color[] GetPixels(int x, int y, int w, int h)
        {
            var r = new Color[w * h];
            for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) r[j * w + i] = GetPixel(x + i, y + j);
            return r;
        }
        public void SetPixels(Color[] colors) { Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length)); }
        public void SetPixels(int x, int y, int w, int h, Color[] colors)
        {
            for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) SetPixel(x + i, y + j, colors[j * w + i]);
        }
        public Color32[] GetPixels32() { return pixels.Select(c => (Color32)c).ToArray(); }
        public void SetPixels32(Color32[] colors) { SetPixels(colors.Select(c => (Color)c).ToArray()); }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        /// <summary>Nothing is rendered, so what is read from the screen is blank.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int j = 0; j < (int)source.height; j++) for (int i = 0; i < (int)source.width; i++) SetPixel(destX + i, destY + j, Color.black);
        }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { ReadPixels(source, destX, destY); }
        public byte[] EncodeToPNG() { return Png.Encode(width, height, pixels); }
        /// <summary>No JPEG codec is at hand; the image is written as PNG, which every reader here takes.</summary>
        public byte[] EncodeToJPG() { return EncodeToPNG(); }
        public byte[] EncodeToJPG(int quality) { return EncodeToPNG(); }
        public bool LoadImage(byte[] data)
        {
            if (Png.TryDecode(data, out int w, out int h, out Color[] decoded)) { base.width = w; base.height = h; pixels = decoded; return true; }
            return data != null && data.Length > 0;
        }
        public bool LoadImage(byte[] data, bool markNonReadable) { return LoadImage(data); }
    }

    static class Png
    {
        static readonly byte[] signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
        public static byte[] Encode(int w, int h, Color[] pixels)
        {
            var raw = new MemoryStream();
            for (int y = h - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < w; x++) { Color32 c = pixels[y * w + x]; raw.WriteByte(c.r); raw.WriteByte(c.g); raw.WriteByte(c.b); raw.WriteByte(c.a); }
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Fastest, true)) raw.WriteTo(zs);
            var png = new MemoryStream();
            png.Write(signature, 0, 8);
            var ihdr = new MemoryStream();
            WriteInt(ihdr, w); WriteInt(ihdr, h); ihdr.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
            Chunk(png, "IHDR", ihdr.ToArray());
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
        public static bool TryDecode(byte[] data, out int w, out int h, out Color[] pixels)
        {
            w = h = 0; pixels = null;
            if (data == null || data.Length < 33 || !data.Take(8).SequenceEqual(signature)) return false;
            w = ReadInt(data, 16); h = ReadInt(data, 20);
            if (data[24] != 8 || data[25] != 6) { pixels = new Color[w * h]; return true; }
            var idat = new MemoryStream();
            for (int p = 8; p + 8 <= data.Length;)
            {
                int len = ReadInt(data, p); string type = System.Text.Encoding.ASCII.GetString(data, p + 4, 4);
                if (type == "IDAT") idat.Write(data, p + 8, len);
                p += 12 + len;
            }
            idat.Position = 0;
            var raw = new MemoryStream();
            using (var zs = new ZLibStream(idat, CompressionMode.Decompress)) zs.CopyTo(raw);
            byte[] r = raw.ToArray();
            pixels = new Color[w * h];
            int stride = w * 4;
            byte[] prev = new byte[stride], line = new byte[stride];
            for (int row = 0; row < h; row++)
            {
                int filter = r[row * (stride + 1)];
                Array.Copy(r, row * (stride + 1) + 1, line, 0, stride);
                for (int i = 0; i < stride; i++)
                {
                    int a = i >= 4 ? line[i - 4] : 0, b = prev[i], c = i >= 4 ? prev[i - 4] : 0;
                    int add = filter == 1 ? a : filter == 2 ? b : filter == 3 ? (a + b) / 2 : filter == 4 ? Paeth(a, b, c) : 0;
                    line[i] = (byte)(line[i] + add);
                }
                for (int x = 0; x < w; x++) pixels[(h - 1 - row) * w + x] = new Color32(line[x * 4], line[x * 4 + 1], line[x * 4 + 2], line[x * 4 + 3]);
                Array.Copy(line, prev, stride);
            }
            return true;
        }
        static int Paeth(int a, int b, int c) { int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c); return pa <= pb && pa <= pc ? a : pb <= pc ? b : c; }
        static int ReadInt(byte[] d, int o) { return d[o] << 24 | d[o + 1] << 16 | d[o + 2] << 8 | d[o + 3]; }
        static void WriteInt(Stream s, int v) { s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v); }
        static void Chunk(Stream s, string type, byte[] body)
        {
            WriteInt(s, body.Length);
            byte[] t = System.Text.Encoding.ASCII.GetBytes(type);
            s.Write(t, 0, 4); s.Write(body, 0, body.Length);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in t.Concat(body)) { crc ^= b; for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1; }
            WriteInt(s, (int)~crc);
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { }
        public static RenderTexture active { get; set; }
        public bool Create() { return true; }
        public void Release() { }
    }

    public class Sprite : Object { }
    public class Mesh : Object { public Bounds bounds { get; set; } }
    public class Font : Object { }
    public class PhysicMaterial : Object { }

    public class Renderer : Component
    {
        Material[] mats;
        public bool enabled { get; set; } = true;
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        public int sortingOrder { get; set; }
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
        public Material material { get { return materials[0]; } set { materials = new[] { value }; } }
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public Material[] materials { get { return mats ?? (mats = new[] { new Material { name = name } }); } set { mats = value; } }
        public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
        public bool castShadows { get; set; }
        public bool receiveShadows { get; set; }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh { get; set; } }
    public class LineRenderer : Renderer { public void SetPosition(int i, Vector3 p) { } public void SetVertexCount(int n) { } }
    public class MeshFilter : Component { public Mesh mesh { get; set; } = new Mesh(); public Mesh sharedMesh { get { return mesh; } set { mesh = value; } } }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool isStopped { get { return !isPlaying; } }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; }
        public float duration { get; set; } = 1f;
        public float startDelay { get; set; }
        public float playbackSpeed { get; set; } = 1f;
        public void Play() { isPlaying = true; }
        public void Play(bool withChildren) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Stop(bool withChildren) { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void Clear() { }
        public void Simulate(float t) { }
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return allCameras.FirstOrDefault(c => c.CompareTag("MainCamera")); }
        }
        public static Camera current { get { return main; } }
        public static Camera[] allCameras { get { return Object.FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray(); } }
        public static int allCamerasCount { get { return allCameras.Length; } }
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float aspect { get { return (float)Screen.width / Screen.height; } set { } }
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; }
        public RenderTexture targetTexture { get; set; }
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public Rect pixelRect { get { return new Rect(0, 0, pixelWidth, pixelHeight); } set { } }
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        public bool useOcclusionCulling { get; set; }
        public bool hdr { get; set; }
        /// <summary>Nothing is drawn.</summary>
        public void Render() { }
        public void CopyFrom(Camera other)
        {
            depth = other.depth; cullingMask = other.cullingMask; fieldOfView = other.fieldOfView; orthographic = other.orthographic;
            orthographicSize = other.orthographicSize; nearClipPlane = other.nearClipPlane; farClipPlane = other.farClipPlane;
            clearFlags = other.clearFlags; backgroundColor = other.backgroundColor; targetTexture = other.targetTexture; rect = other.rect;
            transform.position = other.transform.position; transform.rotation = other.transform.rotation;
        }

        float HalfHeight(float distance) { return orthographic ? orthographicSize : distance * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2); }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float hh = HalfHeight(v.z), hw = hh * aspect;
            return transform.position + transform.rotation * new Vector3((v.x * 2 - 1) * hw, (v.y * 2 - 1) * hh, v.z);
        }
        public Vector3 WorldToViewportPoint(Vector3 world)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (world - transform.position);
            float hh = HalfHeight(local.z), hw = hh * aspect;
            if (hh == 0) return new Vector3(0.5f, 0.5f, local.z);
            return new Vector3(local.x / hw / 2 + 0.5f, local.y / hh / 2 + 0.5f, local.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z)); }
        public Vector3 WorldToScreenPoint(Vector3 w) { Vector3 v = WorldToViewportPoint(w); return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z); }
        public Vector3 ScreenToViewportPoint(Vector3 s) { return new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z); }
        public Vector3 ViewportToScreenPoint(Vector3 v) { return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z); }
        public Ray ViewportPointToRay(Vector3 v)
        {
            if (orthographic) return new Ray(ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane)), transform.forward);
            Vector3 far = ViewportToWorldPoint(new Vector3(v.x, v.y, 1f));
            return new Ray(transform.position, far - transform.position);
        }
        public Ray ScreenPointToRay(Vector3 s) { return ViewportPointToRay(ScreenToViewportPoint(s)); }
    }

    public enum LightType { Spot, Directional, Point }
    public class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Directional;
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
        public int samples { get; set; }
        public int frequency { get; set; } = 44100;
        public int channels { get; set; } = 1;
        public bool isReadyToPlay { get { return true; } }
    }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    /// <summary>No sound is heard: a clip counts as playing until its length has passed on the frame loop's clock.</summary>
    public class AudioSource : Behaviour
    {
        float startedAt = float.NaN, playLength;
        bool paused;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool mute { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public float panLevel { get; set; }
        public float spatialBlend { get; set; }
        public AudioRolloffMode rolloffMode { get; set; }
        public int priority { get; set; } = 128;
        /// <summary>Every clip played on this source, newest last (PlayOneShot included).</summary>
        public readonly List<AudioClip> Played = new List<AudioClip>();
        public float time { get { return isPlaying ? Time.time - startedAt : 0f; } set { startedAt = Time.time - value; } }
        public bool isPlaying
        {
            get
            {
                if (paused || float.IsNaN(startedAt)) return false;
                return loop || Time.time - startedAt < playLength;
            }
        }
        void Begin(AudioClip c, float delay)
        {
            if (c == null) return;
            Played.Add(c);
            startedAt = Time.time + delay;
            playLength = c.length;
            paused = false;
        }
        public void Play() { Begin(clip, 0f); }
        public void Play(ulong delay) { Begin(clip, 0f); }
        public void PlayDelayed(float delay) { Begin(clip, delay); }
        public void PlayOneShot(AudioClip c) { if (c != null) Played.Add(c); }
        public void PlayOneShot(AudioClip c, float volumeScale) { PlayOneShot(c); }
        public void Stop() { startedAt = float.NaN; paused = false; }
        public void Pause() { paused = true; }
        public void UnPause() { paused = false; }
        public static void PlayClipAtPoint(AudioClip c, Vector3 position) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public struct AnimatorStateInfo
    {
        internal string stateName;
        internal float start, stateLength, speed;
        public bool IsName(string name) { return stateName == name || (stateName != null && stateName.EndsWith("." + name)) || (name.EndsWith("." + stateName)); }
        public float normalizedTime { get { return stateLength <= 0 ? 1f : (Time.time - start) * speed / stateLength; } }
        public float length { get { return stateLength; } }
        public bool loop { get; internal set; }
        public int nameHash { get { return stateName?.GetHashCode() ?? 0; } }
        public int shortNameHash { get { return nameHash; } }
        public int fullPathHash { get { return nameHash; } }
        public bool IsTag(string tag) { return false; }
    }

    public class RuntimeAnimatorController : Object { }
    public enum AnimatorCullingMode { AlwaysAnimate, BasedOnRenderers }

    /// <summary>No animation runs: the current state is the one last played, and its time runs with the frame loop (one second a state).</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        AnimatorStateInfo state = new AnimatorStateInfo { stateName = "", start = 0, stateLength = 1f, speed = 1f };
        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public bool applyRootMotion { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public void Play(string stateName) { Play(stateName, -1, 0f); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = new AnimatorStateInfo { stateName = stateName, stateLength = 1f, speed = speed == 0 ? 1f : speed, start = Time.time - (float.IsInfinity(normalizedTime) ? 0 : normalizedTime) };
        }
        public void CrossFade(string stateName, float duration) { Play(stateName); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return state; }
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layer) { return state; }
        public bool IsInTransition(int layer) { return false; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0f; }
        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters.Remove(name); }
        public void Rebind() { }
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public class AnimationClip : Object { public float length { get; set; } = 1f; public WrapMode wrapMode { get; set; } }
    public class AnimationState
    {
        public string name { get; internal set; }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public float normalizedTime { get; set; }
        public float length { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public bool enabled { get; set; }
        public float weight { get; set; }
        public AnimationClip clip { get; set; }
    }

    /// <summary>The legacy Animation component: the clip played counts as playing for its length.</summary>
    public class Animation : Behaviour, System.Collections.IEnumerable
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing; float startedAt;
        public AnimationClip clip { get; set; }
        public WrapMode wrapMode { get; set; }
        public bool playAutomatically { get; set; } = true;
        public AnimationState this[string name]
        {
            get { if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name }; return s; }
        }
        public bool isPlaying { get { return playing != null && IsPlaying(playing); } }
        public bool IsPlaying(string name)
        {
            if (playing != name) return false;
            AnimationState s = this[name];
            return s.wrapMode == WrapMode.Loop || wrapMode == WrapMode.Loop || (Time.time - startedAt) * Math.Abs(s.speed == 0 ? 1 : s.speed) < s.length;
        }
        public bool Play() { return Play(clip != null ? clip.name : "default"); }
        public bool Play(string name) { playing = name; startedAt = Time.time; return true; }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string name, PlayMode mode) { return Play(name); }
        public void CrossFade(string name) { Play(name); }
        public void CrossFade(string name, float fadeLength) { Play(name); }
        public AnimationState PlayQueued(string name) { Play(name); return this[name]; }
        public void Stop() { playing = null; }
        public void Stop(string name) { if (playing == name) playing = null; }
        public void Sample() { }
        public AnimationClip GetClip(string name) { return new AnimationClip { name = name }; }
        public int GetClipCount() { return states.Count; }
        public void AddClip(AnimationClip c, string name) { this[name].clip = c; }
        public System.Collections.IEnumerator GetEnumerator() { return states.Values.ToList().GetEnumerator(); }
    }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public PhysicMaterial material { get; set; }
        internal virtual Bounds LocalBounds { get { return new Bounds(Vector3.zero, Vector3.one); } }
        public Bounds bounds { get { Bounds b = LocalBounds; return new Bounds(transform.TransformPoint(b.center), Vector3.Scale(transform.lossyScale, b.size)); } }
        public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            if (!bounds.IntersectRay(ray, out float d) || d > maxDistance) return false;
            hit = new RaycastHit { collider = this, distance = d, point = ray.GetPoint(d) };
            return true;
        }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Bounds LocalBounds { get { return new Bounds(center, size); } }
    }
    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal override Bounds LocalBounds { get { return new Bounds(center, Vector3.one * radius * 2); } }
    }
    public class CapsuleCollider : Collider { public Vector3 center { get; set; } public float radius { get; set; } = 0.5f; public float height { get; set; } = 2f; }
    public class MeshCollider : Collider { public Mesh sharedMesh { get; set; } }
    public class BoxCollider2D : Collider { public Vector2 size { get; set; } = Vector2.one; }
    public class Collider2D : Collider { }
    public class CharacterController : Collider
    {
        public bool isGrounded { get { return true; } }
        public Vector3 velocity { get; private set; }
        public CollisionFlags Move(Vector3 motion) { transform.position += motion; velocity = motion / Time.deltaTime; return CollisionFlags.None; }
        public bool SimpleMove(Vector3 speed) { Move(speed * Time.deltaTime); return true; }
    }
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public float mass { get; set; } = 1f;
        public void AddForce(Vector3 force) { velocity += force / mass; }
        public void AddForce(Vector3 force, ForceMode mode) { AddForce(force); }
        public void AddTorque(Vector3 torque) { }
        public void MovePosition(Vector3 p) { transform.position = p; }
        public void MoveRotation(Quaternion r) { transform.rotation = r; }
    }
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    public class Collision
    {
        public Collider collider { get; set; }
        public GameObject gameObject { get { return collider?.gameObject; } }
        public Transform transform { get { return collider?.transform; } }
        public Vector3 relativeVelocity { get; set; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Transform transform { get { return collider?.transform; } }
        public Rigidbody rigidbody { get { return collider?.GetComponent<Rigidbody>(); } }
        public Vector2 textureCoord { get; set; }
    }

    /// <summary>Rays are tested against the enabled colliders of active objects, as boxes around them.</summary>
    public static class Physics
    {
        public const int DefaultRaycastLayers = ~4;
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray, out hit, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, float maxDistance) { return Raycast(ray, out RaycastHit _, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, float maxDistance, int layerMask) { return Raycast(ray, out RaycastHit _, maxDistance, layerMask); }
        public static bool Raycast(Ray ray) { return Raycast(ray, out RaycastHit _); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { return Raycast(new Ray(origin, direction), maxDistance); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            RaycastHit[] all = RaycastAll(ray, maxDistance, layerMask);
            hit = all.FirstOrDefault();
            return all.Length > 0;
        }
        public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray, float.PositiveInfinity, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) { return RaycastAll(ray, maxDistance, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
                if (c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && c.Raycast(ray, out RaycastHit h, maxDistance)) hits.Add(h);
            return hits.OrderBy(h => h.distance).ToArray();
        }
    }
}
