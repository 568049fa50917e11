// Stand-in for the game engine: textures, sprites, sound, animation, asset bundles and web requests.
// Nothing is drawn or heard: images and sounds are blank placeholders; WWW really fetches.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

        /// <summary>Reads the size from a PNG or JPEG header; the pixels themselves are not kept.</summary>
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24) return false;
            if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                width = BigEndian(data, 16);
                height = BigEndian(data, 20);
                return true;
            }
            for (int i = 2; data[0] == 0xFF && data[1] == 0xD8 && i + 9 < data.Length; i += 2 + (data[i + 2] << 8 | data[i + 3]))
            {
                if (data[i + 1] >= 0xC0 && data[i + 1] <= 0xC2)
                {
                    height = data[i + 5] << 8 | data[i + 6];
                    width = data[i + 7] << 8 | data[i + 8];
                    return true;
                }
            }
            return false;
        }

        static int BigEndian(byte[] d, int i) => d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3];
        /// <summary>
        /// Does nothing in this stub, unlike Unity, which uploads the texture's pixel changes to
        /// the GPU.
        /// </summary>
        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture?.name };
        public Rect textureRect => rect;
        public Vector4 border => Vector4.zero;
        public Vector2[] uv => new[] { new Vector2(0, 1), new Vector2(1, 1), new Vector2(0, 0), new Vector2(1, 0) };
    }

    public class Font : Object
    {
        /// <summary>
        /// The size argument is ignored here, so fontSize stays 0, unlike Unity, which creates the
        /// font at that size.
        /// </summary>
        public static Font CreateDynamicFontFromOSFont(string fontname, int size) => new Font { name = fontname };
        public Material material { get; set; }
        public int fontSize { get; set; }
    }

    public class Material : Object
    {
        public Material() { }
        /// <summary>
        /// Only the name is copied here, unlike Unity, which copies the shader and all properties
        /// of the source.
        /// </summary>
        public Material(Material source) { name = source.name; }
        public Material(Shader shader) { this.shader = shader; name = shader?.name; }
        public Shader shader { get; set; }
        readonly System.Collections.Generic.Dictionary<string, object> _properties = new System.Collections.Generic.Dictionary<string, object>();
        public void SetFloat(string name, float value) => _properties[name] = value;
        public void SetInt(string name, int value) => _properties[name] = value;
        public void SetColor(string name, Color value) => _properties[name] = value;
        public void SetVector(string name, Vector4 value) => _properties[name] = value;
        public Vector4 GetVector(string name) => _properties.TryGetValue(name, out var v) && v is Vector4 x ? x : Vector4.zero;
        public void SetTextureOffset(string name, Vector2 value) => _properties[name + "_Offset"] = value;
        public Texture mainTexture { get; set; }
        public bool HasProperty(string name) => _properties.ContainsKey(name);
    }
    /// <summary>
    /// Every name gives a new shader here, unlike Unity, which returns null for a shader it cannot
    /// find.
    /// </summary>
    public class Shader : Object { public static Shader Find(string name) => new Shader { name = name }; }

    public class AudioClip : Object
    {
        public float length => 0f;
        public int channels => 1;
        public int samples => 0;
    }

    public class AudioSource : Behaviour
    {
        float _started = -1;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool isPlaying => _started >= 0 && (loop || Time.time < _started + (clip?.length ?? 0));
        public float time => isPlaying ? Time.time - _started : 0;
        public void Play() => _started = Time.time;
        public void Stop() => _started = -1;
        /// <summary>
        /// Pausing here drops the playback position as Stop does, unlike Unity, which keeps it for
        /// resuming.
        /// </summary>
        public void Pause() => _started = -1;
    }

    public class AssetBundle : Object
    {
        readonly string _path;
        AssetBundle(string path) { _path = path; name = Path.GetFileName(path); }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            var request = new AssetBundleCreateRequest { assetBundle = File.Exists(path) ? new AssetBundle(path) : null };
            // The request is already done when returned, unlike Unity, which loads the bundle in
            // the background.
            request.Complete();
            return request;
        }

        /// <summary>A bundle's packed assets can't be read here: it names none and loads none.</summary>
        public string[] GetAllAssetNames() => new string[0];
        public Object LoadAsset(string name, Type type) => null;
        public T LoadAsset<T>(string name) where T : Object => null;
        public Object[] LoadAllAssets(Type type) => new Object[0];
        public void Unload(bool unloadAllLoadedObjects) => destroyed = true;
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    /// <summary>A web request run by HttpClient; isDone turns true when the answer (or the failure) is in.</summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient Client = new HttpClient();
        readonly Task _task;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            _task = Send(postData, headers ?? new Dictionary<string, string>());
        }

        public string url { get; }
        public bool isDone => _task.IsCompleted;
        /// <summary>
        /// Progress is only 0 or 1 here, unlike Unity, which reports the download's progress as it
        /// goes.
        /// </summary>
        public float progress => isDone ? 1f : 0f;
        public byte[] bytes { get; private set; } = new byte[0];
        public string text => System.Text.Encoding.UTF8.GetString(bytes);
        public string error { get; private set; }
        public Dictionary<string, string> responseHeaders { get; } = new Dictionary<string, string>();
        public Texture2D texture { get { var t = new Texture2D(2, 2); t.LoadImage(bytes); return t; } }

        async Task Send(byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (postData != null) request.Content = new ByteArrayContent(postData);
                foreach (var h in headers)
                    if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value)) request.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
                using (var response = await Client.SendAsync(request).ConfigureAwait(false))
                {
                    bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    responseHeaders["STATUS"] = $"HTTP/{response.Version} {(int)response.StatusCode} {response.ReasonPhrase}";
                    foreach (var h in response.Headers.Concat(response.Content.Headers))
                        responseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                    if (!response.IsSuccessStatusCode) error = responseHeaders["STATUS"];
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        /// <summary>
        /// Does nothing here, unlike Unity, which aborts a request still running.
        /// </summary>
        public void Dispose() { }
    }

    public class AnimationClip : Object { }

    public class AnimationState
    {
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public float length { get; set; }
        public string name { get; set; }
    }

    /// <summary>Legacy animation: clips have no frames here, so a play ends at once.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();
        public AnimationClip clip { get; set; }
        public bool isPlaying => false;
        public AnimationState this[string name] => _states.TryGetValue(name, out var s) ? s : _states[name] = new AnimationState { name = name };
        public bool Play() => Play(clip?.name);
        /// <summary>
        /// Any non-null name counts as played here, unlike Unity, which returns false when no clip
        /// has that name.
        /// </summary>
        public bool Play(string animation) => animation != null;
        public void Stop() { }
        public void Sample() { }
    }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
    }

    public class AnimatorControllerParameter
    {
        public string name { get; set; }
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime { get; internal set; }
        public float length { get; internal set; }
        internal bool blank;
        /// <summary>A state of a blank controller (no controller data) answers to every name.</summary>
        public bool IsName(string name) => blank;
    }

    /// <summary>Holds its parameters. With no controller data its controller is blank: a trigger passes it through one
    /// state at once, entered and left on the next frame (its behaviours are told), as an animation of no length.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        bool _passing;
        public float speed { get; set; } = 1f;
        public Object runtimeAnimatorController { get; set; }
        /// <summary>
        /// Always empty here, unlike Unity, which lists the controller's parameters.
        /// </summary>
        public AnimatorControllerParameter[] parameters => new AnimatorControllerParameter[0];
        public void SetTrigger(string name)
        {
            _values[name] = true;
            _passing = true;
        }

        void Update()
        {
            if (!_passing) return;
            _passing = false;
            var state = new AnimatorStateInfo { normalizedTime = 1f, blank = true };
            foreach (var behaviour in _behaviours.Values.ToArray())
            {
                behaviour.OnStateEnter(this, state, 0);
                behaviour.OnStateExit(this, state, 0);
            }
        }
        public void ResetTrigger(string name) => _values.Remove(name);
        public void SetBool(string name, bool value) => _values[name] = value;
        public bool GetBool(string name) => _values.TryGetValue(name, out var v) && v is bool b && b;
        public void SetFloat(string name, float value) => _values[name] = value;
        public float GetFloat(string name) => _values.TryGetValue(name, out var v) && v is float f ? f : 0f;
        public void SetInteger(string name, int value) => _values[name] = value;
        // With no controller data, the controller is a blank placeholder: it holds a blank behaviour of each type asked for,
        // whose states are never entered.
        readonly Dictionary<Type, StateMachineBehaviour> _behaviours = new Dictionary<Type, StateMachineBehaviour>();
        public T GetBehaviour<T>() where T : StateMachineBehaviour
        {
            if (!_behaviours.TryGetValue(typeof(T), out var behaviour))
                _behaviours[typeof(T)] = behaviour = (T)Activator.CreateInstance(typeof(T), true);
            return (T)behaviour;
        }
        public T[] GetBehaviours<T>() where T : StateMachineBehaviour => new[] { GetBehaviour<T>() };
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { normalizedTime = 1f, blank = true };
        public void Rebind() => _values.Clear();
    }

    public enum ParticleSystemCurveMode { Constant, Curve, TwoCurves, TwoConstants }

    /// <summary>Emits nothing: its duration is what the waits on it use.</summary>
    public class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public ParticleSystemCurveMode mode { get; set; }
            public float constantMax { get; set; }
        }

        public struct EmissionModule
        {
            public MinMaxCurve rate { get; set; }
        }

        public float duration { get; set; }
        public EmissionModule emission { get; } = new EmissionModule();
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }


    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
        public string sortingLayerName { get; set; } = "Default";
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The first camera found is returned here, unlike Unity, which looks for the camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();
        public float orthographicSize { get; set; } = 5f;
        public Color backgroundColor { get; set; }
        /// <summary>
        /// The point comes back unchanged here, unlike Unity, which maps it through the camera's
        /// projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) => p;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
    }
}
