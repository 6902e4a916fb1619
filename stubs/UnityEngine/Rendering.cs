// Part of the stand-in for the Unity engine: cameras, renderers, meshes, materials, textures, physics, animation and IMGUI as plain data.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Camera.ScreenToWorldPoint and WorldToScreenPoint return the point unchanged in this stub,
    /// while Unity projects it through the camera. Viewport conversions here only scale x and y by
    /// Screen.width and Screen.height and keep z.
    /// </summary>
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Color = 2, Depth = 3, Nothing = 4 }
    public partial class Camera : Behaviour
    {
        public float fieldOfView = 60f, orthographicSize = 5f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth, aspect = 16f / 9f;
        public bool orthographic;
        public int cullingMask = -1;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        public Rect rect = new Rect(0, 0, 1, 1);
        public RenderTexture targetTexture;
        public bool useOcclusionCulling = true;
        public Rect pixelRect { get => new Rect(0, 0, Screen.width, Screen.height); set { } }
        public float pixelWidth => Screen.width;
        public float pixelHeight => Screen.height;
        /// <summary>
        /// This stub gives Camera.main here. Unity's Camera.current is the camera that is rendering
        /// at that moment, and null outside rendering.
        /// </summary>
        public static Camera current => main;
        public static Camera main => allCameras.Where(c => c.CompareTag("MainCamera")).OrderBy(c => c.depth).FirstOrDefault();
        public static Camera[] allCameras => Scene.AllObjects(false).SelectMany(g => g.GetComponents<Camera>()).Where(c => c.enabled).ToArray();
        public static int allCamerasCount => allCameras.Length;
        public Vector3 ScreenToWorldPoint(Vector3 p) => p;
        public Vector3 WorldToScreenPoint(Vector3 p) => p;
        public Vector3 ViewportToWorldPoint(Vector3 p) => new Vector3(p.x * Screen.width, p.y * Screen.height, p.z);
        public Vector3 WorldToViewportPoint(Vector3 p) => new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
        public Vector3 ScreenToViewportPoint(Vector3 p) => WorldToViewportPoint(p);
        public Vector3 ViewportToScreenPoint(Vector3 p) => ViewportToWorldPoint(p);
        /// <summary>
        /// Every ray in this stub starts at z 0 and points along Vector3.forward, whatever the
        /// camera's position, rotation or projection. Unity casts the ray from the camera through
        /// the screen point.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p) => new Ray(new Vector3(p.x, p.y, 0), Vector3.forward);
        public Ray ViewportPointToRay(Vector3 p) => ScreenPointToRay(ViewportToScreenPoint(p));
        public void Render() { }
    }

    public partial class Renderer : Component
    {
        Material m_material;
        public bool enabled = true, castShadows, receiveShadows, isVisible = true;
        public string sortingLayerName = "Default";
        public int sortingOrder, sortingLayerID, lightmapIndex = -1;
        public Material sharedMaterial { get => m_material; set => m_material = value; }
        /// <summary>
        /// Unity's Renderer.material makes and returns a copy of the shared material, so edits stay
        /// on this renderer. This stub returns the same object as sharedMaterial and creates a
        /// blank one when none is set, so edits reach every user of it.
        /// </summary>
        public Material material { get => m_material ??= new Material((Shader)null); set => m_material = value; }
        public Material[] sharedMaterials { get => m_material == null ? new Material[0] : new[] { m_material }; set => m_material = value != null && value.Length > 0 ? value[0] : null; }
        /// <summary>
        /// Only one material is kept in this stub: on set, every element after the first is
        /// dropped, and on get the array has one entry.
        /// </summary>
        public Material[] materials { get => new[] { material }; set => sharedMaterials = value; }
        /// <summary>
        /// Unity gives the world-space box that encloses the rendered geometry. This stub gives a
        /// zero-size box at the transform's position.
        /// </summary>
        public Bounds bounds => new Bounds(transform != null ? transform.position : Vector3.zero, Vector3.zero);
    }
    public partial class MeshRenderer : Renderer { }
    public partial class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones = new Transform[0];
        public Mesh sharedMesh;
        public Transform rootBone;
        public bool updateWhenOffscreen;
        public Bounds localBounds;
    }
    public partial class ParticleRenderer : Renderer { }
    public partial class LineRenderer : Renderer { public void SetPosition(int index, Vector3 position) { } public void SetVertexCount(int count) { } public void SetWidth(float start, float end) { } public void SetColors(Color start, Color end) { } }
    public partial class TrailRenderer : Renderer { public float time, startWidth, endWidth; }

    public partial class MeshFilter : Component
    {
        Mesh m_mesh;
        public Mesh sharedMesh { get => m_mesh; set => m_mesh = value; }
        /// <summary>
        /// Unity's MeshFilter.mesh makes and returns a copy of the shared mesh. This stub returns
        /// the same mesh as sharedMesh.
        /// </summary>
        public Mesh mesh { get => m_mesh ??= new Mesh(); set => m_mesh = value; }
    }
    public partial struct BoneWeight { public int boneIndex0, boneIndex1, boneIndex2, boneIndex3; public float weight0, weight1, weight2, weight3; }
    public partial struct CombineInstance { public Mesh mesh { get; set; } public int subMeshIndex { get; set; } public Matrix4x4 transform { get; set; } }
    public partial class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
        public Vector4[] tangents = new Vector4[0];
        public Vector2[] uv = new Vector2[0], uv2 = new Vector2[0];
        public Color[] colors = new Color[0];
        public Color32[] colors32 = new Color32[0];
        public int[] triangles = new int[0];
        public BoneWeight[] boneWeights = new BoneWeight[0];
        public Matrix4x4[] bindposes = new Matrix4x4[0];
        public Bounds bounds;
        public int subMeshCount = 1;
        public int vertexCount => vertices.Length;
        public Mesh() { name = ""; }
        /// <summary>
        /// Unlike Unity, Clear leaves tangents, uv2, colors32, boneWeights and bindposes as they
        /// were.
        /// </summary>
        public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; colors = new Color[0]; }
        public void Clear(bool keepVertexLayout) => Clear();
        public void RecalculateBounds() { if (vertices.Length == 0) { bounds = new Bounds(); return; } var b = new Bounds(vertices[0], Vector3.zero); foreach (var v in vertices) b.Encapsulate(v); bounds = b; }
        /// <summary>
        /// RecalculateNormals does nothing here, and GetTriangles, SetTriangles and GetIndices
        /// ignore the submesh index and share one triangle array.
        /// </summary>
        public void RecalculateNormals() { }
        public void Optimize() { }
        public void MarkDynamic() { }
        public int[] GetTriangles(int submesh) => triangles;
        public void SetTriangles(int[] tris, int submesh) => triangles = tris;
        public int[] GetIndices(int submesh) => triangles;
        public void CombineMeshes(CombineInstance[] combine) => CombineMeshes(combine, true, true);
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes) => CombineMeshes(combine, mergeSubMeshes, true);
        /// <summary>
        /// Only vertices and triangles are combined here, and mergeSubMeshes is ignored. Normals,
        /// UVs, colors and the other attributes of the result keep their old values, where Unity
        /// merges them from the inputs.
        /// </summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            var vs = new List<Vector3>(); var ts = new List<int>();
            foreach (var ci in combine ?? new CombineInstance[0])
            {
                if (ci.mesh == null) continue;
                int off = vs.Count;
                vs.AddRange(useMatrices ? ci.mesh.vertices.Select(v => ci.transform.MultiplyPoint(v)) : ci.mesh.vertices);
                ts.AddRange(ci.mesh.triangles.Select(t => t + off));
            }
            vertices = vs.ToArray(); triangles = ts.ToArray(); RecalculateBounds();
        }
    }

    public partial class Shader : Object
    {
        public int maximumLOD;
        public bool isSupported => true;
        /// <summary>
        /// Shader.Find returns a new Shader for any name in this stub, including null. Unity
        /// returns null when no shader has that name.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name ?? "" };
        public static int PropertyToID(string name) => (name ?? "").GetHashCode();
        public static void SetGlobalColor(string name, Color c) { }
        public static void SetGlobalFloat(string name, float f) { }
    }
    public partial class Material : Object
    {
        readonly Dictionary<string, object> m_props = new Dictionary<string, object>();
        public Shader shader;
        public int renderQueue = 2000;
        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        public Material(Material source) { if (source != null) { shader = source.shader; foreach (var kv in source.m_props) m_props[kv.Key] = kv.Value; name = source.name; } }
        public Material(string contents) { name = ""; }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
        public string[] shaderKeywords { get; set; } = new string[0];
        /// <summary>
        /// HasProperty is true for every name here. Unity answers from the material's shader.
        /// </summary>
        public bool HasProperty(string propertyName) => true;
        public void SetColor(string propertyName, Color c) => m_props[propertyName] = c;
        public Color GetColor(string propertyName) => m_props.TryGetValue(propertyName, out var v) && v is Color c ? c : Color.white;
        public void SetFloat(string propertyName, float f) => m_props[propertyName] = f;
        public float GetFloat(string propertyName) => m_props.TryGetValue(propertyName, out var v) && v is float f ? f : 0f;
        public void SetInt(string propertyName, int i) => m_props[propertyName] = (float)i;
        public int GetInt(string propertyName) => (int)GetFloat(propertyName);
        public void SetVector(string propertyName, Vector4 v) => m_props[propertyName] = v;
        public Vector4 GetVector(string propertyName) => m_props.TryGetValue(propertyName, out var v) && v is Vector4 x ? x : Vector4.zero;
        public void SetTexture(string propertyName, Texture t) => m_props[propertyName] = t;
        public Texture GetTexture(string propertyName) => m_props.TryGetValue(propertyName, out var v) ? v as Texture : null;
        /// <summary>
        /// Texture offset and scale calls are ignored, and mainTextureOffset and mainTextureScale
        /// are stored apart from any property. Keyword calls leave shaderKeywords unchanged.
        /// </summary>
        public void SetTextureOffset(string propertyName, Vector2 o) { }
        public void SetTextureScale(string propertyName, Vector2 s) { }
        public void EnableKeyword(string k) { }
        public void DisableKeyword(string k) { }
        public void CopyPropertiesFromMaterial(Material m) { if (m != null) foreach (var kv in m.m_props) m_props[kv.Key] = kv.Value; }
    }

    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, PVRTC_RGB2 = 30, PVRTC_RGBA2, PVRTC_RGB4, PVRTC_RGBA4, ETC_RGB4 = 34 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
    public partial class Texture : Object
    {
        public virtual int width { get; set; } = 2;
        public virtual int height { get; set; } = 2;
        public FilterMode filterMode = FilterMode.Bilinear;
        public TextureWrapMode wrapMode;
        public int anisoLevel = 1;
        public Vector2 texelSize => new Vector2(1f / width, 1f / height);
    }
    public partial class Texture2D : Texture
    {
        public TextureFormat format = TextureFormat.RGBA32;
        public int mipmapCount = 1;
        public Texture2D(int width, int height) { this.width = width; this.height = height; name = ""; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear) : this(width, height) { this.format = format; }
        public static Texture2D whiteTexture => new Texture2D(4, 4);
        public static Texture2D blackTexture => new Texture2D(4, 4);
        /// <summary>
        /// Every pixel read gives white in this stub, blackTexture included. Pixel writes and Apply
        /// do nothing, where Unity reads and writes the texture's data.
        /// </summary>
        public Color GetPixel(int x, int y) => Color.white;
        public Color GetPixelBilinear(float u, float v) => Color.white;
        public Color[] GetPixels() => Enumerable.Repeat(Color.white, width * height).ToArray();
        public Color32[] GetPixels32() => Enumerable.Repeat((Color32)Color.white, width * height).ToArray();
        public void SetPixel(int x, int y, Color c) { }
        public void SetPixels(Color[] colors) { }
        public void SetPixels32(Color32[] colors) { }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        public bool Resize(int w, int h) { width = w; height = h; return true; }
        /// <summary>
        /// LoadImage reports success for any non-empty array without decoding it, and width and
        /// height stay as they were. Unity decodes PNG or JPG data and resizes the texture to the
        /// image.
        /// </summary>
        public bool LoadImage(byte[] data) => data != null && data.Length > 0;
        /// <summary>
        /// Encoding gives an empty array. Unity returns the encoded image bytes.
        /// </summary>
        public byte[] EncodeToPNG() => new byte[0];
        public byte[] EncodeToJPG() => new byte[0];
        public void ReadPixels(Rect source, int destX, int destY) { }
        /// <summary>
        /// Each texture gets the full 0–1 rect in this stub, so every texture maps to the whole
        /// atlas. Unity returns each texture's own area within the packed atlas.
        /// </summary>
        public Rect[] PackTextures(Texture2D[] textures, int padding, int maximumAtlasSize) => (textures ?? new Texture2D[0]).Select(t => new Rect(0, 0, 1, 1)).ToArray();
    }
    public partial class RenderTexture : Texture
    {
        public int depth;
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
        public static RenderTexture active { get; set; }
        public bool Create() => true;
        public void Release() { }
    }
    public partial class Sprite : Object { public Texture2D texture; public Rect rect; }
    public partial class Font : Object { public Material material; public bool dynamic; }

    public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }
    public partial class Light : Behaviour { public Color color = Color.white; public float intensity = 1f, range = 10f, spotAngle = 30f; public LightType type = LightType.Point; public int cullingMask = -1; }

    public partial class Collider : Component { public bool enabled = true, isTrigger; public Bounds bounds => new Bounds(transform.position, Vector3.zero); }
    public partial class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }
    public partial class SphereCollider : Collider { public Vector3 center; public float radius = 0.5f; }
    public partial class CapsuleCollider : Collider { public Vector3 center; public float radius = 0.5f, height = 2f; public int direction = 1; }
    public partial class MeshCollider : Collider { public Mesh sharedMesh; }
    public partial class Collider2D : Behaviour { public bool isTrigger; public Rigidbody2D attachedRigidbody => GetComponent<Rigidbody2D>(); }
    public partial class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one, center, offset; }
    public partial class CircleCollider2D : Collider2D { public float radius = 0.5f; public Vector2 center, offset; }
    public partial class Rigidbody : Component { public Vector3 velocity, angularVelocity; public bool isKinematic, useGravity = true; public float mass = 1f; public void AddForce(Vector3 f) { } }
    public enum ForceMode2D { Force = 0, Impulse = 1 }
    public partial class Rigidbody2D : Component
    {
        public Vector2 velocity; public float angularVelocity, gravityScale = 1f, mass = 1f, drag, angularDrag, rotation; public bool isKinematic, fixedAngle;
        public void AddForce(Vector2 force) { }
        public void AddForce(Vector2 force, ForceMode2D mode) { }
        public void AddTorque(float torque) { }
        /// <summary>
        /// Unity's MovePosition moves the body during the next physics step. This stub sets the
        /// transform at once.
        /// </summary>
        public void MovePosition(Vector2 p) { if (transform != null) transform.position = p; }
    }
    public partial struct RaycastHit { public Vector3 point, normal; public float distance; public Collider collider; public Transform transform => collider?.transform; }
    public partial struct RaycastHit2D { public Vector2 point, normal; public float distance, fraction; public Collider2D collider; public Transform transform => collider?.transform; }
    public static partial class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        /// <summary>
        /// Every raycast in this stub misses: the result is false with a default hit, or an empty
        /// array. Unity tests the scene's colliders.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit) { hit = default; return false; }
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { hit = default; return false; }
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) { hit = default; return false; }
        public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask) => new RaycastHit[0];
    }
    public static partial class Physics2D
    {
        /// <summary>
        /// A default RaycastHit2D has a null collider, so callers always see a miss. OverlapPoint
        /// and OverlapCircleAll likewise never find a collider here.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => default;
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) => default;
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) => default;
        public static Collider2D OverlapPoint(Vector2 point) => null;
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) => new Collider2D[0];
    }
    public partial struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
        /// <summary>
        /// Only Unity's built-in layer names are known in this stub. A name added in the project's
        /// layer settings gives -1 here, and GetMask leaves it out.
        /// </summary>
        public static int NameToLayer(string name) => name switch { "Default" => 0, "TransparentFX" => 1, "Ignore Raycast" => 2, "Water" => 4, "UI" => 5, _ => -1 };
        public static string LayerToName(int layer) => layer switch { 0 => "Default", 1 => "TransparentFX", 2 => "Ignore Raycast", 4 => "Water", 5 => "UI", _ => "" };
        public static int GetMask(params string[] names) => names.Select(NameToLayer).Where(l => l >= 0).Aggregate(0, (m, l) => m | (1 << l));
    }

    public partial class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public bool isStopped => !isPlaying;
        public bool loop = true, playOnAwake = true, enableEmission = true;
        public float duration = 5f, startDelay, startLifetime = 5f, startSpeed = 5f, startSize = 1f, startRotation, emissionRate = 10f, playbackSpeed = 1f, time, gravityModifier;
        public Color startColor = Color.white;
        /// <summary>
        /// No particles are ever simulated in this stub. particleCount stays 0, and IsAlive only
        /// mirrors isPlaying.
        /// </summary>
        public int particleCount => 0;
        public int maxParticles = 1000;
        public void Play() => Play(true);
        public void Play(bool withChildren) { isPlaying = true; isPaused = false; }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) { isPlaying = false; isPaused = false; }
        public void Pause() => Pause(true);
        public void Pause(bool withChildren) { isPaused = true; }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { }
        public void Emit(int count) { }
        public bool IsAlive() => isPlaying;
        public bool IsAlive(bool withChildren) => isPlaying;
    }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum AnimationBlendMode { Blend = 0, Additive = 1 }
    public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }
    public partial class AnimationClip : Object
    {
        public float length = 1f, frameRate = 30f;
        public WrapMode wrapMode;
        public bool legacy = true;
        public Bounds localBounds;
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { }
        public void AddEvent(AnimationEvent evt) { }
        public void ClearCurves() { }
    }
    public partial class AnimationEvent { public string functionName = "", stringParameter = ""; public float time, floatParameter; public int intParameter; public Object objectReferenceParameter; }
    public partial struct Keyframe { public float time, value, inTangent, outTangent; public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0; } }
    public partial class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }
        public int length => keys.Length;
        public WrapMode preWrapMode, postWrapMode;
        /// <summary>
        /// Unity evaluates with Hermite interpolation that uses the key tangents and the wrap
        /// modes. This stub blends linearly between the two keys around t and clamps outside the
        /// first and last key. For example, keys (0,0) and (2,10) give 5 at t = 1.
        /// </summary>
        public float Evaluate(float t)
        {
            if (keys.Length == 0) return 0; if (t <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++) if (t <= keys[i].time) { var a = keys[i - 1]; var b = keys[i]; return b.time == a.time ? b.value : Mathf.Lerp(a.value, b.value, (t - a.time) / (b.time - a.time)); }
            return keys[keys.Length - 1].value;
        }
        /// <summary>
        /// Unity's AddKey returns -1 and adds nothing when a key already exists at that time. This
        /// stub adds a duplicate and returns the index of the first key with that time.
        /// </summary>
        public int AddKey(float time, float value) { keys = keys.Append(new Keyframe(time, value)).OrderBy(k => k.time).ToArray(); return Array.FindIndex(keys, k => k.time == time); }
        public static AnimationCurve Linear(float ts, float vs, float te, float ve) => new AnimationCurve(new Keyframe(ts, vs), new Keyframe(te, ve));
        /// <summary>
        /// EaseInOut is linear here, because Evaluate ignores tangents.
        /// </summary>
        public static AnimationCurve EaseInOut(float ts, float vs, float te, float ve) => Linear(ts, vs, te, ve);
    }
    public partial class AnimationState
    {
        public bool enabled;
        public float speed = 1f, time, normalizedTime, weight, normalizedSpeed = 1f;
        public string name = "";
        public AnimationClip clip;
        public WrapMode wrapMode;
        public int layer;
        public AnimationBlendMode blendMode;
        public float length => clip != null ? clip.length : 0f;
        public void AddMixingTransform(Transform mix) { }
        public void AddMixingTransform(Transform mix, bool recursive) { }
        public void RemoveMixingTransform(Transform mix) { }
    }
    public partial class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
        readonly HashSet<string> m_playing = new HashSet<string>();
        public AnimationClip clip;
        public bool playAutomatically = true, animatePhysics;
        public WrapMode wrapMode;
        public AnimationCullingType cullingType;
        public Bounds localBounds;
        public bool isPlaying => m_playing.Count > 0;
        // Unity returns null for a clip it does not have; with blank art the state is made on demand so scripts can set speed/time.
        public AnimationState this[string name]
        {
            get
            {
                if (name == null) return null;
                if (!m_states.TryGetValue(name, out var s)) m_states[name] = s = new AnimationState { name = name };
                return s;
            }
        }
        public int GetClipCount() => m_states.Values.Count(s => s.clip != null);
        public AnimationClip GetClip(string name) => name != null && m_states.TryGetValue(name, out var s) ? s.clip : null;
        public void AddClip(AnimationClip clip, string newName)
        {
            if (newName == null) return;
            this[newName].clip = clip;
        }
        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame) => AddClip(clip, newName);
        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame) => AddClip(clip, newName);
        public void RemoveClip(string clipName) { if (clipName != null) { m_states.Remove(clipName); m_playing.Remove(clipName); } }
        public void RemoveClip(AnimationClip clip) { foreach (var k in m_states.Where(kv => kv.Value.clip == clip).Select(kv => kv.Key).ToList()) RemoveClip(k); }
        public bool Play() => clip != null && Play(clip.name);
        public bool Play(PlayMode mode) => Play();
        public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);
        public bool Play(string animation, PlayMode mode)
        {
            if (animation == null) return false;
            m_playing.Clear(); m_playing.Add(animation);
            var s = this[animation]; s.enabled = true; s.time = 0;
            return true;
        }
        public AnimationState PlayQueued(string animation) => PlayQueued(animation, QueueMode.CompleteOthers, PlayMode.StopSameLayer);
        public AnimationState PlayQueued(string animation, QueueMode queue) => PlayQueued(animation, queue, PlayMode.StopSameLayer);
        /// <summary>
        /// Queued and cross-faded playback starts at once in this stub, with no wait for other
        /// animations and no fade. IsPlaying is true right away.
        /// </summary>
        public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode) { if (animation == null) return null; m_playing.Add(animation); return this[animation]; }
        public void CrossFade(string animation) => Play(animation);
        public void CrossFade(string animation, float fadeLength) => Play(animation);
        public void CrossFade(string animation, float fadeLength, PlayMode mode) => Play(animation);
        public AnimationState CrossFadeQueued(string animation) => PlayQueued(animation);
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer) => PlayQueued(animation);
        public void Blend(string animation, float targetWeight = 1f, float fadeLength = 0.3f) { }
        public void Sample() { }
        public void Stop() { m_playing.Clear(); foreach (var s in m_states.Values) s.enabled = false; }
        public void Stop(string name) { if (name == null) return; m_playing.Remove(name); if (m_states.TryGetValue(name, out var s)) s.enabled = false; }
        public void Rewind() { foreach (var s in m_states.Values) s.time = 0; }
        public void Rewind(string name) { if (name != null && m_states.TryGetValue(name, out var s)) s.time = 0; }
        public bool IsPlaying(string name) => name != null && m_playing.Contains(name);
        public IEnumerator GetEnumerator() => m_states.Values.ToList().GetEnumerator();
    }
    public partial class Animator : Behaviour
    {
        public float speed = 1f;
        /// <summary>
        /// Every Animator call is ignored, so no state or parameter is stored.
        /// </summary>
        public void Play(string stateName) { }
        public void SetTrigger(string name) { }
        public void SetBool(string name, bool value) { }
        public void SetFloat(string name, float value) { }
        public void SetInteger(string name, int value) { }
    }

    public partial class AudioClip : Object { public float length; }
    public partial class AudioSource : Behaviour
    {
        public AudioClip clip; public float volume = 1f, pitch = 1f, time; public bool loop, mute, playOnAwake = true;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
    }
    public partial class AudioListener : Behaviour { public static float volume { get; set; } = 1f; public static bool pause { get; set; } }

    public partial class GUIElement : Behaviour { }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum TextAlignment { Left, Center, Right }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public partial class GUIText : GUIElement
    {
        public string text = "";
        public Font font; public Material material; public int fontSize; public FontStyle fontStyle; public Color color = Color.white;
        public Vector2 pixelOffset; public TextAnchor anchor; public TextAlignment alignment; public float lineSpacing = 1f; public bool richText = true;
    }
    public partial class GUITexture : GUIElement { public Texture texture; public Color color = Color.gray; public Rect pixelInset; }
    public partial class GUIStyleState { public Color textColor = Color.black; public Texture2D background; }
    public partial class RectOffset { public int left, right, top, bottom; public RectOffset() { } public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; } }
    public partial class GUIStyle
    {
        public string name = "";
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState();
        public RectOffset margin = new RectOffset(), padding = new RectOffset(), border = new RectOffset();
        public Font font; public int fontSize; public FontStyle fontStyle; public TextAnchor alignment; public bool wordWrap, richText = true, stretchWidth = true, stretchHeight;
        public float fixedWidth, fixedHeight;
        public GUIStyle() { }
        /// <summary>
        /// Unity's GUIStyle copy constructor copies every setting. This stub copies only name,
        /// fontSize, alignment, wordWrap and normal, and the copy shares the same normal state
        /// object, so changing it changes the source too.
        /// </summary>
        public GUIStyle(GUIStyle other) { if (other != null) { name = other.name; fontSize = other.fontSize; alignment = other.alignment; normal = other.normal; wordWrap = other.wordWrap; } }
        public static GUIStyle none => new GUIStyle();
        /// <summary>
        /// Sizes are fixed here at 8 pixels per character and 16 pixels high, not measured with the
        /// font.
        /// </summary>
        public Vector2 CalcSize(GUIContent content) => new Vector2((content?.text?.Length ?? 0) * 8f, 16f);
        public float CalcHeight(GUIContent content, float width) => 16f;
    }
    public partial class GUIContent
    {
        public string text = "", tooltip = "";
        public Texture image;
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
        public GUIContent(Texture image) { this.image = image; }
        public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
        public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
        public GUIContent(GUIContent src) { if (src != null) { text = src.text; tooltip = src.tooltip; image = src.image; } }
        public static GUIContent none => new GUIContent("");
    }
    public partial class GUISkin : Object
    {
        public Font font;
        public GUIStyle box = new GUIStyle(), label = new GUIStyle(), button = new GUIStyle(), textField = new GUIStyle(), textArea = new GUIStyle(), toggle = new GUIStyle(), window = new GUIStyle();
    }
    public partial class GUILayoutOption { }
    public static partial class GUI
    {
        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static Color contentColor { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;
        public static bool changed { get; set; }
        public static int depth { get; set; }
        public static GUISkin skin { get; set; } = new GUISkin();
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void Label(Rect position, GUIContent content) { }
        public static void Label(Rect position, GUIContent content, GUIStyle style) { }
        public static void Label(Rect position, Texture image) { }
        public static void Box(Rect position, string text) { }
        public static void Box(Rect position, string text, GUIStyle style) { }
        public static void Box(Rect position, GUIContent content) { }
        public static void Box(Rect position, Texture image) { }
        /// <summary>
        /// Buttons never report a click in this stub, and text fields, toggles, sliders and scroll
        /// views return the value passed in. Code that depends on user input never runs.
        /// </summary>
        public static bool Button(Rect position, string text) => false;
        public static bool Button(Rect position, string text, GUIStyle style) => false;
        public static bool Button(Rect position, Texture image) => false;
        public static string TextField(Rect position, string text) => text;
        public static string TextField(Rect position, string text, int maxLength) => text;
        public static string TextArea(Rect position, string text) => text;
        public static bool Toggle(Rect position, bool value, string text) => value;
        public static void DrawTexture(Rect position, Texture image) { }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { }
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) => value;
        public static void BeginGroup(Rect position) { }
        public static void EndGroup() { }
        public static void FocusControl(string name) { }
        public static void SetNextControlName(string name) { }
        public static string GetNameOfFocusedControl() => "";
    }
    public enum ScaleMode { StretchToFill = 0, ScaleAndCrop = 1, ScaleToFit = 2 }
    public static partial class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options) { }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static void Label(Texture image, params GUILayoutOption[] options) { }
        public static void Box(string text, params GUILayoutOption[] options) { }
        public static bool Button(string text, params GUILayoutOption[] options) => false;
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) => false;
        public static string TextField(string text, params GUILayoutOption[] options) => text;
        public static string TextField(string text, int maxLength, params GUILayoutOption[] options) => text;
        public static string TextField(string text, GUIStyle style, params GUILayoutOption[] options) => text;
        public static string TextArea(string text, params GUILayoutOption[] options) => text;
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) => value;
        public static void Space(float pixels) { }
        public static void FlexibleSpace() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void BeginArea(Rect screenRect) { }
        public static void BeginArea(Rect screenRect, string text) { }
        public static void BeginArea(Rect screenRect, GUIStyle style) { }
        public static void EndArea() { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) => scrollPosition;
        public static void EndScrollView() { }
        public static GUILayoutOption Width(float width) => new GUILayoutOption();
        public static GUILayoutOption Height(float height) => new GUILayoutOption();
        public static GUILayoutOption MinWidth(float w) => new GUILayoutOption();
        public static GUILayoutOption MaxWidth(float w) => new GUILayoutOption();
        public static GUILayoutOption MinHeight(float h) => new GUILayoutOption();
        public static GUILayoutOption MaxHeight(float h) => new GUILayoutOption();
        public static GUILayoutOption ExpandWidth(bool expand) => new GUILayoutOption();
        public static GUILayoutOption ExpandHeight(bool expand) => new GUILayoutOption();
    }
    public enum EventType { MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7, Layout = 8, Used = 12, Ignore = 11 }
    public partial class Event
    {
        /// <summary>
        /// Unity's Event.current is null outside OnGUI. This stub always returns an Event, and its
        /// type stays Layout until Use sets it to Used.
        /// </summary>
        public static Event current { get; set; } = new Event();
        public EventType type = EventType.Layout;
        public KeyCode keyCode;
        public char character;
        public Vector2 mousePosition, delta;
        public int button, clickCount;
        public bool shift, control, alt, command, isKey, isMouse;
        public void Use() => type = EventType.Used;
    }
    public static partial class Handheld
    {
        public static void Vibrate() { }
        public static void PlayFullScreenMovie(string path) { }
        public static void StartActivityIndicator() { }
        public static void StopActivityIndicator() { }
    }
    public partial class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Activator.CreateInstance(type, true);
    }
}

namespace UnityEngine.UI { internal partial class NamespaceMarker { } }
namespace UnityEngine.SceneManagement { internal partial class NamespaceMarker { } }
