// Stand-in for the Unity engine's components. Cameras are orthographic and look along +z; colliders
// are boxes. What a renderer, a speaker or an Android plug-in would do is written to the log.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5, depth;

        /// <summary>The enabled camera tagged "MainCamera".</summary>
        public static Camera main => allCameras.FirstOrDefault(c => c.tag == "MainCamera");

        /// <summary>The enabled cameras of active objects.</summary>
        public static Camera[] allCameras =>
            Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).Where(c => c != null && c.enabled).ToArray();

        float unitsPerPixel => 2 * orthographicSize / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 p) =>
            transform.position + new Vector3((p.x - Screen.width / 2f) * unitsPerPixel, (p.y - Screen.height / 2f) * unitsPerPixel, p.z);

        /// <summary>
        /// This stub is orthographic only and ignores the camera's rotation. Screen x and y scale
        /// the offset from the camera by Screen.height / (2 * orthographicSize), and z is the plain
        /// z distance. Unity's camera also applies its rotation and can use perspective.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var d = p - transform.position;
            return new Vector3(d.x / unitsPerPixel + Screen.width / 2f, d.y / unitsPerPixel + Screen.height / 2f, d.z);
        }

        public Ray ScreenPointToRay(Vector3 p) => new(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward);
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
    }

    /// <summary>A box centred on its transform, its size times localScale.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        Vector3 half => new(size.x * transform.localScale.x / 2, size.y * transform.localScale.y / 2, size.z * transform.localScale.z / 2);

        internal bool Contains(Vector3 p)
        {
            Vector3 d = p - transform.position, h = half;
            return Math.Abs(d.x) <= h.x && Math.Abs(d.y) <= h.y && Math.Abs(d.z) <= h.z;
        }

        /// <summary>Where a ray from outside the box enters it; a ray from inside does not hit.</summary>
        internal bool Cast(Ray ray, out float distance)
        {
            Vector3 o = ray.origin - transform.position, h = half;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                float d = ray.direction[i];
                if (Math.Abs(d) < 1e-9f) { if (Math.Abs(o[i]) > h[i]) return false; continue; }
                float t1 = (-h[i] - o[i]) / d, t2 = (h[i] - o[i]) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = near;
            return near <= far && near >= 0;
        }
    }

    public static class Physics
    {
        internal static IEnumerable<BoxCollider> Colliders() =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()).Where(c => c.enabled);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);

        /// <summary>The nearest collider box that the ray enters within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            var ray = new Ray(origin, direction);
            hitInfo = default;
            foreach (var c in Colliders())
                if (c.Cast(ray, out var t) && t <= maxDistance && (hitInfo.collider == null || t < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = c, distance = t };
            return hitInfo.collider != null;
        }
    }

    public class Rigidbody : Component { }
    public class Collision { public GameObject gameObject; }
    public class Light : Behaviour { }
    public class Animator : Behaviour { }
    public class Texture : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        readonly Dictionary<string, Texture> textures = new();
        public void SetTexture(string name, Texture value) => textures[name] = value;
        /// <summary>The texture the renderer shows: the "_MainTex" slot.</summary>
        public Texture mainTexture => textures.GetValueOrDefault("_MainTex");
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>
        /// The field gives the stored array itself; Unity's materials getter returns a copy.
        /// </summary>
        public Material[] materials = new Material[0];
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public void PlayOneShot(AudioClip clip) => Debug.Log($"speaker: {name} plays {clip} once");
        public void Play() => Debug.Log($"speaker: {name} plays {clip}");
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animation : Behaviour
    {
        public void Play() => Debug.Log($"renderer: {name} plays its animation");
    }

    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to) => Debug.Log($"gizmos: line {from} to {to}");
    }

    public class AndroidJavaObject
    {
        readonly string className;
        public AndroidJavaObject(string className, params object[] args) => this.className = className;
        public void Call(string methodName, params object[] args) => Debug.Log($"android plug-in: {className}.{methodName}()");

        /// <summary>
        /// Here the call is only logged. The result is a new object of the same class name when T
        /// is AndroidJavaObject, else the type's default (0, false or null). Unity calls the Java
        /// method and returns its result.
        /// </summary>
        public T CallStatic<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
