// Stand-in for the Unity player (UnityEngine): the host's controls, scenes, the frame loop, messages, coroutines and invokes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<GameObject> prefabs = new List<GameObject>();
        static readonly List<Coroutine> jobs = new List<Coroutine>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static string sceneName = "", toLoad;
        internal static double time;
        internal static float timeScale = 1, deltaTime = FrameTime;
        internal static int frame, suspend, nextId;

        public static void RegisterScene(string name, Action build) => builders[name] = build;

        // One frame: Start, Update, due coroutines and invokes, then pending destroys and a pending scene load.
        public static void Step()
        {
            frame++;
            // Each frame is a fixed 0.02 seconds of game time times timeScale; the Unity player
            // measures the real time between frames instead.
            deltaTime = FrameTime * timeScale;
            time += 0.02 * timeScale;
            down = pressed;
            pressed = new HashSet<KeyCode>();
            var all = SceneObjects.SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();
            foreach (var m in all)
                if (m.live && !m.started)
                {
                    m.started = true;
                    Send(m, "Start");
                }
            foreach (var m in all)
                if (m.live && m.started) Send(m, "Update");
            foreach (var c in jobs.ToList())
            {
                if (c.owner.destroyed) c.done = true;
                if (c.done || frame < c.frame || time < c.until - 1e-6) continue;
                if (c.method is null) Resume(c);
                else Fire(c);
            }
            jobs.RemoveAll(c => c.done);
            while (doomed.Count > 0)
            {
                var d = doomed.ToList();
                doomed.Clear();
                d.ForEach(Kill);
            }
            if (toLoad is not null) Load();
            down.Clear();
        }

        public static void Wait(float seconds)
        {
            for (int n = (int)Math.Round(seconds / 0.02); n > 0; n--) Step();
        }

        public static void PressKey(KeyCode key) => pressed.Add(key);

        // A physics contact between two active objects: OnTriggerEnter if either collider is a trigger, else OnCollisionEnter.
        public static void Contact(GameObject a, GameObject b)
        {
            if (!Active(a) || !Active(b)) return;
            // A missing Collider is added for the contact and no Rigidbody is asked for; in Unity
            // an object without a collider never touches anything, and contact messages need a
            // Rigidbody on one of the two.
            Collider ca = a.GetComponent<Collider>() ?? a.AddComponent<Collider>();
            Collider cb = b.GetComponent<Collider>() ?? b.AddComponent<Collider>();
            bool trigger = ca.isTrigger || cb.isTrigger;
            foreach (var (self, other) in new[] { (a, cb), (b, ca) })
                foreach (var m in self.comps.OfType<MonoBehaviour>().ToList())
                    if (trigger) Send(m, "OnTriggerEnter", other);
                    else Send(m, "OnCollisionEnter", new Collision(other));
        }

        // Takes root out of the scene: an asset that gets no messages, survives scene loads and can be instantiated.
        public static GameObject MakePrefab(GameObject root)
        {
            Detach(root);
            root.tr.par = null;
            root.asset = true;
            prefabs.Add(root);
            Refresh(root);
            return root;
        }

        public static IEnumerable<GameObject> SceneObjects
        {
            get
            {
                var list = new List<GameObject>();
                foreach (var r in roots) Tree(r, list);
                return list;
            }
        }

        public static GameObject FindInScene(string name) => SceneObjects.FirstOrDefault(g => g.name_ == name);

        public static void Reset()
        {
            foreach (var g in SceneObjects.Concat(prefabs.SelectMany(p => Tree(p))))
            {
                g.destroyed = true;
                g.comps.ForEach(c => c.destroyed = true);
            }
            roots.Clear();
            prefabs.Clear();
            builders.Clear();
            jobs.Clear();
            doomed.Clear();
            pressed.Clear();
            down.Clear();
            toLoad = null;
            sceneName = "";
            time = 0;
            frame = suspend = 0;
            timeScale = 1;
            deltaTime = FrameTime;
        }

        // ---- scene graph ----

        internal static List<GameObject> Tree(GameObject g, List<GameObject> into = null)
        {
            into ??= new List<GameObject>();
            into.Add(g);
            foreach (var k in g.tr.kids) Tree(k.go, into);
            return into;
        }

        // Active in the hierarchy of the scene (not an asset, not being destroyed).
        internal static bool Active(GameObject g)
        {
            if (g is null || g.destroyed) return false;
            for (var t = g.tr; ; t = t.par)
            {
                if (!t.go.self || t.go.dying) return false;
                if (t.par is null) return !t.go.asset;
            }
        }

        internal static void Detach(GameObject g)
        {
            if (g.tr.par is not null) g.tr.par.kids.Remove(g.tr);
            else if (!roots.Remove(g)) prefabs.Remove(g);
        }

        // Brings the messages of every behaviour, and the audio sources, under g up to date with its state.
        internal static void Refresh(GameObject g)
        {
            if (suspend > 0) return;
            var tree = Tree(g);
            foreach (var m in tree.SelectMany(x => x.comps.OfType<MonoBehaviour>()).ToList()) Notify(m);
            foreach (var a in tree.SelectMany(x => x.comps.OfType<AudioSource>()).ToList()) a.Wake();
        }

        // Awake once when first active; OnEnable/OnDisable as active-and-enabled changes; deactivation stops coroutines.
        internal static void Notify(MonoBehaviour m)
        {
            if (suspend > 0 || m.destroyed) return;
            if (!m.awake && Active(m.go))
            {
                m.awake = true;
                Send(m, "Awake");
            }
            bool on = m.on && Active(m.go) && !m.destroyed;
            if (on != m.live)
            {
                m.live = on;
                Send(m, on ? "OnEnable" : "OnDisable");
            }
            if (!Active(m.go)) StopRoutines(m);
        }

        internal static T Copy<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.go
                ?? throw new ArgumentException("Cannot instantiate a " + original.GetType().Name);
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root;
            suspend++;
            try
            {
                root = Clone(src, map);
                root.name_ = src.name_ + "(Clone)";
                root.tr.localPosition = position ?? src.tr.position;
                root.tr.localRotation = rotation ?? src.tr.rotation;
                foreach (var (from, to) in map)
                    if (from is Component c && !(c is Transform)) CopyFields(c, (Component)to, map);
            }
            finally { suspend--; }
            roots.Add(root);
            Refresh(root);
            return (T)map[original];
        }

        static GameObject Clone(GameObject src, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name_, false) { tag = src.tag, self = src.self };
            map[src] = g;
            map[src.tr] = g.tr;
            g.tr.localPosition = src.tr.localPosition;
            g.tr.localRotation = src.tr.localRotation;
            foreach (var c in src.comps.Where(c => !(c is Transform)))
            {
                var n = (Component)Activator.CreateInstance(c.GetType());
                g.Attach(n);
                map[c] = n;
            }
            foreach (var k in src.tr.kids)
            {
                var kid = Clone(k.go, map);
                kid.tr.par = g.tr;
                g.tr.kids.Add(kid.tr);
            }
            return g;
        }

        // Public fields, with references into the copied hierarchy pointing at the copies.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Only public writable instance fields are copied; Unity also copies private fields
            // marked SerializeField and gives serializable class fields new instances, which here
            // stay shared with the original.
            foreach (var f in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (!f.IsInitOnly) f.SetValue(to, Remap(f.GetValue(from), map));
            if (from is Behaviour b) ((Behaviour)to).on = b.on;
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var copy) ? copy : o;
            if (v is Array a)
            {
                var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
                return n;
            }
            if (v is IList l && v.GetType().IsGenericType)
            {
                var n = (IList)Activator.CreateInstance(v.GetType());
                foreach (var e in l) n.Add(Remap(e, map));
                return n;
            }
            return v;
        }

        internal static void Doom(Object o)
        {
            if (o is not null && !o.destroyed && !doomed.Any(d => ReferenceEquals(d, o))) doomed.Add(o);
        }

        static void Kill(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                var tree = Tree(g);
                tree.ForEach(x => x.dying = true);
                // No OnDestroy is sent, here or when a scene load kills the roots; Unity calls
                // OnDestroy on the behaviours of a destroyed object that had been active.
                foreach (var m in tree.SelectMany(x => x.comps.OfType<MonoBehaviour>()).ToList()) Notify(m);
                Detach(g);
                foreach (var x in tree)
                {
                    x.destroyed = true;
                    x.comps.ForEach(c => c.destroyed = true);
                }
            }
            else if (o is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour m && m.live)
                {
                    m.live = false;
                    Send(m, "OnDisable");
                }
                c.go?.comps.Remove(c);
                c.destroyed = true;
            }
            else if (!(o is Transform)) o.destroyed = true;
        }

        static void Load()
        {
            string name = toLoad;
            toLoad = null;
            roots.ToList().ForEach(Kill);
            sceneName = name;
            suspend++;
            try { builders[name](); }
            finally { suspend--; }
            foreach (var m in SceneObjects.OrderBy(g => g.id).SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList())
                Notify(m);
            foreach (var a in SceneObjects.SelectMany(g => g.comps.OfType<AudioSource>()).ToList()) a.Wake();
        }

        // ---- messages ----

        // Calls a method by name (private or inherited too) with no argument or one; exceptions are logged.
        internal static bool Send(MonoBehaviour m, string name, object arg = null)
        {
            var mi = Method(m.GetType(), name);
            if (mi is null) return false;
            var p = mi.GetParameters();
            Guard(() =>
            {
                object[] args = null;
                if (p.Length == 1)
                    args = new[] { arg is null || p[0].ParameterType.IsInstanceOfType(arg) ? arg : Convert.ChangeType(arg, p[0].ParameterType) };
                mi.Invoke(m, BindingFlags.DoNotWrapExceptions, null, args, null);
            });
            return true;
        }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var mi)) return mi;
            const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            for (var t = type; mi is null && t != typeof(MonoBehaviour); t = t.BaseType)
                mi = t.GetMethods(all).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1 && !x.ContainsGenericParameters);
            return methods[(type, name)] = mi;
        }

        internal static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        // ---- coroutines and invokes (scaled time) ----

        internal static Coroutine StartRoutine(MonoBehaviour m, IEnumerator routine)
        {
            if (!Active(m.go))
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + m.go?.name_ + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = m, routine = routine };
            jobs.Add(c);
            Resume(c);
            return c;
        }

        internal static void StopRoutines(MonoBehaviour m)
        {
            foreach (var c in jobs)
                if (ReferenceEquals(c.owner, m) && c.method is null) c.done = true;
        }

        static void Resume(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) c.done = true;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                c.done = true;
            }
            if (c.done) return;
            c.frame = frame + 1;
            // Any value but WaitForSeconds waits exactly one frame, so yielding another
            // IEnumerator or Coroutine does not wait for it to finish as it does in Unity.
            c.until = c.routine.Current is WaitForSeconds w ? time + w.seconds : double.MinValue;
        }

        internal static void Schedule(MonoBehaviour m, string method, float delay, float rate)
            => jobs.Add(new Coroutine { owner = m, method = method, rate = rate, frame = frame + 1, until = time + delay });

        static void Fire(Coroutine c)
        {
            if (c.rate > 0)
            {
                c.until += c.rate;
                c.frame = frame + 1;
            }
            else c.done = true;
            if (!Send(c.owner, c.method))
                Debug.LogError("Trying to Invoke method: " + c.owner.GetType().Name + "." + c.method + " couldn't be called.");
        }
    }
}
