// Stand-in for Unity's object model (UnityEngine: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform). Unity is not rebuilt: this keeps the objects, their hierarchy and
// components, and hands the scripts' callbacks to the player loop in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;

        public string name
        {
            get => this is Component c && c.gameObject != null ? c.gameObject.name : _name;
            set { if (this is Component c && c.gameObject != null) c.gameObject.name = value; else _name = value; }
        }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        internal Object CloneShallow() => (Object)MemberwiseClone();

        public static Object Instantiate(Object original)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            var copy = GameObject.CloneTree(src, map, null);
            copy.name = src.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Value is Component comp) Remap(comp, map);
            Engine.Activate(copy);
            return original is GameObject ? copy : (Object)map[original];
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);

        static void Remap(Component c, Dictionary<object, object> map)
        {
            for (var t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(c) is object v && map.TryGetValue(v, out var m))
                        f.SetValue(c, m);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject.kept = true;
        }

        /// <summary>
        /// Gives the name alone; Unity's Object.ToString adds the type in brackets after the name.
        /// </summary>
        public override string ToString() => name;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeFlag = true, kept, asset;
        /// <summary>
        /// Any string can be stored here; Unity throws when a tag that is not defined in the
        /// project is assigned.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.Register(this);
        }

        public bool activeSelf => activeFlag;
        public bool activeInHierarchy => activeFlag && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == activeFlag) return;
            bool was = activeInHierarchy;
            activeFlag = value;
            Engine.ActivationChanged(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            var c = (Component)(ctor != null ? ctor.Invoke(null) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type));
            c.gameObject = this;
            components.Add(c);
            c.OnAdded();
            Engine.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T[] GetComponentsInChildren<T>() =>
            transform.Subtree().Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();

        public void SendMessage(string methodName) => SendMessage(methodName, null);

        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            // The object's active state is not checked here, so inactive objects still receive the
            // call; Unity sends no messages to inactive objects.
            foreach (var mb in components.OfType<MonoBehaviour>().ToList())
            {
                var m = Engine.FindMethod(mb.GetType(), methodName, value);
                if (m == null) continue;
                received = true;
                var args = m.GetParameters().Length == 0 ? null : new[] { value };
                try { m.Invoke(mb, args); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            }
            if (!received) Debug.LogError($"SendMessage {methodName} has no receiver!");
        }

        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Animation animation => GetComponent<Animation>();
        public Collider2D collider2D => GetComponent<Collider2D>();

        /// <summary>By name among active objects, or by path from a root when the name has a "/".</summary>
        public static GameObject Find(string name)
        {
            if (!name.Contains('/'))
                return Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
            var parts = name.TrimStart('/').Split('/', 2);
            foreach (var root in Engine.Objects.Where(g => g.transform.parent == null && g.name == parts[0]))
            {
                var t = root.transform.Find(parts[1]);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        internal static GameObject CloneTree(GameObject src, Dictionary<object, object> map, Transform parent)
        {
            var go = new GameObject(src.name) { activeFlag = src.activeFlag, tag = src.tag };
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.SetParent(parent, false);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (var c in src.components.Where(c => c is not Transform))
            {
                // MemberwiseClone copies every field, private ones included, and leaves arrays,
                // lists and other reference fields shared between original and copy; Unity's
                // Instantiate copies serialized fields only and gives serialized arrays and lists
                // copies of their own.
                var copy = (Component)c.CloneShallow();
                copy.gameObject = go;
                if (copy is MonoBehaviour mb) mb.awoken = mb.started = false;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in src.transform.children.ToList())
                CloneTree(child.gameObject, map, go.transform);
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal virtual void OnAdded() { }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
        public Renderer renderer => gameObject.renderer;
        public AudioSource audio => gameObject.audio;
        public Animation animation => gameObject.animation;
        public Collider2D collider2D => gameObject.collider2D;
    }

    public class Behaviour : Component
    {
        bool disabled;
        public bool enabled
        {
            get => !disabled;
            set
            {
                if (value == !disabled) return;
                disabled = !value;
                if (gameObject.activeInHierarchy) Switched(value);
                if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
                    Engine.Call(mb, value ? "OnEnable" : "OnDisable");
            }
        }

        /// <summary>The component starts or stops taking part: its object became active or inactive, or it was enabled or disabled.</summary>
        internal virtual void Switched(bool on) { }
    }

    public class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal string methodName;
        internal bool done;
        internal int readyFrame;
        internal float readyTime;
        internal bool endOfFrame;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);

        public Coroutine StartCoroutine(string methodName)
        {
            var m = Engine.FindMethod(GetType(), methodName, null);
            return m == null ? null : Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
        }

        public void StopCoroutine(string methodName) => Engine.StopCoroutines(this, methodName);
    }

    public sealed class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => _parent;
            set => SetParent(value, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            _parent?.children.Remove(this);
            _parent = newParent;
            newParent?.children.Add(this);
            if (!worldPositionStays) return;
            position = pos;
            rotation = rot;
            var ps = newParent == null ? Vector3.one : newParent.lossyScale;
            localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
        }

        public Transform root => _parent == null ? this : _parent.root;

        public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.TransformPoint(localPosition);
            set => localPosition = _parent == null ? value : _parent.InverseTransformPoint(value);
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var s = lossyScale;
            var v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
        }

        /// <summary>A child by name, or a path of names below this transform.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public Transform FindChild(string path) => Find(path);

        internal IEnumerable<Transform> Subtree()
        {
            yield return this;
            foreach (var c in children.ToList())
                foreach (var d in c.Subtree()) yield return d;
        }
    }
}
