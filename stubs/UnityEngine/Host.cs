// Stand-in for Unity (UnityEngine): the engine loop. Host is the host-side surface that the
// example and the tests use to drive the engine (frames, prefabs, touches, pointer events, taps);
// the rest is internal and runs the scripts as Unity runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(Object obj, double due)> timedDestroys = new List<(Object, double)>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static double fixedClock;
        static int frameCount;
        internal static string pendingLevel;

        /// <summary>Host-side: fills a scene's objects after Application.LoadLevel has emptied it.</summary>
        public static Action<string> SceneBuilder;
        /// <summary>Host-side: set by Application.Quit.</summary>
        public static bool quit { get; internal set; }
        /// <summary>Host-side: the last address given to Application.OpenURL.</summary>
        public static string openedURL { get; internal set; }

        /// <summary>Host-side: empties the world and sets time back, as a fresh start of the engine.</summary>
        public static void Reset()
        {
            foreach (var g in objects) g.destroyed = true;
            objects.Clear(); invokes.Clear(); timedDestroys.Clear(); doomed.Clear(); routines.Clear(); contacts.Clear();
            Time.now = fixedClock = 0;
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;
            pendingLevel = null; SceneBuilder = null; quit = false; openedURL = null;
            Application.loadedLevel = 0;
            Input.touches = new Touch[0];
        }

        /// <summary>Host-side: a GameObject kept outside the scene, to be copied with Instantiate.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        /// <summary>Host-side: runs frames of 1/64 s for that many seconds of real time.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 64); i > 0 && !quit; i--) Frame();
        }

        /// <summary>Host-side: one frame, in Unity's order.</summary>
        public static void Frame(float dt = 1f / 64)
        {
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.now += Time.deltaTime;
            foreach (var m in Live<MonoBehaviour>())
                if (!m.started && m.enabled && m.gameObject.live) { m.started = true; Call(m, "Start"); }
            fixedClock += Time.deltaTime;
            while (Time.fixedDeltaTime > 0 && fixedClock >= Time.fixedDeltaTime)
            {
                fixedClock -= Time.fixedDeltaTime;
                FixedStep();
            }
            Time.deltaTime = dt * Time.timeScale;
            foreach (var m in Live<MonoBehaviour>())
                if (m.started && m.enabled && m.gameObject.live) Call(m, "Update");
            foreach (var i in invokes.Where(i => i.due <= Time.now).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(i);
                if (!i.owner.IsDead) Call(i.owner, i.method);
            }
            foreach (var d in timedDestroys.Where(d => d.due <= Time.now).ToList())
            {
                timedDestroys.Remove(d);
                doomed.Add(d.obj);
            }
            foreach (var r in routines.ToList())
                if (r.owner.IsDead || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (r.stepped < frameCount && !(r.wait is YieldInstruction y && y.keepWaiting)) Step(r);
            EndOfFrame();
        }

        static void FixedStep()
        {
            Time.deltaTime = Time.fixedDeltaTime;
            foreach (var m in Live<MonoBehaviour>())
                if (m.started && m.enabled && m.gameObject.live) Call(m, "FixedUpdate");
            foreach (var rb in Live<Rigidbody>()) rb.Step(Time.fixedDeltaTime);
            var cols = Live<Collider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (a.go == b.go || Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
                    now.Add((a, b));
                    bool stay = contacts.Contains((a, b));
                    // Trigger messages go out for any overlapping pair that has a trigger, even
                    // when neither object has a Rigidbody; Unity requires one on at least one of
                    // them.
                    if (a.isTrigger || b.isTrigger)
                    {
                        var message = stay ? "OnTriggerStay" : "OnTriggerEnter";
                        Send(a.go, message, b);
                        Send(b.go, message, a);
                    }
                    else if (!stay)
                    {
                        Send(a.go, "OnCollisionEnter", new Collision(b.go));
                        Send(b.go, "OnCollisionEnter", new Collision(a.go));
                    }
                }
            contacts = now;
        }

        static void EndOfFrame()
        {
            foreach (var o in doomed.ToList()) Kill(o);
            doomed.Clear();
            if (pendingLevel != null)
            {
                var level = pendingLevel;
                pendingLevel = null;
                foreach (var g in objects.Where(g => g.inScene).ToList()) Kill(g);
                Application.loadedLevel = Array.IndexOf(Application.scenes, level);
                SceneBuilder?.Invoke(level);
            }
            objects.RemoveAll(g => g.IsDead);
            frameCount++;
        }

        static void Kill(Object o)
        {
            if (o.IsDead) return;
            o.destroyed = true;
            if (o is GameObject g)
            {
                foreach (var child in g.transform.children.ToList()) Kill(child.gameObject);
                g.transform.parent?.children.Remove(g.transform);
            }
            else ((Component)o).go.components.Remove((Component)o);
        }

        static List<T> Live<T>() => objects.Where(g => g.live).SelectMany(g => g.components.OfType<T>()).ToList();

        internal static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null)) return;
            if (t > 0) timedDestroys.Add((obj, Time.now + t));
            else doomed.Add(obj);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time) => invokes.Add((owner, method, Time.now + time));

        internal static void Wake(GameObject g)
        {
            if (!g.live) return;
            foreach (var m in g.components.OfType<MonoBehaviour>().ToList())
                if (!m.awoken) { m.awoken = true; Call(m, "Awake"); }
            foreach (var child in g.transform.children.ToList()) Wake(child.gameObject);
        }

        internal static void Send(GameObject g, string method, object arg)
        {
            foreach (var m in g.components.OfType<MonoBehaviour>().ToList())
                if (!m.IsDead) Call(m, method, arg);
        }

        /// <summary>Calls a script's method by name, private ones included, as Unity does; an
        /// exception is logged and the frame goes on.</summary>
        static void Call(MonoBehaviour m, string method, object arg = null)
        {
            var info = m.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
            try { info?.Invoke(m, info.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Coroutine { owner = owner };
            r.stack.Push(routine);
            routines.Add(r);
            Step(r);
            return r;
        }

        static void Step(Coroutine r)
        {
            r.stepped = frameCount;
            while (r.stack.Count > 0)
            {
                bool more;
                try { more = r.stack.Peek().MoveNext(); }
                catch (Exception e) { Debug.LogError(e); more = false; r.stack.Clear(); }
                if (!more) { if (r.stack.Count > 0) r.stack.Pop(); continue; }
                if (r.stack.Peek().Current is IEnumerator nested) { r.stack.Push(nested); continue; }
                r.wait = r.stack.Peek().Current;
                return;
            }
            r.done = true;
            routines.Remove(r);
        }

        /// <summary>Instantiate: copies the object and its children and components; references
        /// inside the copy point at the copy, as Unity's serialized fields do.</summary>
        internal static T Copy<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            var src = original is Component c ? c.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var root = Clone(src, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component from) CopyFields(from, pair.Value, map);
            root.name = src.name + "(Clone)";
            root.transform.position = position ?? src.transform.position;
            root.transform.rotation = rotation ?? src.transform.rotation;
            Wake(root);
            return (T)map[original];
        }

        static GameObject Clone(GameObject src, Dictionary<object, object> map)
        {
            var g = new GameObject(src.name) { tag = src.tag, activeSelf = src.activeSelf };
            map[src] = g;
            map[src.transform] = g.transform;
            foreach (var c in src.components.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(c.GetType());
                n.go = g;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (var child in src.transform.children) Clone(child.gameObject, map).transform.parent = g.transform;
            return g;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (var t = from.GetType(); t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || t.Assembly == typeof(Host).Assembly))
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v is Object o && map.TryGetValue(o, out var n)) return n;
            if (v is Array a)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (var x in list) copy.Add(Remap(x, map));
                return copy;
            }
            return v;
        }

        /// <summary>Host-side: presses the button whose onClick names this method on the current
        /// scene's scripts. False when no script has it.</summary>
        public static bool Press(string method)
        {
            // No Button or onClick is looked at here. The first live script, in object order, with
            // a public parameterless method of that name has it called, so a hidden or locked
            // button's method still runs, unlike a real press.
            foreach (var m in Live<MonoBehaviour>())
                if (m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes) is MethodInfo info)
                {
                    info.Invoke(m, null);
                    return true;
                }
            return false;
        }

        /// <summary>Host-side: the touches that Input reports from the next frame on.</summary>
        public static void SetTouches(params Touch[] touches) => Input.touches = touches;

        /// <summary>Host-side: a tap on the object, which the engine hands on as OnMouseDown.</summary>
        public static void Tap(GameObject g) => Send(g, "OnMouseDown", null);

        /// <summary>Host-side: pointer events as the EventSystem delivers them to a UI object.</summary>
        public static void PointerDown(GameObject g, Vector2 position) =>
            g.GetComponent<IPointerDownHandler>()?.OnPointerDown(new PointerEventData { position = position });
        /// <summary>
        /// Only position is set on the event, and the drag needs no press or movement before it.
        /// Only the first matching component gets the call, whereas Unity's EventSystem starts a
        /// drag after a press and a move past its threshold and calls every handler on the object.
        /// </summary>
        public static void Drag(GameObject g, Vector2 position) =>
            g.GetComponent<IDragHandler>()?.OnDrag(new PointerEventData { position = position });
        /// <summary>
        /// The release reaches this object whether or not the press began on it; Unity sends
        /// OnPointerUp to the object that got the pointer down.
        /// </summary>
        public static void PointerUp(GameObject g, Vector2 position) =>
            g.GetComponent<IPointerUpHandler>()?.OnPointerUp(new PointerEventData { position = position });
    }
}
