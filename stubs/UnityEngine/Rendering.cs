// Stand-in for the Unity engine's cameras (real projection between world, viewport and screen points) and
// its rendering, lighting, GUI, audio, particle and animation components, which are inert: they hold the
// values the scripts set and draw or play nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Camera maps points through a perspective or orthographic view: viewport coordinates run from
    /// 0 to 1 across rect, and screen coordinates scale them by pixelRect, which is rect multiplied
    /// by the Screen size. For example, with an 800x600 screen and the full rect, viewport (0.5,
    /// 0.5) becomes screen (400, 300). Renderer and MeshFilter keep the shared object until the
    /// instance accessor is first read, and from then on they hold their own copy.
    /// </summary>
    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }
    public enum TransparencySortMode { Default, Perspective, Orthographic }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public enum LightType { Spot, Directional, Point, Area }
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, orthographicSize = 5, depth;
        public bool orthographic;
        public Rect rect = new Rect(0, 0, 1, 1);
        public Color backgroundColor = Color.black;
        public int cullingMask = -1, eventMask = -1;
        public TransparencySortMode transparencySortMode;
        public DepthTextureMode depthTextureMode;
        float? aspectOverride;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Rect pixelRect
        {
            get => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
            set => rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height);
        }
        public int pixelWidth => (int)pixelRect.width;
        public int pixelHeight => (int)pixelRect.height;
        public float aspect
        {
            get => aspectOverride ?? (pixelRect.height > 0 ? pixelRect.width / pixelRect.height : 1);
            set => aspectOverride = value;
        }

        // half sizes of the view at distance z in front of the camera
        Vector2 HalfView(float z)
        {
            float h = orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector2(h * aspect, h);
        }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            Vector2 half = HalfView(local.z);
            if (!orthographic && Math.Abs(local.z) < 1e-6f) half = HalfView(1e-6f);
            return new Vector3(0.5f + local.x / (2 * half.x), 0.5f + local.y / (2 * half.y), local.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector2 half = HalfView(v.z);
            var local = new Vector3((v.x - 0.5f) * 2 * half.x, (v.y - 0.5f) * 2 * half.y, v.z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 ViewportToScreenPoint(Vector3 v) { Rect r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
        public Vector3 ScreenToViewportPoint(Vector3 s) { Rect r = pixelRect; return new Vector3((s.x - r.x) / r.width, (s.y - r.y) / r.height, s.z); }
        public Vector3 WorldToScreenPoint(Vector3 p) => ViewportToScreenPoint(WorldToViewportPoint(p));
        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(ScreenToViewportPoint(s));
    }

    public class Shader : Object
    {
        /// <summary>
        /// Always returns a new shader carrying the name, unlike Unity, which returns null when no
        /// shader of that name exists.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Texture : Object
    {
        public int width, height;
        public TextureWrapMode wrapMode;
    }
    public class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
        /// <summary>
        /// The format and mipmap arguments are ignored, unlike Unity, where they set the texture's
        /// format and mip chain.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
        public Texture2D() : this(2, 2) { }
        public void SetPixel(int x, int y, Color c) => pixels[y * width + x] = c;
        /// <summary>
        /// Does nothing here, unlike Unity, which copies pixels from the active render target into
        /// the texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }
    public class MovieTexture : Texture
    {
        public bool isPlaying { get; private set; }
        public bool loop;
        public AudioClip audioClip;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
    }
    public class Sprite : Object { public Texture2D texture; public Rect rect; }
    public class Font : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Shader shader;
        public int renderQueue = 2000;
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; renderQueue = source.renderQueue; name = source.name; props = new Dictionary<string, object>(source.props); }
        T Get<T>(string key, T fallback) => props.TryGetValue(key, out var v) ? (T)v : fallback;
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }
        public Color GetColor(string p) => Get(p, Color.white);
        public void SetColor(string p, Color c) => props[p] = c;
        public float GetFloat(string p) => Get(p, 0f);
        public void SetFloat(string p, float f) => props[p] = f;
        public int GetInt(string p) => (int)GetFloat(p);
        public void SetInt(string p, int i) => props[p] = (float)i;
        public Texture GetTexture(string p) => Get<Texture>(p, null);
        public void SetTexture(string p, Texture t) => props[p] = t;
        public Vector2 GetTextureOffset(string p) => Get(p + "_ST_offset", Vector2.zero);
        public void SetTextureOffset(string p, Vector2 v) => props[p + "_ST_offset"] = v;
        public Vector2 GetTextureScale(string p) => Get(p + "_ST_scale", Vector2.one);
        public void SetTextureScale(string p, Vector2 v) => props[p + "_ST_scale"] = v;
    }

    public class Renderer : Component
    {
        Material[] shared = { new Material((Shader)null) { name = "Default-Material" } };
        bool instanced;
        public bool enabled = true;
        public Material sharedMaterial { get => shared.Length > 0 ? shared[0] : null; set { shared = new[] { value }; instanced = false; } }
        /// <summary>As in Unity: the first read makes this renderer its own copies, named "... (Instance)".</summary>
        public Material material { get => materials.Length > 0 ? materials[0] : null; set { shared = new[] { value }; instanced = true; } }
        public Material[] materials
        {
            get
            {
                if (!instanced) { shared = shared.Select(m => m == null ? null : new Material(m) { name = m.name + " (Instance)" }).ToArray(); instanced = true; }
                return shared;
            }
            set { shared = value; instanced = true; }
        }
        public Bounds bounds
        {
            get
            {
                var mesh = gameObject.GetComponent<MeshFilter>()?.sharedMesh;
                Bounds local = mesh != null ? mesh.bounds : new Bounds(Vector3.zero, Vector3.one);
                Vector3 s = Vector3.Scale(local.size, transform.lossyScale);
                // As with colliders, only scale changes the size, while Unity's renderer bounds
                // also grow with rotation.
                return new Bounds(transform.TransformPoint(local.center), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }
    public class MeshRenderer : Renderer { }

    public class Mesh : Object
    {
        Vector3[] verts = new Vector3[0];
        /// <summary>
        /// uv, normals and triangles are plain fields, so reading them gives the stored array
        /// itself, unlike Unity, whose getters return copies.
        /// </summary>
        public Vector2[] uv = new Vector2[0];
        public Vector3[] normals = new Vector3[0];
        public int[] triangles = new int[0];
        public Bounds bounds;
        public Vector3[] vertices { get => (Vector3[])verts.Clone(); set { verts = (Vector3[])value.Clone(); RecalculateBounds(); } }
        public void RecalculateBounds()
        {
            if (verts.Length == 0) { bounds = new Bounds(); return; }
            var b = new Bounds(verts[0], Vector3.zero);
            foreach (var v in verts) b.Encapsulate(v);
            bounds = b;
        }
        public void RecalculateNormals()
        {
            var n = new Vector3[verts.Length];
            for (int i = 0; i + 2 < triangles.Length; i += 3)
            {
                Vector3 face = Vector3.Cross(verts[triangles[i + 1]] - verts[triangles[i]], verts[triangles[i + 2]] - verts[triangles[i]]);
                n[triangles[i]] += face; n[triangles[i + 1]] += face; n[triangles[i + 2]] += face;
            }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            normals = n;
        }
        public void Optimize() { }
        /// <summary>
        /// Normals are kept here, unlike Unity, which clears them along with the rest of the vertex
        /// data.
        /// </summary>
        public void Clear() { verts = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; }
    }
    public class MeshFilter : Component
    {
        Mesh shared, own;
        public Mesh sharedMesh { get => own ?? shared; set { shared = value; own = null; } }
        /// <summary>As in Unity: the first read gives this filter its own copy of the shared mesh.</summary>
        public Mesh mesh
        {
            get
            {
                if (own == null && shared != null)
                    own = new Mesh { name = shared.name + " Instance", vertices = shared.vertices, uv = (Vector2[])shared.uv.Clone(), triangles = (int[])shared.triangles.Clone(), normals = (Vector3[])shared.normals.Clone() };
                return own;
            }
            set { own = value; }
        }
    }
    public class TextMesh : Component { public string text = ""; public Color color = Color.white; public int fontSize; public Font font; }

    public class Light : Behaviour
    {
        public float intensity = 1, range = 10;
        public Color color = Color.white;
        public LightType type = LightType.Point;
        public int cullingMask = -1;
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static Color ambientLight = Color.gray;
    }

    public static class Gizmos
    {
        public static Color color = Color.white;
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 a, Vector3 b) { }
    }

    [Serializable]
    public class GUIStyle
    {
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public Font font;
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyle() { }
        /// <summary>
        /// The normal state is not copied, so the new style starts with a fresh one, unlike Unity's
        /// copy constructor, which copies every setting.
        /// </summary>
        public GUIStyle(GUIStyle other) { fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment; font = other.font; }
    }
    [Serializable] public class GUIStyleState { public Color textColor = Color.white; public Texture2D background; }
    public class GUISkin : Object
    {
        public Font font;
        public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle();
    }

    /// <summary>Immediate-mode GUI: draws nothing; a button reports a click only when the host clicked its label.</summary>
    public static class GUI
    {
        internal static readonly System.Collections.Generic.HashSet<string> clicks = new System.Collections.Generic.HashSet<string>();
        public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;
        public static int depth;
        public static bool enabled = true;
        public static GUISkin skin = new GUISkin();
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static void Label(Rect r, string text) { }
        public static void Label(Rect r, string text, GUIStyle style) { }
        public static void Label(Rect r, Texture image) { }
        public static void Box(Rect r, string text) { }
        public static void Box(Rect r, string text, GUIStyle style) { }
        public static bool Button(Rect r, string text) => clicks.Remove(text);
        public static bool Button(Rect r, string text, GUIStyle style) => clicks.Remove(text);
        public static void DrawTexture(Rect r, Texture t) { }
        public static void DrawTexture(Rect r, Texture t, ScaleMode mode) { }
        public static void DrawTexture(Rect r, Texture t, ScaleMode mode, bool alphaBlend) { }
        public static void DrawTexture(Rect r, Texture t, ScaleMode mode, bool alphaBlend, float aspect) { }
        public static void DrawTextureWithTexCoords(Rect r, Texture t, Rect texCoords) { }
        public static void DrawTextureWithTexCoords(Rect r, Texture t, Rect texCoords, bool alphaBlend) { }
    }

    public class AudioClip : Object { public float length; public int samples, frequency = 44100, channels = 2; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1, time;
        public bool loop, mute, playOnAwake = true;
        /// <summary>
        /// time never advances, so isPlaying stays true after a non-looping clip would have ended,
        /// unlike Unity, which sets it to false at that point.
        /// </summary>
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; time = 0; }
        public void Stop() { isPlaying = false; time = 0; }
        public void Pause() => isPlaying = false;
        void Awake() { if (playOnAwake && clip != null) Play(); }
    }
    public class AudioListener : Behaviour { public static float volume = 1; public static bool pause; }
    public class AudioReverbFilter : Behaviour { public float room = -1000, dryLevel; }
    public class AudioLowPassFilter : Behaviour { public float cutoffFrequency = 5000; }
    public class AudioHighPassFilter : Behaviour { public float cutoffFrequency = 5000; }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1;
        public void SetBool(string n, bool v) => parameters[n] = v;
        public bool GetBool(string n) => parameters.TryGetValue(n, out var v) && (bool)v;
        public void SetFloat(string n, float v) => parameters[n] = v;
        public float GetFloat(string n) => parameters.TryGetValue(n, out var v) ? (float)v : 0;
        public void SetInteger(string n, int v) => parameters[n] = v;
        public int GetInteger(string n) => parameters.TryGetValue(n, out var v) ? (int)v : 0;
        public void Play(string state) => parameters["state"] = state;
        public void Play(string state, int layer) => Play(state);
        public void Play(string state, int layer, float normalizedTime) => Play(state);
    }
    public class AnimationClip : Object { public float length; }
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public bool playAutomatically = true;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Returns true even when there is no clip, unlike Unity, which returns false when nothing
        /// can be played.
        /// </summary>
        public bool Play() { isPlaying = true; return true; }
        public bool Play(string name) { isPlaying = true; return true; }
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public bool playOnAwake = true, loop = true;
        public float emissionRate = 10, startSpeed = 5, startLifetime = 5, startSize = 1;
        public Color startColor = Color.white;
        public void Play() { isPlaying = true; isPaused = false; }
        /// <summary>
        /// withChildren is ignored, and child systems are left untouched.
        /// </summary>
        public void Play(bool withChildren) => Play();
        public void Stop() => isPlaying = false;
        public void Stop(bool withChildren) => Stop();
        public void Pause() { isPaused = true; isPlaying = false; }
        public void Clear() { }
    }
}
