// A stand-in for the game engine (not the engine itself): objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string ownName;
        internal bool destroyed;
        internal virtual bool IsDestroyed { get { return destroyed; } }

        public virtual string name { get { return ownName; } set { ownName = value; } }

        static bool IsNull(Object o) { return (object)o == null || o.IsDestroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var pair in map)
                if (pair.Value is MonoBehaviour) Remap(pair.Value, map);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelf = source.activeSelf;
            Transform from = source.transform, to = copy.transform;
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            map[source] = copy;
            map[from] = to;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component clone = c.CloneFor(copy);
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in from.children)
                CloneTree(child.gameObject, map).transform.SetParent(to, false);
            return copy;
        }

        static void Remap(Object clone, Dictionary<Object, Object> map)
        {
            for (Type t = clone.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(clone);
                    if (v is Object o && map.TryGetValue(o, out Object to)) f.SetValue(clone, to);
                    else if (v is Object[] arr)
                    {
                        var copy = (Object[])arr.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy[i] is Object e && map.TryGetValue(e, out Object m)) copy[i] = m;
                        f.SetValue(clone, copy);
                    }
                }
        }

        public static void Destroy(Object obj, float t = 0)
        {
            if ((object)obj != null) Engine.destroys.Add((obj, Time.time + t));
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }

        public GameObject(string name) : this(name, false) { }

        // HOST: a GameObject whose transform is a RectTransform, as a UI object has.
        public GameObject(string name, bool rect)
        {
            this.name = name;
            transform = rect ? new RectTransform() : new Transform();
            transform.go = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        internal bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components) if (c is T t && !c.destroyed) return t;
            return null;
        }

        // HOST: adds a component, as the scene would hold it.
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { go = this };
            components.Add(c);
            return c;
        }

        public bool CompareTag(string t) { return tag == t; }

        public void SendMessage(string method, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Engine.Call(this, method, null) && options == SendMessageOptions.RequireReceiver)
                Debug.Log("SendMessage " + method + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject g in Engine.objects)
                if (g.name == name && g.activeInHierarchy) return g;
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal override bool IsDestroyed { get { return destroyed || go.destroyed; } }

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }

        public T GetComponent<T>() where T : class { return go.GetComponent<T>(); }
        public bool CompareTag(string t) { return go.CompareTag(t); }
        public void SendMessage(string method, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessage(method, options); }

        internal virtual Component CloneFor(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.go = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override Component CloneFor(GameObject owner)
        {
            var c = (MonoBehaviour)base.CloneFor(owner);
            c.awoken = c.started = false;
            return c;
        }

        public void Invoke(string method, float seconds) { Engine.invokes.Add((this, method, Time.time + seconds)); }

        public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentT;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        internal Quaternion localRotation = Quaternion.identity;

        public Transform parent { get { return parentT; } set { SetParent(value, true); } }

        internal void SetParent(Transform p, bool keepWorld)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            if (keepWorld) { position = pos; rotation = rot; }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        Vector3 ToWorld(Vector3 p)
        {
            Vector3 v = localRotation * Vector3.Scale(localScale, p) + localPosition;
            return parentT == null ? v : parentT.ToWorld(v);
        }

        Vector3 ToLocal(Vector3 world)
        {
            Vector3 v = localRotation.inverse * ((parentT == null ? world : parentT.ToLocal(world)) - localPosition);
            return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
        }

        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.ToWorld(localPosition); }
            set { localPosition = parentT == null ? value : parentT.ToLocal(value); }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT == null ? value : parentT.rotation.inverse * value; }
        }

        internal Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
        public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
        public void LookAt(Vector3 target) { rotation = Quaternion.LookRotation(target - position); }
    }

    public class RectTransform : Transform { }
}
