// Stand-in for the Unity engine (not on these machines, served by no registry): objects, components,
// the life cycle and the frame loop that the host drives, with only the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only a null reference converts to false here; in Unity a destroyed object also converts
        /// to false.
        /// </summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.Live())
                foreach (Component c in go.components)
                    if (c is T found && (!(c is Behaviour b) || b.enabled))
                        return found;
            return null;
        }

        public static Object Instantiate(Object original) => Engine.Clone(original);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject.keep = true;
        }

        public override string ToString() => name + " (" + GetType().Name + ")";
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeField = true, keep, inScene;

        public string tag = "Untagged";

        public Transform transform { get; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            Engine.Register(this);
            foreach (Type t in components)
                if (t != typeof(RectTransform))
                    AddComponent(t);
        }

        public GameObject gameObject => this;

        public bool activeSelf => activeField;

        public bool active { get => activeField; set => SetActive(value); }

        public bool activeInHierarchy => activeField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeField == value)
                return;
            bool was = activeInHierarchy;
            activeField = value;
            if (was != activeInHierarchy && inScene && !Engine.building)
                Engine.ActivationChanged(this, !was);
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (inScene && activeInHierarchy && !Engine.building)
                Engine.Wake(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// Searches only the components list, which never holds the Transform, so
        /// GetComponent&lt;Transform&gt;() gives null in this stub, while Unity returns the
        /// object's Transform.
        /// </summary>
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : Component => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = new List<T>();
            void Walk(GameObject go)
            {
                if (!go.activeField)
                    return;
                found.AddRange(go.components.OfType<T>());
                foreach (Transform child in go.transform.children)
                    Walk(child.gameObject);
            }
            Walk(this);
            return found.ToArray();
        }

        /// <summary>Calls the method on each component of an active object; an IEnumerator runs as a coroutine.</summary>
        public void SendMessage(string methodName)
        {
            if (!Engine.Send(this, methodName))
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Compares the whole name only; Unity's GameObject.Find also accepts a path of names
        /// separated by slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(go => go.name == name);

        /// <summary>
        /// A tag that no object carries gives null, and an undefined tag is no error in this stub,
        /// unlike Unity, which throws for a tag not defined in the tag manager.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(go => go.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>() where T : Component => gameObject.GetComponentsInChildren<T>();

        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentField;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get => parentField;
            set
            {
                // As in Unity, the object keeps its place in the world.
                Vector3 world = position;
                parentField?.children.Remove(this);
                parentField = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform root => parentField == null ? this : parentField.root;

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            // World position is the parent's world position plus the local one; unlike Unity, the
            // parents' rotation and scale never enter, so under a parent at (10, 0, 0) scaled by 2
            // a local (1, 0, 0) sits at (11, 0, 0), not (12, 0, 0).
            get => parentField == null ? localPosition : parentField.position + localPosition;
            set => localPosition = parentField == null ? value : value - parentField.position;
        }

        /// <summary>The world rotation; angles add up through the parents, as turns about one axis do.</summary>
        public Vector3 eulerAngles
        {
            get => parentField == null ? localEulerAngles : parentField.eulerAngles + localEulerAngles;
            set => localEulerAngles = parentField == null ? value : value - parentField.eulerAngles;
        }
    }

    public class RectTransform : Transform
    {
        public enum Edge { Left, Right, Top, Bottom }

        public Vector2 sizeDelta;

        /// <summary>Places the rect inset from the parent's edge with the given size, the pivot at its centre.</summary>
        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            Vector2 p = parent is RectTransform r ? r.sizeDelta : new Vector2(0, 0);
            if (edge == Edge.Left || edge == Edge.Right)
            {
                sizeDelta.x = size;
                localPosition.x = (edge == Edge.Left ? -1 : 1) * (p.x / 2 - inset - size / 2);
            }
            else
            {
                sizeDelta.y = size;
                localPosition.y = (edge == Edge.Bottom ? -1 : 1) * (p.y / 2 - inset - size / 2);
            }
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: setting it calls neither OnEnable nor OnDisable, as setting
        /// Behaviour.enabled does in Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal float wait;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
    }

    /// <summary>The host's side of the engine: scenes, prefabs, input and the frame loop.</summary>
    public static class Engine
    {
        internal class Invocation { public MonoBehaviour owner; public string method; public float next, rate; }

        private static readonly List<GameObject> scene = new List<GameObject>();
        private static readonly List<GameObject> fresh = new List<GameObject>();
        private static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool mouseDown, building;
        internal static int? pendingLevel;
        private static Action<int> builder;

        /// <summary>Starts afresh: an empty world, PlayerPrefs read from the data folder, the prefabs made and
        /// the scenes built by the given builders.</summary>
        public static void Reset(string dataPath, Action<int> sceneBuilder, Action prefabBuilder)
        {
            foreach (GameObject go in scene)
                go.inScene = false;
            scene.Clear();
            routines.Clear();
            invokes.Clear();
            prefabs.Clear();
            keys.Clear();
            mouseDown = false;
            pendingLevel = null;
            Time.time = 0;
            Application.dataPath = dataPath;
            PlayerPrefs.Load();
            builder = sceneBuilder;
            building = true;
            try { prefabBuilder(); }
            finally { building = false; }
        }

        /// <summary>Takes the object tree out of the scene and serves it to Resources.Load under that name.</summary>
        public static void AddPrefab(string name, GameObject prefab)
        {
            void Take(Transform t)
            {
                Unregister(t.gameObject);
                foreach (Transform child in t.children)
                    Take(child);
            }
            Take(prefab.transform);
            prefabs[name] = prefab;
        }

        public static void HoldKey(KeyCode key) => keys.Add(key);

        public static void PressMouse() => mouseDown = true;

        /// <summary>Clears the scene but for the DontDestroyOnLoad roots and builds the given build index.</summary>
        public static void Load(int index)
        {
            foreach (GameObject go in scene.ToArray())
                if (!go.transform.root.gameObject.keep)
                    Unregister(go);
            routines.RemoveAll(r => !r.owner.gameObject.inScene);
            invokes.RemoveAll(i => !i.owner.gameObject.inScene);
            Application.loadedLevel = index;
            fresh.Clear();
            building = true;
            try { builder(index); }
            finally { building = false; }
            foreach (GameObject go in fresh.ToArray())
                if (go.inScene && go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        Wake(c);
        }

        /// <summary>One frame: Main and Start, Update, coroutines and invokes, LateUpdate, then a pending scene load.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour mb in Behaviours())
                if (!mb.started && IsLive(mb))
                {
                    mb.started = true;
                    Call(mb, "Main");
                    Call(mb, "Start");
                }
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.started && IsLive(mb))
                    Call(mb, "Update");
            foreach (Coroutine co in routines.ToArray())
                if (co.wait > 0 && (co.wait -= deltaTime) > 0.0001f)
                    continue;
                else if (routines.Contains(co))
                    Advance(co);
            foreach (Invocation inv in invokes.ToArray())
                for (; inv.next <= Time.time && invokes.Contains(inv); inv.next += inv.rate)
                    Call(inv.owner, inv.method);
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.started && IsLive(mb))
                    Call(mb, "LateUpdate");
            keys.Clear();
            mouseDown = false;
            if (pendingLevel is int level)
            {
                pendingLevel = null;
                Load(level);
            }
        }

        /// <summary>The objects active in the scene, in the order they were made.</summary>
        public static IEnumerable<GameObject> Live() => scene.Where(go => go.activeInHierarchy).ToArray();

        /// <summary>Calls the method on each component of an active object; false when none has it.</summary>
        public static bool Send(GameObject go, string methodName)
        {
            bool any = false;
            if (go.inScene && go.activeInHierarchy)
                foreach (Component c in go.components.ToArray())
                    if (Method(c.GetType(), methodName) != null)
                    {
                        any = true;
                        if (Call(c, methodName) is IEnumerator routine && c is MonoBehaviour mb)
                            mb.StartCoroutine(routine);
                    }
            return any;
        }

        internal static void Register(GameObject go)
        {
            go.inScene = true;
            scene.Add(go);
            if (building)
                fresh.Add(go);
        }

        private static void Unregister(GameObject go)
        {
            go.inScene = false;
            scene.Remove(go);
        }

        private static IEnumerable<MonoBehaviour> Behaviours() => Live().SelectMany(go => go.components).OfType<MonoBehaviour>().ToArray();

        private static bool IsLive(MonoBehaviour mb) => mb.enabled && mb.awoken && mb.gameObject.inScene && mb.gameObject.activeInHierarchy;

        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour mb))
                return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled)
                Call(mb, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool on)
        {
            foreach (Component c in go.components.ToArray())
                if (on)
                    Wake(c);
                else if (c is MonoBehaviour mb && mb.awoken)
                {
                    if (mb.enabled)
                        Call(mb, "OnDisable");
                    routines.RemoveAll(r => r.owner == mb);
                    invokes.RemoveAll(i => i.owner == mb);
                }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeField)
                    ActivationChanged(child.gameObject, on);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            routines.Add(co);
            Advance(co);
            return co;
        }

        private static void Advance(Coroutine co)
        {
            try
            {
                if (co.routine.MoveNext())
                {
                    co.wait = co.routine.Current is WaitForSeconds w ? w.seconds : 0;
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            routines.Remove(co);
        }

        internal static Object Clone(Object original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped))
                            f.SetValue(c, mapped);
            if (copy.activeInHierarchy)
                ActivationChanged(copy, true);
            return map[original];
        }

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            bool rect = source.transform is RectTransform;
            GameObject copy = new GameObject(source.name, rect ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            copy.tag = source.tag;
            copy.activeField = source.activeField;
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            if (rect)
                ((RectTransform)copy.transform).sizeDelta = ((RectTransform)source.transform).sizeDelta;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                // MemberwiseClone copies every field, private and non-serialized ones too, and
                // shares lists and arrays with the original; Unity's Instantiate copies only
                // serialized fields and gives the copy its own serialized lists.
                Component k = c.Copy();
                k.gameObject = copy;
                if (k is MonoBehaviour mb)
                    mb.awoken = mb.started = false;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        private static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
                methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return m;
        }

        /// <summary>Calls a script's message method; as in Unity, an exception is logged and the frame goes on.</summary>
        private static object Call(Component c, string name)
        {
            try
            {
                return Method(c.GetType(), name)?.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }
    }
}
