// Stand-in for the Unity engine (UnityEngine core): objects, game objects, components, transforms, behaviours, vectors and rotations.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal string name_ = "";

        public virtual string name { get => name_; set => name_ = value; }
        internal virtual bool Alive => !destroyed;

        // A destroyed object compares equal to null and is false in an `if`, as in Unity.
        public static implicit operator bool(Object o) => o is not null && o.Alive;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object x ? this == x : o is null && !this;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => this ? name + " (" + GetType().FullName + ")" : "null";

        public static T Instantiate<T>(T original) where T : Object => Engine.Copy(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Engine.Copy(original, position, rotation);

        /// <summary>
        /// Destroying a Transform does nothing here, while Unity refuses it and logs an error
        /// asking for the game object to be destroyed instead.
        /// </summary>
        public static void Destroy(Object obj) => Engine.Doom(obj);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal readonly Transform tr = new Transform();
        internal readonly int id = ++Engine.nextId;
        internal bool self = true, dying, asset;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool inScene)
        {
            name_ = name;
            Attach(tr);
            if (inScene) Engine.roots.Add(this);
        }

        /// <summary>
        /// Any string is taken as a tag here; Unity throws when a tag is set that is not defined in
        /// the Tag Manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => self;
        public bool activeInHierarchy => self && (tr.par is null || tr.par.go.activeInHierarchy);
        public GameObject gameObject => this;
        public Transform transform => Live().tr;

        public void SetActive(bool value)
        {
            if (Live().self == value) return;
            self = value;
            Engine.Refresh(this);
        }

        public T GetComponent<T>() => Live().comps.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component
        {
            var c = Activator.CreateInstance<T>();
            Live().Attach(c);
            if (c is MonoBehaviour m) Engine.Notify(m);
            else if (c is AudioSource a) a.Wake();
            return c;
        }

        // Calls methodName on each MonoBehaviour of this object that has it, private ones too.
        public void SendMessage(string methodName, object value = null)
        {
            bool any = false;
            // Inactive objects get the message here too; Unity does not send messages to inactive
            // objects.
            foreach (var m in Live().comps.OfType<MonoBehaviour>().ToList()) any |= Engine.Send(m, methodName, value);
            if (!any) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Only an exact name matches; Unity also reads a name containing '/' as a path through the
        /// hierarchy.
        /// </summary>
        public static GameObject Find(string name)
            => Engine.SceneObjects.FirstOrDefault(g => g.name_ == name && g.activeInHierarchy);
        /// <summary>
        /// A tag that is not defined gives null in this stub, where Unity throws a UnityException.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
            => Engine.SceneObjects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        internal void Attach(Component c)
        {
            c.go = this;
            comps.Add(c);
        }

        GameObject Live() => destroyed ? throw Missing("GameObject") : this;

        internal static MissingReferenceException Missing(string type) => new MissingReferenceException(
            "The object of type '" + type + "' has been destroyed but you are still trying to access it.");
    }

    public class Component : Object
    {
        internal GameObject go;

        internal override bool Alive => !destroyed && go is not null && !go.destroyed;
        public GameObject gameObject => Alive ? go : throw GameObject.Missing(GetType().Name);
        public Transform transform => gameObject.tr;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        internal bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour m) Engine.Notify(m);
                else if (this is AudioSource a) a.Wake();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started, live;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
        public void StopAllCoroutines() => Engine.StopRoutines(this);
        public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate)
            => Engine.Schedule(this, methodName, time, repeatRate);
        public static void print(object message) => Debug.Log(message);
    }

    // A running coroutine, or a pending Invoke (method != null).
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal float rate;
        internal int frame;
        internal double until;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform par;
        internal readonly List<Transform> kids = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            // Parent scale plays no part, as transforms here have none; in Unity the world
            // position also goes through the parents' scale.
            get => par is null ? localPosition : par.position + par.rotation * localPosition;
            set => localPosition = par is null ? value : Quaternion.Inverse(par.rotation) * (value - par.position);
        }

        public Quaternion rotation
        {
            get => par is null ? localRotation : par.rotation * localRotation;
            set => localRotation = par is null ? value : Quaternion.Inverse(par.rotation) * value;
        }

        public Transform parent { get => par; set => SetParent(value); }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            Engine.Detach(go);
            par = p;
            if (p is null) Engine.roots.Add(go);
            else p.kids.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
            Engine.Refresh(go);
        }

        public int childCount => kids.Count;
        public Transform GetChild(int index)
            => index >= 0 && index < kids.Count ? kids[index] : throw new UnityException("Transform child out of bounds");
        /// <summary>
        /// A name containing '/' is compared whole here, while Unity's Transform.Find follows it as
        /// a path down through the children.
        /// </summary>
        public Transform Find(string n) => kids.FirstOrDefault(k => k.go.name_ == n);
        public IEnumerator GetEnumerator() => kids.ToList().GetEnumerator();

        // Rotate and Translate act in local space, Euler angles in degrees (Z, then X, then Y).
        public void Rotate(Vector3 eulers) => localRotation = Quaternion.Normalize(localRotation * Quaternion.Euler(eulers));
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && x == v.x && y == v.y && z == v.z;
        public override int GetHashCode() => HashCode.Combine(x, y, z);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);

        internal static Vector3 Cross(Vector3 a, Vector3 b)
            => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // Unity's order: rotate about Z, then X, then Y.
        public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static Quaternion Normalize(Quaternion q)
        {
            float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return n > 0 ? new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n) : identity;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Vector3.Cross(u, v) * 2;
            return v + t * q.w + Vector3.Cross(u, t);
        }

        public Vector3 eulerAngles
        {
            get
            {
                double sx = 2 * (w * x - y * z), ex, ey, ez;
                if (Math.Abs(sx) < 0.999999)
                {
                    ex = Math.Asin(sx);
                    ey = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                    ez = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                }
                else
                {
                    ex = Math.PI / 2 * Math.Sign(sx);
                    ey = Math.Atan2(2 * (w * y - x * z), 1 - 2 * (y * y + z * z));
                    ez = 0;
                }
                return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
            }
        }

        public override string ToString()
            => string.Format(CultureInfo.InvariantCulture, "({0:F5}, {1:F5}, {2:F5}, {3:F5})", x, y, z, w);

        static Quaternion Axis(float ax, float ay, float az, float degrees)
        {
            double h = degrees * Math.PI / 360;
            float s = (float)Math.Sin(h);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
        }

        static float Degrees(double radians)
        {
            float d = (float)(radians * 180 / Math.PI) % 360;
            return d < 0 ? d + 360 : d;
        }
    }
}
