// Stand-in for the Unity engine (UnityEngine): objects, components, the scene and its frames, time,
// input and logging. No rendering; the host (example, tests) plays the engine's part through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// This gives only the bare name, so a clip prints as "hit"; Unity's Object.ToString adds
        /// the type in parentheses.
        /// </summary>
        public override string ToString() => name;

        // Копия объекта с детьми и компонентами; ссылки внутрь оригинала ведут внутрь копии.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var copies = new List<object>();
            foreach (GameObject go in original.Hierarchy())
            {
                map[go] = go.MemberwiseClone();
                copies.Add(map[go]);
                foreach (Component c in go.components)
                {
                    map[c] = c.MemberwiseClone();
                    copies.Add(map[c]);
                }
            }
            foreach (object o in copies)
                for (Type t = o.GetType(); t != null; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(o, Remap(f.GetValue(o), map));

            var root = (GameObject)map[original];
            root.name += "(Clone)";
            root.transform.parent = null;
            root.transform.position = position;
            root.transform.rotation = rotation;
            foreach (GameObject go in root.Hierarchy())
            {
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>()) b.started = false;
                go.inScene = true;
                Engine.scene.Add(go);
            }
            // Only OnEnable runs on the copies, with Start at their next frame; Unity also calls
            // Awake on each copied component.
            foreach (GameObject go in root.Hierarchy()) go.Enabled();
            return root;
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string) return v;
            if (map.TryGetValue(v, out object m)) return m;
            if (v is UnityEvent e) return e.Remap(map);
            if (v is Array a && !a.GetType().GetElementType().IsValueType)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return v;
        }

        /// <summary>
        /// Only GameObjects are removed, at once and without OnDisable or OnDestroy, and a
        /// component passed here is left alone. Unity also destroys components and does all this at
        /// the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
                foreach (GameObject g in go.Hierarchy())
                {
                    g.inScene = false;
                    Engine.scene.Remove(g);
                }
        }

        /// <summary>
        /// Only the scene's GameObjects are searched, so a component type such as Rigidbody finds
        /// nothing. Unity returns every active loaded component of that type.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.scene.Where(go => go.activeInHierarchy).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        bool active = true;
        internal bool inScene = true;
        internal List<Component> components = new List<Component>();

        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.scene.Add(this);
        }

        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool live => inScene && activeInHierarchy;

        /// <summary>
        /// Switching off calls no OnDisable, and switching on calls OnEnable only on this object's
        /// own components; Unity handles children and OnDisable too.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wasOff = !active;
            active = value;
            if (value && wasOff) Enabled();
        }

        internal void Enabled()
        {
            if (live)
                foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Call("OnEnable");
        }

        internal IEnumerable<GameObject> Hierarchy() =>
            new[] { this }.Concat(transform.children.ToList().SelectMany(c => c.gameObject.Hierarchy()));

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        // Как сериализатор Unity: пустые поля UnityEvent получают пустое событие.
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (f.FieldType == typeof(UnityEvent) && f.GetValue(c) == null) f.SetValue(c, new UnityEvent());
            components.Add(c);
            // Awake is never called here; Unity calls it before OnEnable when a component is added
            // to an active object.
            if (c is MonoBehaviour b && live) b.Call("OnEnable");
            return c;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>
        /// A method that no component has is skipped silently; Unity's SendMessage reports an error
        /// by default.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName, value);
        }

        /// <summary>
        /// A tag that no object carries gives null, even one never defined, where Unity throws for
        /// undefined tags.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            FindObjectsOfType<GameObject>().Where(go => go.CompareTag(tag)).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) => Debug.Log(message);

        internal void Call(string method, params object[] args)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && m.GetParameters().Length == args.Length)
                m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : parent.rotation.Inverse * value;
        }

        public Transform root => parent == null ? this : parent.root;

        public Transform GetChild(int index) => children[index];

        // Мировое положение сохраняется, как в Unity.
        public void SetParent(Transform p)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = pos;
            rotation = rot;
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public Vector3 TransformVector(Vector3 vector) => rotation * vector;
        public Vector3 TransformPoint(Vector3 point) => position + rotation * point;
        public Vector3 InverseTransformPoint(Vector3 point) => rotation.Inverse * (point - position);

        public void LookAt(Vector3 worldPosition)
        {
            rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
        }

        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }
    }

    /// The host's part: it takes objects out of the scene as assets and plays frames.
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();

        public static void Prefab(GameObject go) => Object.Destroy(go);

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            List<MonoBehaviour> live = scene.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in live)
                if (!b.started && b.gameObject.live)
                {
                    b.started = true;
                    b.Call("Start");
                }
            foreach (MonoBehaviour b in live)
                if (b.started && b.gameObject.live) b.Call("Update");
            Input.Release();
            if (SceneManager.requested >= 0)
            {
                foreach (GameObject go in scene.ToList()) Object.Destroy(go);
                SceneManager.loaded = SceneManager.requested;
                SceneManager.requested = -1;
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Input
    {
        static readonly HashSet<string> pressed = new HashSet<string>();
        public static Vector3 mousePosition;

        public static void PressButton(string buttonName) => pressed.Add(buttonName);
        public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);
        internal static void Release() => pressed.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public enum SystemLanguage { English, Russian, Unknown }

    public static class Application
    {
        /// <summary>
        /// Every language other than English and Russian gives Unknown, while Unity names many
        /// more.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "en": return SystemLanguage.English;
                    case "ru": return SystemLanguage.Russian;
                    default: return SystemLanguage.Unknown;
                }
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute { }
}
