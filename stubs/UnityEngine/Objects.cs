// Stand-in for the Unity engine (plain, no rendering): objects, game objects, components and
// behaviours, with the engine's lifecycle messages found by name as the engine finds them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Gives the bare name. Unity's ToString adds the object's type in parentheses.
        /// </summary>
        public override string ToString() { return name; }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

        static IEnumerable<Object> FindObjectsOfType(Type type)
        {
            return Engine.objects.Where(g => !g.destroyed && g.activeInHierarchy)
                .SelectMany(g => g.components).Where(c => !c.destroyed && type.IsInstanceOfType(c));
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (obj) Engine.ScheduleDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            // For a child, this marks the root of its hierarchy as kept. Unity keeps only root
            // objects and warns for a child without keeping anything.
            if (go) go.transform.root.gameObject.keptOnLoad = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        bool active = true;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            var t = new Transform();
            t.gameObject = this;
            components.Add(t);
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            var subtree = transform.Subtree().Select(t => t.gameObject).ToList();
            var before = subtree.Select(g => g.activeInHierarchy).ToList();
            active = value;
            for (int i = 0; i < subtree.Count; i++)
            {
                if (!before[i] && subtree[i].activeInHierarchy) Engine.Activate(subtree[i]);
                else if (before[i] && !subtree[i].activeInHierarchy) Engine.Deactivate(subtree[i]);
            }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b)
            {
                Engine.behaviours.Add(b);
                if (activeInHierarchy) Engine.Wake(b);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (!c.destroyed && c is T t) return t;
            return default(T);
        }

        public Component[] GetComponents() { return components.Where(c => !c.destroyed).ToArray(); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }

        public void SendMessage(string methodName, object value = null)
        {
            // Sends even when the object is inactive, and stays silent when no component has the
            // method. Unity sends no messages to inactive objects and, by default, logs an error
            // when there is no receiver.
            foreach (var c in components.ToList())
                if (c is Behaviour && !c.destroyed) Engine.Send(c, methodName, value);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub. Unity throws for an undefined
            // tag.
            return Engine.objects.FirstOrDefault(g => !g.destroyed && g.activeInHierarchy && g.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public bool CompareTag(string t) { return gameObject.tag == t; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T GetComponentInChildren<T>()
        {
            foreach (var t in transform.Subtree())
            {
                if (!t.gameObject.activeInHierarchy) continue;
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.activeInHierarchy ? t.gameObject.GetComponent<T>() : default(T);
                if (c != null) return c;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awake, enabledCalled, started;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (value && awake && gameObject.activeInHierarchy) Engine.Enable(this);
                else if (!value && enabledCalled) Engine.Disable(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Engine.AddTimer(this, methodName, time, -1f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddTimer(this, methodName, time, repeatRate); }

        public void CancelInvoke() { Engine.timers.RemoveAll(t => ReferenceEquals(t.owner, this)); }

        public void CancelInvoke(string methodName) { Engine.timers.RemoveAll(t => ReferenceEquals(t.owner, this) && t.method == methodName); }

        public bool IsInvoking(string methodName) { return Engine.timers.Exists(t => ReferenceEquals(t.owner, this) && t.method == methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

        public Coroutine StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)Engine.Call(this, methodName, null, true);
            return routine == null ? null : Engine.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName) { Engine.coroutines.RemoveAll(c => ReferenceEquals(c.owner, this) && c.name == methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Vector3 eulerAngles;
        public Transform parent { get; private set; }
        public Transform root { get { return parent == null ? this : parent.root; } }

        public void SetParent(Transform newParent)
        {
            parent?.children.RemoveAll(x => ReferenceEquals(x, this));
            parent = newParent;
            newParent?.children.Add(this);
        }

        public Transform GetChild(int index) { return children[index]; }

        public void Rotate(Vector3 axis, float angle)
        {
            // Adds the angle along the axis straight onto the Euler angles and wraps each into 0
            // to 360. Unity instead composes a rotation about the axis in local space.
            var e = eulerAngles + axis.normalized * angle;
            eulerAngles = new Vector3(((e.x % 360f) + 360f) % 360f, ((e.y % 360f) + 360f) % 360f, ((e.z % 360f) + 360f) % 360f);
        }

        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            if (d.magnitude == 0f) return;
            eulerAngles = new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg), (float)(Math.Atan2(d.x, d.z) * Mathf.Rad2Deg), eulerAngles.z);
        }

        internal IEnumerable<Transform> Subtree()
        {
            yield return this;
            foreach (var child in children.ToList())
                foreach (var t in child.Subtree())
                    yield return t;
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
