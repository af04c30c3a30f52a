// Stand-in for the Unity engine (UnityEngine.dll): the objects, components and transforms that the
// game's scripts, the plug-in stand-ins and the player call. Not Unity: no rendering, no assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("DOTween")]

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed, dying;
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal static bool Alive(Object o) { return !(o is null) && !o.destroyed; }
        public static implicit operator bool(Object o) { return Alive(o); }
        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object u ? this == u : o is null && !Alive(this); }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        /// <summary>Takes effect at the end of the frame; from now on the object gets no messages.</summary>
        public static void Destroy(Object obj)
        {
            if (!Alive(obj)) return;
            if (obj is GameObject go) foreach (Transform t in go.transform.Tree()) { t.gameObject.dying = true; }
            else obj.dying = true;
            Engine.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.kept = true;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Instantiate(original);
            copy.transform.position = position;
            return copy;
        }

        /// <summary>Copies the object tree with its components into the loaded scene.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = Copy(original, null);
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = original.transform.position;
            Engine.AwakeTree(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActiveQuiet(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            foreach (Component c in original.components.Skip(1).Where(Alive).ToList())
            {
                Component clone = (Component)c.MemberwiseClone();
                clone.dying = false;
                if (clone is MonoBehaviour b) { b.awoken = false; b.started = false; }
                copy.Attach(clone);
            }
            foreach (Transform child in original.transform.children.ToList()) Copy(child.gameObject, copy.transform);
            return copy;
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Engine.objects.Where(o => o.activeInHierarchy && o.Live).SelectMany(o => o.components.OfType<T>()).Where(c => c.Live).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true, kept;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        internal bool Live { get { return !destroyed && !dying; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

        internal void SetActiveQuiet(bool value) { active = value; }

        /// <summary>An object that becomes active in the scene wakes its components up.</summary>
        public void SetActive(bool value)
        {
            active = value;
            if (value) Engine.AwakeTree(this);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(need.m_Type0) == null) AddComponent(need.m_Type0);
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is MonoBehaviour b && inScene && activeInHierarchy) Engine.Awake(b);
            return c;
        }

        public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => !o.destroyed && o.inScene && o.name == name && o.activeInHierarchy);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        internal bool Live { get { return !destroyed && !dying && go.Live; } }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Calls the method, private ones too, after the given seconds.</summary>
        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Timed(this, methodName, null, Time.time + time)); }

        public void StartCoroutine(IEnumerator routine) { Engine.Step(new Engine.Timed(this, null, routine, 0f)); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;

        /// <summary>World position: the parent's position plus the local one.</summary>
        public Vector3 position
        {
            get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
        }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform GetChild(int index) { return children[index]; }
        public int childCount { get { return children.Count; } }

        internal IEnumerable<Transform> Tree() { return new[] { this }.Concat(children.ToList().SelectMany(c => c.Tree())); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 one { get { return new Vector2(1, 1); } }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public override string ToString() { return string.Format("({0:0.##}, {1:0.##})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
        public override string ToString() { return string.Format("({0:0.##}, {1:0.##})", x, y); }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    /// <summary>A box in the x-y plane; an empty one contains nothing.</summary>
    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public bool Contains(Vector3 point)
        {
            return size.x > 0 && size.y > 0 && Math.Abs(point.x - center.x) <= size.x / 2 && Math.Abs(point.y - center.y) <= size.y / 2;
        }
        internal bool Overlaps(Bounds o)
        {
            return size.x > 0 && size.y > 0 && o.size.x > 0 && o.size.y > 0
                && Math.Abs(center.x - o.center.x) < (size.x + o.size.x) / 2 && Math.Abs(center.y - o.center.y) < (size.y + o.size.y) / 2;
        }
        /// <summary>A box around the component's position, empty while it is off or its object inactive.</summary>
        internal static Bounds Around(Component c, Vector2 size, bool on)
        {
            if (!on || !c.Live || !c.gameObject.activeInHierarchy) return new Bounds();
            Vector3 scale = c.transform.localScale;
            return new Bounds(c.transform.position, new Vector3(Math.Abs(size.x * scale.x), Math.Abs(size.y * scale.y), 0));
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public enum KeyCode { None, Escape }
    public enum ScreenOrientation { LandscapeLeft }
}
