// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and transforms,
// with Unity's null rules for destroyed objects and its copying rules for Instantiate. Headless:
// nothing is drawn and there is no physics.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object, or a component of a destroyed GameObject, compares equal to null.
        internal virtual bool Alive { get { return !destroyed; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || !a.Alive;
            bool bNull = (object)b == null || !b.Alive;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

        /// <summary>
        /// Gives only the name here; Unity's Object.ToString adds the type in parentheses after the
        /// name.
        /// </summary>
        public override string ToString() { return name; }

        /// <summary>
        /// Copies the whole hierarchy of a GameObject as Unity does: see Serialization.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // A null original throws a NullReferenceException here, and an Object that is neither
            // a GameObject nor a Component throws an InvalidCastException; Unity throws an
            // ArgumentException for null and can also clone other objects such as
            // ScriptableObjects.
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyHierarchy(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    Serialization.CopyFields(from, pair.Value, typeof(Component), map);
                }
                else if (pair.Key is RectTransform rect)
                {
                    Serialization.CopyFields(rect, pair.Value, typeof(Transform), map);
                }
            }
            Host.Awaken(copy);
            return original is GameObject ? copy : map[original];
        }

        static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new System.Type[0]);
            copy.layer = source.layer;
            copy.active = source.active;
            map[source] = copy;
            map[source.transform] = copy.transform;
            if (parent != null)
            {
                copy.transform.SetParent(parent);
            }
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            foreach (Component component in source.components)
            {
                if (!(component is Transform))
                {
                    map[component] = copy.Attach((Component)System.Activator.CreateInstance(component.GetType(), true));
                }
            }
            foreach (Transform child in source.transform.children)
            {
                CopyHierarchy(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        /// <summary>
        /// Destroyed at the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Host.pendingDestroy.Add(obj);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            Host.DestroyNow(obj);
        }

        /// <summary>
        /// Keeps the object's root, with all its children, across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Component component in Host.ActiveComponents())
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool isAsset;
        internal bool keep;

        /// <summary>
        /// A plain field here, so any int is kept; Unity's layer property accepts only 0 to 31 and
        /// logs an error for other values.
        /// </summary>
        public int layer;

        public Transform transform { get; private set; }

        public GameObject gameObject { get { return this; } }

        /// <summary>
        /// Passing typeof(RectTransform) makes a UI object, whose transform is a RectTransform.
        /// </summary>
        public GameObject(string name, params System.Type[] components)
        {
            this.name = name;
            transform = (Transform)Attach(System.Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
            Host.Register(this);
            foreach (System.Type type in components)
            {
                if (type != typeof(RectTransform))
                {
                    AddComponent(type);
                }
            }
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Passing false only clears the flag here and calls nothing on the components, whereas
        /// Unity calls OnDisable on the enabled behaviours that become inactive.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (value)
            {
                Host.Awaken(this);
            }
        }

        internal Component Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(System.Type type)
        {
            Component component = Attach((Component)System.Activator.CreateInstance(type, true));
            Serialization.Fill(component);
            Host.Awaken(this);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        /// <summary>
        /// Depth first, this object included; inactive objects and their children are left out.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(this, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> found)
        {
            if (!go.active)
            {
                return;
            }
            foreach (Component component in go.components)
            {
                if (component is T match)
                {
                    found.Add(match);
                }
            }
            foreach (Transform child in go.transform.children)
            {
                Collect(child.gameObject, found);
            }
        }

        /// <summary>
        /// Matches the whole name exactly, so a path such as "Parent/Child" finds nothing here,
        /// whereas Unity's GameObject.Find treats "/" as a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Host.objects)
            {
                if (go.Alive && go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls the method of that name, private too, on every component that has one.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = Host.FindMethod(component.GetType(), methodName, 1);
                if (method != null)
                {
                    method.Invoke(component, new[] { value });
                    received = true;
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken, started;

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner.transform; } }

        public override string name { get { return owner.name; } set { owner.name = value; } }

        internal override bool Alive { get { return !destroyed && !owner.destroyed; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        [SerializeField]
        bool m_Enabled = true;

        /// <summary>
        /// A plain field here, so changing it calls no OnEnable or OnDisable, which Unity's enabled
        /// property does on an active object.
        /// </summary>
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs at once up to the first yield; see Host for when it goes on.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            Host.coroutines.Add(coroutine);
            coroutine.Resume();
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in Host.coroutines)
            {
                if (coroutine.owner == this)
                {
                    coroutine.done = true;
                }
            }
        }

        /// <summary>
        /// Calls the method of that name after the delay, in scaled time.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Invocation { Owner = this, Method = Host.FindMethod(GetType(), methodName, 0), Due = Host.scaledTime + time });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public enum Space
    {
        World,
        Self
    }

    /// <summary>
    /// Position and rotation, local to the parent; scale is always one.
    /// </summary>
    public class Transform : Component
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }

        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }

        public Vector3 position
        {
            get { return parentTransform == null ? localPos : parentTransform.position + parentTransform.rotation * localPos; }
            set { localPos = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
            set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Transform parent { get { return parentTransform; } }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        /// <summary>
        /// The world position and rotation stay as they were.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            position = worldPosition;
            rotation = worldRotation;
        }

        public void Translate(float x, float y, float z, Space relativeTo)
        {
            var move = new Vector3(x, y, z);
            position += relativeTo == Space.Self ? rotation * move : move;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            Quaternion turn = Quaternion.Euler(xAngle, yAngle, zAngle);
            if (relativeTo == Space.Self)
            {
                localRot = localRot * turn;
            }
            else
            {
                rotation = turn * rotation;
            }
        }

        public Transform FindChild(string name)
        {
            return children.Find(child => child.name == name);
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Plain fields here with no anchors, pivot or size behind them; in Unity offsetMin and
        /// offsetMax are properties derived from the anchors and sizeDelta, and setting them moves
        /// the rectangle.
        /// </summary>
        public Vector2 offsetMin;
        public Vector2 offsetMax;
    }

    /// <summary>
    /// Which fields Unity serializes, and how Instantiate and ScriptableObject.CreateInstance fill
    /// them: public or [SerializeField] instance fields; Unity objects by reference (remapped
    /// inside a copied hierarchy), [Serializable] classes and lists copied deep.
    /// </summary>
    internal static class Serialization
    {
        internal static IEnumerable<FieldInfo> Fields(System.Type type, System.Type stopAt)
        {
            for (System.Type t = type; t != null && t != stopAt && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsInitOnly)
                    {
                        yield return field;
                    }
                }
            }
        }

        internal static void CopyFields(object from, object to, System.Type stopAt, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo field in Fields(from.GetType(), stopAt))
            {
                if (Serialized(field.FieldType))
                {
                    field.SetValue(to, Copy(field.GetValue(from), map));
                }
            }
        }

#pragma warning disable SYSLIB0050 // TypeAttributes.Serializable is what marks Unity's [Serializable] classes.
        static bool Serialized(System.Type type)
        {
            if (type.IsArray)
            {
                return Serialized(type.GetElementType());
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Serialized(type.GetGenericArguments()[0]);
            }
            return type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
                || ((type.Attributes & TypeAttributes.Serializable) != 0 && !type.IsGenericType && !typeof(System.Delegate).IsAssignableFrom(type));
        }
#pragma warning restore SYSLIB0050

        static object Copy(object value, Dictionary<Object, Object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType)
            {
                return value;
            }
            if (value is Object unityObject)
            {
                return map.TryGetValue(unityObject, out Object mapped) ? mapped : unityObject;
            }
            if (value is System.Array array)
            {
                var copy = System.Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(Copy(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list)
            {
                var copy = (IList)System.Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Copy(item, map));
                }
                return copy;
            }
            object instance = New(value.GetType());
            CopyFields(value, instance, null, map);
            return instance;
        }

        internal static object New(System.Type type)
        {
            return type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null) != null
                ? System.Activator.CreateInstance(type, true)
                : RuntimeHelpers.GetUninitializedObject(type);
        }

        /// <summary>
        /// As Unity's serializer leaves a new component or asset: null strings become "", null
        /// lists, arrays and [Serializable] classes new empty ones.
        /// </summary>
        internal static void Fill(object target)
        {
            foreach (FieldInfo field in Fields(target.GetType(), typeof(Object)))
            {
                System.Type type = field.FieldType;
                object value = field.GetValue(target);
                if (value == null && type == typeof(string))
                {
                    field.SetValue(target, "");
                }
                else if (value == null && type.IsArray)
                {
                    field.SetValue(target, System.Array.CreateInstance(type.GetElementType(), 0));
                }
                else if (value == null && !typeof(Object).IsAssignableFrom(type) && Serialized(type) && !type.IsValueType)
                {
                    value = New(type);
                    Fill(value);
                    field.SetValue(target, value);
                }
            }
        }
    }
}
