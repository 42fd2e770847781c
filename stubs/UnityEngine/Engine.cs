// Stand-in for the Unity engine, not the engine: it calls the scripts' messages frame by frame and
// loads the scenes that its host lists. It draws and plays nothing.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side: the scenes by index, the frame loop and the gizmo pass.</summary>
    public static class Engine
    {
        public static readonly List<(string name, Action make)> scenes = new();
        public static readonly List<GameObject> objects = new();
        public static bool stopped;
        static int? pending;
        static readonly List<(float due, GameObject owner, Action act)> timers = new();
        static readonly Dictionary<Rigidbody, HashSet<Collider>> inside = new();

        /// <summary>One frame; a level asked for in the frame before is loaded first, so that frame's end state stays to be seen.</summary>
        public static void Frame(float step = 1 / 60f)
        {
            if (pending is int level) Load(level);
            Input.BeginFrame();
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            var live = Behaviours();
            foreach (var b in live.Where(b => !b.awake)) { b.awake = true; b.Call("Awake"); }
            foreach (var b in live.Where(b => b.enabled && !b.started)) { b.started = true; b.Call("Start"); }
            if (Input.GetMouseButtonDown(0))
                foreach (var cam in Camera.allCameras.OrderByDescending(c => c.depth))
                    if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out var hit)) { hit.collider.gameObject.Send("OnMouseDown"); break; }
            foreach (var b in Behaviours()) if (b.enabled && b.started) b.Call("Update");
            foreach (var b in Behaviours()) if (b.enabled && b.started) b.Call("LateUpdate");
            Triggers();
            foreach (var t in timers.Where(t => t.due <= Time.time && (t.owner == null || t.owner.activeInHierarchy)).OrderBy(t => t.due).ToList())
                if (timers.Remove(t)) t.act();
            Input.EndFrame();
        }

        public static void DrawGizmos() { foreach (var b in Behaviours()) b.Call("OnDrawGizmos"); }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Triggers()
        {
            // Only a Rigidbody's position point is tested against each trigger box, and only the
            // body's object gets OnTriggerEnter. Unity tests the collider volumes, also messages
            // the trigger's own object, and sends OnTriggerStay and OnTriggerExit, which this pass
            // never sends.
            foreach (var body in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(r => r != null).ToList())
            {
                if (!inside.TryGetValue(body, out var was)) inside[body] = was = new();
                foreach (var c in Physics.Colliders().Where(c => c.isTrigger))
                    if (!c.Contains(body.transform.position)) was.Remove(c);
                    else if (was.Add(c)) body.gameObject.Send("OnTriggerEnter", c);
            }
        }

        internal static void After(float delay, GameObject owner, Action act) => timers.Add((Time.time + delay, owner, act));

        internal static void Step(GameObject owner, IEnumerator routine)
        {
            if (routine.MoveNext()) After(routine.Current is WaitForSeconds w ? w.seconds : 0, owner, () => Step(owner, routine));
        }

        internal static void Remove(GameObject go)
        {
            foreach (var t in go.transform.Walk().ToList()) { objects.Remove(t.gameObject); timers.RemoveAll(x => x.owner == t.gameObject); }
            go.transform.parent = null;
        }

        internal static void Request(object level)
        {
            int i = level is int n ? n : scenes.FindIndex(s => s.name == (string)level);
            if (i >= 0 && i < scenes.Count) pending = i;
            else Debug.LogError($"Level '{level}' couldn't be loaded because it has not been added to the build settings.");
        }

        static void Load(int level)
        {
            pending = null;
            objects.Clear(); timers.Clear(); inside.Clear();
            Application.loadedLevel = level;
            Application.loadedLevelName = scenes[level].name;
            scenes[level].make();
        }
    }

    public class Object
    {
        public virtual string name { get; set; }
        public override string ToString() => name;
        public static void Destroy(Object obj, float t = 0f)
        {
            // Only a GameObject is removed, with its children, and no OnDestroy message is sent.
            // Unity's Destroy also removes a component passed to it and calls OnDestroy on the
            // scripts it removes.
            if (obj is GameObject go) Engine.After(t, null, () => Engine.Remove(go));
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new();
        bool active = true;

        public GameObject(string name) { this.name = name; Engine.objects.Add(this); transform = AddComponent<Transform>(); }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes, with no OnEnable or OnDisable message, which Unity would send.
        /// </summary>
        public void SetActive(bool value) => active = value;
        public Camera camera => GetComponent<Camera>();
        public Animation animation => GetComponent<Animation>();
        public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>The first active object with that name, or with that path of parent names ("parent/child").</summary>
        public static GameObject Find(string name)
        {
            var parts = name.Split('/');
            return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.EndsWith(parts));
        }

        bool EndsWith(string[] parts)
        {
            var t = transform;
            for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
                if (t == null || t.name != parts[i]) return false;
            return true;
        }

        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);

        public void SendMessage(string methodName, object value = null) { if (!Send(methodName, value)) NoReceiver(methodName); }

        public void SendMessageUpwards(string methodName, object value = null)
        {
            bool got = false;
            for (var t = transform; t != null; t = t.parent) got |= t.gameObject.Send(methodName, value);
            if (!got) NoReceiver(methodName);
        }

        static void NoReceiver(string methodName) => Debug.LogError($"SendMessage {methodName} has no receiver!");

        internal bool Send(string methodName, object value = null)
        {
            bool got = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) got |= b.Call(methodName, value);
            return got;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public AudioSource audio => GetComponent<AudioSource>();
        public Renderer renderer => GetComponent<Renderer>();
        public Camera camera => GetComponent<Camera>();
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => transform.Walk().SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;
        readonly List<string> invoking = new();

        public static void print(object message) => Debug.Log(message);
        public bool IsInvoking(string methodName) => invoking.Contains(methodName);
        public void Invoke(string methodName, float time)
        {
            invoking.Add(methodName);
            Engine.After(time, gameObject, () => { invoking.Remove(methodName); Call(methodName); });
        }
        public void StartCoroutine(string methodName) => Engine.Step(gameObject, (IEnumerator)Method(methodName).Invoke(this, null));

        /// <summary>Calls the named method if this script has it; an exception in it is logged, as the engine does.</summary>
        internal bool Call(string methodName, object value = null)
        {
            var m = Method(methodName);
            if (m == null) return false;
            try { m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
            return true;
        }

        MethodInfo Method(string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
    }

    /// <summary>Position is the parent's position plus localPosition; rotation is only a forward direction.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new();
        public Vector3 localPosition, localScale = Vector3.one;
        Vector3 facing = Vector3.forward;

        public Transform parent
        {
            get => parentTransform;
            // Setting the parent keeps localPosition, so the world position shifts by the new
            // parent's position. Unity's parent setter keeps the world position instead.
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Vector3 forward { get => facing; set => facing = value.normalized; }
        public void LookAt(Vector3 worldPosition) { var d = worldPosition - position; if (d.magnitude > 0) forward = d; }

        public Vector3 TransformDirection(Vector3 direction)
        {
            var right = Vector3.Cross(Vector3.up, facing).normalized;
            return right * direction.x + Vector3.Cross(facing, right) * direction.y + facing * direction.z;
        }

        internal IEnumerable<Transform> Walk() => children.SelectMany(c => c.Walk()).Prepend(this);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
