// Stand-in for the Unity engine: objects, components and their lifecycle, as the game's code uses
// them. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        static readonly List<Object> s_pendingDestroy = new List<Object>();

        internal bool m_destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// As in Unity, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.m_destroyed;
            bool bNull = ReferenceEquals(b, null) || b.m_destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other) || (other == null && m_destroyed);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Gives the name alone, where Unity's ToString adds the type in brackets, as in "Cube
            // (UnityEngine.GameObject)".
            return name;
        }

        /// <summary>
        /// Destroys the object at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                s_pendingDestroy.Add(obj);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj != null)
            {
                obj.DestroyNow();
            }
        }

        internal virtual void DestroyNow()
        {
            m_destroyed = true;
        }

        internal static void DestroyPending()
        {
            Object[] pending = s_pendingDestroy.ToArray();
            s_pendingDestroy.Clear();
            foreach (Object obj in pending)
            {
                DestroyImmediate(obj);
            }
        }

        /// <summary>
        /// Keeps the object's root across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            // The mark goes on the object itself, with no check that it is a root. Unity keeps
            // only root objects and logs a warning for others.
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.m_keepOnLoad = true;
        }

        /// <summary>
        /// Copies a prefab: a new object of the same name with the same kinds of components.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Unlike Unity, this copies no children, field values, position or active state, and
            // the copy is always a root. Each component is awoken as it is added, before the later
            // ones exist, where Unity awakes them after the whole copy is built. A component
            // passed as original fails at source.name, and a component type for T gives null.
            // Unity copies that component's object and returns the matching component.
            GameObject source = original as GameObject;
            GameObject clone = new GameObject(source.name + "(Clone)");
            foreach (Component component in source.m_components.Where(c => !(c is Transform)))
            {
                clone.AddComponent(component.GetType());
            }
            return clone as T;
        }

        /// <summary>
        /// Every component of that type on an active object.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.s_roots.ToArray().SelectMany(root => root.GetComponentsInChildren<T>()).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject
        {
            get { return m_gameObject; }
        }

        public Transform transform
        {
            get { return m_gameObject.transform; }
        }

        public override string name
        {
            get { return m_gameObject.name; }
            set { m_gameObject.name = value; }
        }

        public string tag
        {
            get { return m_gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return m_gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return m_gameObject.GetComponents<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return m_gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        /// <summary>
        /// The Transform is removed here like any other component, where Unity refuses to destroy a
        /// Transform and logs an error.
        /// </summary>
        internal override void DestroyNow()
        {
            if (this is Behaviour behaviour)
            {
                behaviour.Disable();
                behaviour.CallOnDestroy();
            }
            m_gameObject.m_components.Remove(this);
            m_destroyed = true;
        }
    }

    /// <summary>
    /// A component with a lifecycle: Awake, OnEnable, Start, Update, OnDisable and OnDestroy are
    /// found by name on the component's own class or its bases, private ones included.
    /// </summary>
    public class Behaviour : Component
    {
        static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();

        bool m_enabled = true;
        bool m_awoken;
        internal bool m_started;
        /// <summary>
        /// Between OnEnable and OnDisable.
        /// </summary>
        internal bool m_live;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value)
                {
                    return;
                }
                m_enabled = value;
                if (value)
                {
                    Activate();
                }
                else
                {
                    Disable();
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_live; }
        }

        internal void Activate()
        {
            if (SceneManager.s_building || !gameObject.activeInHierarchy)
            {
                return;
            }
            if (!m_awoken)
            {
                m_awoken = true;
                Call("Awake");
            }
            if (m_enabled && !m_live && !m_destroyed && gameObject.activeInHierarchy)
            {
                m_live = true;
                Call("OnEnable");
            }
        }

        internal void Disable()
        {
            if (m_live)
            {
                m_live = false;
                Call("OnDisable");
            }
        }

        /// <summary>
        /// OnDestroy, for a behaviour that was awoken.
        /// </summary>
        internal void CallOnDestroy()
        {
            if (m_awoken)
            {
                Call("OnDestroy");
            }
        }

        /// <summary>
        /// Run by the frame loop after every Update.
        /// </summary>
        internal virtual void EndOfFrame()
        {
        }

        internal void Call(string methodName)
        {
            Type type = GetType();
            MethodInfo method;
            if (!s_methods.TryGetValue((type, methodName), out method))
            {
                for (Type t = type; method == null && t != typeof(Behaviour); t = t.BaseType)
                {
                    method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                s_methods[(type, methodName)] = method;
            }
            if (method != null)
            {
                // A Start or other method that returns IEnumerator only builds its iterator here,
                // so its body never runs. Unity runs such a method as a coroutine.
                Invoke(method, this, null);
            }
        }

        internal static void Invoke(MethodInfo method, object target, object[] args)
        {
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // The method's exception reaches the caller, so a throwing Update ends RunFrame
                // for the behaviours after it. Unity logs the exception and goes on with the
                // others.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_roots = new List<GameObject>();

        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_keepOnLoad;
        bool m_activeSelf;

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        GameObject(string name, bool inScene)
        {
            this.name = name;
            m_activeSelf = inScene;
            // Every object gets a RectTransform, where a new GameObject in Unity gets a plain
            // Transform.
            RectTransform rectTransform = new RectTransform();
            rectTransform.m_gameObject = this;
            m_components.Add(rectTransform);
            transform = rectTransform;
            if (inScene)
            {
                s_roots.Add(this);
            }
        }

        /// <summary>
        /// An asset such as a prefab: in no scene and inactive.
        /// </summary>
        internal static GameObject CreateAsset(string name)
        {
            return new GameObject(name, false);
        }

        public Transform transform { get; }

        public string tag { get; set; } = "Untagged";

        public bool activeSelf
        {
            get { return m_activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return !m_destroyed && m_activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.m_gameObject = this;
            m_components.Add(component);
            if (component is Behaviour behaviour)
            {
                EngineLoop.s_behaviours.Add(behaviour);
                behaviour.Activate();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return m_components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return m_components.OfType<T>().ToArray();
        }

        /// <summary>
        /// This object's components and its descendants', active ones only unless asked.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            CollectComponents(found, includeInactive);
            return found.ToArray();
        }

        void CollectComponents<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            found.AddRange(m_components.OfType<T>());
            foreach (Transform child in transform.m_children)
            {
                child.gameObject.CollectComponents(found, includeInactive);
            }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            m_activeSelf = value;
            HierarchyActivityChanged(wasActive);
        }

        internal void HierarchyActivityChanged(bool wasActive)
        {
            if (wasActive != activeInHierarchy)
            {
                if (wasActive)
                {
                    Deactivate();
                }
                else
                {
                    Activate();
                }
            }
        }

        /// <summary>
        /// Awake and OnEnable, object by object from here down, stopping where one of them
        /// deactivates its own object.
        /// </summary>
        internal void Activate()
        {
            foreach (Behaviour behaviour in m_components.OfType<Behaviour>().ToArray())
            {
                behaviour.Activate();
            }
            foreach (Transform child in transform.m_children.ToArray())
            {
                if (child.gameObject.activeInHierarchy)
                {
                    child.gameObject.Activate();
                }
            }
        }

        void Deactivate()
        {
            foreach (Behaviour behaviour in m_components.OfType<Behaviour>().ToArray())
            {
                behaviour.Disable();
            }
            foreach (Transform child in transform.m_children.ToArray())
            {
                child.gameObject.Deactivate();
            }
        }

        internal override void DestroyNow()
        {
            if (m_destroyed)
            {
                return;
            }
            Deactivate();
            foreach (Transform child in transform.m_children.ToArray())
            {
                child.gameObject.DestroyNow();
            }
            transform.Detach();
            s_roots.Remove(this);
            foreach (Component component in m_components)
            {
                (component as Behaviour)?.CallOnDestroy();
                component.m_destroyed = true;
            }
            m_destroyed = true;
        }

        /// <summary>
        /// The active object of that name, or at that path of names from a root ("UI/HUDScreen").
        /// </summary>
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] names = name.Split('/');
                Transform found = s_roots.Find(root => root.name == names[0] && root.activeInHierarchy)?.transform;
                for (int i = 1; i < names.Length && found != null; i++)
                {
                    found = found.m_children.Find(child => child.name == names[i]);
                }
                return found != null && found.gameObject.activeInHierarchy ? found.gameObject : null;
            }
            Transform match = s_roots.ToArray().SelectMany(root => root.GetComponentsInChildren<Transform>()).FirstOrDefault(t => t.name == name);
            return match != null ? match.gameObject : null;
        }

        /// <summary>
        /// Calls the named method, public or not, on every MonoBehaviour of this object, as native
        /// plug-ins reach the game. A string value is converted to the method's parameter type.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in m_components.OfType<MonoBehaviour>().ToArray())
            {
                for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
                    if (method != null)
                    {
                        ParameterInfo[] parameters = method.GetParameters();
                        object[] args = parameters.Length == 0 ? null : new object[] { value is string ? Convert.ChangeType(value, parameters[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) : value };
                        Behaviour.Invoke(method, behaviour, args);
                        received = true;
                        break;
                    }
                }
            }
            if (!received)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    /// <summary>
    /// The host's side of the engine: runs frames, and clears everything between tests.
    /// </summary>
    public static class EngineLoop
    {
        internal static readonly List<Behaviour> s_behaviours = new List<Behaviour>();

        /// <summary>
        /// One frame: Start for behaviours that have not started, Update in creation order, the
        /// UI meshes, then the destroys and the scene load asked for during the frame.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            Time.Advance(seconds);
            Input.BeginFrame();

            Behaviour[] behaviours = s_behaviours.ToArray();
            foreach (Behaviour behaviour in behaviours)
            {
                if (behaviour.m_live && !behaviour.m_started)
                {
                    behaviour.m_started = true;
                    behaviour.Call("Start");
                }
            }
            // LateUpdate and FixedUpdate are never called, unlike in Unity's frame.
            foreach (Behaviour behaviour in behaviours)
            {
                if (behaviour.m_live && behaviour.m_started)
                {
                    behaviour.Call("Update");
                }
            }
            foreach (Behaviour behaviour in s_behaviours.ToArray())
            {
                if (behaviour.m_live)
                {
                    behaviour.EndOfFrame();
                }
            }

            Object.DestroyPending();
            SceneManager.LoadPending();
            s_behaviours.RemoveAll(behaviour => behaviour.m_destroyed);
        }

        /// <summary>
        /// Destroys every object, kept ones too, and sets time, input and the screen back.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject root in GameObject.s_roots.ToArray())
            {
                Object.DestroyImmediate(root);
            }
            Object.DestroyPending();
            s_behaviours.Clear();
            SceneManager.s_pending = null;
            Time.Reset();
            Input.BeginFrame();
            Input.BeginFrame();
            Screen.SetResolution(1136, 640, true);
            SystemInfo.deviceModel = SystemInfo.DEFAULT_DEVICE_MODEL;
        }
    }
}
