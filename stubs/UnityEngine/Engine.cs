// Stand-in for the Unity engine (no registry serves it): objects, components, the messages and
// one frame of the loop, written from what src/ calls, plus what a host program needs to play the
// engine's part (AddComponent, Engine.Start, Frame, Run, Send, Objects).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal virtual bool Dead => destroyed;

        static bool Null(Object o) => o is null || o.Dead;
        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) => Null(a) ? Null(b) : !Null(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Null(o);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? (original as Component).gameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            foreach (var c in source.comps.Skip(1))
            {
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                if (k is Behaviour b) b.awoken = b.started = false;
                copy.comps.Add(k);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Wake();
            return original is GameObject ? copy as T : copy.comps[source.comps.IndexOf(original as Component)] as T;
        }

        public static void Destroy(Object o)
        {
            if (!(o is null)) o.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object o) => (o as GameObject ?? (o as Component).gameObject).keep = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public GameObject parent;
        public bool activeSelf { get; private set; } = true;
        internal bool keep;
        internal readonly List<Component> comps = new List<Component>();

        // An asset (a prefab) is not in the scene: it is never found and gets no messages.
        public GameObject(string name, bool asset = false)
        {
            this.name = name;
            AddComponent<Transform>();
            if (!asset) Engine.objects.Add(this);
        }

        internal override bool Dead => destroyed || parent != null && parent.Dead;
        public bool activeInHierarchy => activeSelf && (parent is null || parent.activeInHierarchy);
        public Transform transform => (Transform)comps[0];

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Engine.Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            comps.Add(c);
            return c;
        }

        public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();

        bool Within(GameObject root) => ReferenceEquals(this, root) || parent is object && parent.Within(root);

        public T[] GetComponentsInChildren<T>() =>
            Engine.objects.Where(g => g.activeInHierarchy && g.Within(this)).SelectMany(g => g.comps.OfType<T>()).ToArray();

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(g => g.tag == tag && !g.Dead && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        internal override bool Dead => destroyed || gameObject.Dead;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;
        internal bool Ready => enabled && awoken && !Dead && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public static class Engine
    {
        class Routine { public Behaviour owner; public IEnumerator body; public object wait; public int frame; public double until; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
        static Action<int> build;
        static bool loading;
        internal static int? pending;
        internal static int scene = -1, frame;

        // The host hands in the builder that makes a scene's objects for a build index; index 0 loads first.
        public static void Start(Action<int> builder)
        {
            build = builder;
            pending = 0;
        }

        public static IEnumerable<GameObject> Objects() => objects.Where(g => !g.Dead).ToArray();

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = Time.timeScale / 60f;
            Time.now += Time.deltaTime;
            if (pending != null) Load(pending.Value);
            foreach (var b in Behaviours()) if (b.Ready && !b.started) { b.started = true; Call(b, "Start"); }
            Physics();
            foreach (var b in Behaviours()) if (b.Ready && b.started) Call(b, "Update");
            Resume(false);
            foreach (var b in Behaviours()) if (b.Ready && b.started) Call(b, "LateUpdate");
            Visibility();
            Resume(true);
            objects.RemoveAll(g => g.Dead);
        }

        // Sends a message to every behaviour that is enabled and active, such as OnApplicationPause.
        public static void Send(string message, params object[] args)
        {
            foreach (var b in Behaviours()) if (b.Ready) Call(b, message, args);
        }

        static void Load(int index)
        {
            pending = null;
            foreach (var g in objects) if (!g.keep && (g.parent is null || !g.parent.keep)) g.destroyed = true;
            objects.RemoveAll(g => g.Dead);
            scene = index;
            Time.loaded = Time.now;
            loading = true;
            build(index);
            loading = false;
            Wake();
        }

        static MonoBehaviour[] Behaviours() => objects.ToArray().SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToArray();

        internal static void Wake()
        {
            if (loading) return;
            foreach (var b in Behaviours())
                if (!b.awoken && !b.Dead && b.gameObject.activeInHierarchy) { b.awoken = true; Call(b, "Awake"); }
        }

        static void Call(Behaviour b, string name, params object[] args)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { m?.Invoke(b, args.Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }

        internal static void Run(Behaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            if (Step(r)) routines.Add(r);
        }

        static bool Step(Routine r)
        {
            if (!r.body.MoveNext()) return false;
            r.wait = r.body.Current;
            r.frame = frame;
            if (r.wait is WaitForSeconds w) r.until = Time.now + w.seconds - 1e-6;
            return true;
        }

        static void Resume(bool endOfFrame)
        {
            foreach (var r in routines.ToArray())
            {
                bool due = r.wait is WaitForEndOfFrame ? endOfFrame
                    : !endOfFrame && (r.wait is WaitForSeconds ? Time.now >= r.until : r.frame < frame);
                if (r.owner.Dead || !r.owner.gameObject.activeInHierarchy || due && !Step(r)) routines.Remove(r);
            }
        }

        static bool Overlap(Bounds a, Bounds b) =>
            Math.Abs(a.center.x - b.center.x) * 2 < a.size.x + b.size.x && Math.Abs(a.center.y - b.center.y) * 2 < a.size.y + b.size.y;

        static void Physics()
        {
            var bodies = objects.Where(g => !g.Dead && g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null).ToArray();
            foreach (var b in bodies)
            {
                var p = b.transform.position;
                Vector2 to = b.target ?? new Vector2(p.x + b.velocity.x * Time.deltaTime, p.y + b.velocity.y * Time.deltaTime);
                b.transform.position = new Vector3(to.x, to.y, p.z);
                b.target = null;
            }
            var sprites = bodies.Select(b => b.GetComponent<SpriteRenderer>()).Where(r => r != null).ToArray();
            var now = new HashSet<(GameObject, GameObject)>();
            for (int i = 0; i < sprites.Length; i++)
                for (int j = i + 1; j < sprites.Length; j++)
                {
                    GameObject a = sprites[i].gameObject, c = sprites[j].gameObject;
                    if (!Overlap(sprites[i].bounds, sprites[j].bounds)) continue;
                    now.Add((a, c));
                    if (touching.Contains((a, c))) continue;
                    Hit(a, c);
                    Hit(c, a);
                }
            touching = now;
        }

        static void Hit(GameObject g, GameObject other)
        {
            foreach (var m in g.comps.OfType<MonoBehaviour>().ToArray()) if (m.awoken) Call(m, "OnCollisionEnter2D", new Collision2D { gameObject = other });
        }

        static void Visibility()
        {
            var cam = Camera.main;
            if (cam == null) return;
            var c = cam.transform.position;
            float h = cam.orthographicSize * 2;
            var view = new Bounds(new Vector3(c.x, c.y, 0), new Vector3(h * Screen.width / Screen.height, h, 0));
            foreach (var r in objects.ToArray().Where(g => !g.Dead && g.activeInHierarchy).Select(g => g.GetComponent<SpriteRenderer>()).Where(r => r != null))
            {
                bool seen = Overlap(r.bounds, view);
                if (r.seen && !seen)
                    foreach (var m in r.gameObject.comps.OfType<MonoBehaviour>().ToArray()) if (m.Ready) Call(m, "OnBecameInvisible");
                r.seen = seen;
            }
        }
    }
}
