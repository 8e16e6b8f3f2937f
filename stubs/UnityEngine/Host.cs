// Stand-in for the Unity engine: the host's side. This one static class does what the Unity player
// does around the game's scripts: it keeps the scene's objects, loads the scenes whose builders the
// host registered, runs frames (Awake, Start, Update, coroutines, Invoke, destroys, scene loads)
// and feeds input. The example and the tests drive the game through it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// One frame of unscaled time: the player runs at a fixed 60 frames a second.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<AsyncOperation> sceneLoads = new List<AsyncOperation>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static double scaledTime, unscaledTime;
        internal static int frame;
        static bool loading, makingAsset;

        public static string CurrentScene { get; private set; }

        /// <summary>
        /// Set by Application.Quit.
        /// </summary>
        public static bool QuitRequested;

        /// <summary>
        /// Application.persistentDataPath: a folder beside the program unless the host points it
        /// elsewhere.
        /// </summary>
        public static string PersistentDataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");

        /// <summary>
        /// Raised with the scene's name once its builder has run and its objects are awake.
        /// </summary>
        public static event Action<string> SceneLoaded;

        internal class Invocation
        {
            public MonoBehaviour Owner;
            public MethodInfo Method;
            public double Due;
        }

        /// <summary>
        /// The builder makes the scene's objects and sets their fields, as a saved scene holds them.
        /// </summary>
        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// Loads at once, as the player loads its first scene.
        /// </summary>
        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (go.Alive && go.transform.parent == null && !go.keep)
                {
                    DestroyNow(go);
                }
            }
            objects.RemoveAll(go => go.destroyed);
            CurrentScene = name;
            loading = true;
            try
            {
                build();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    Awaken(go);
                }
            }
            SceneLoaded?.Invoke(name);
        }

        /// <summary>
        /// Objects made by build are kept as an asset: no callbacks, not found in the scene, never
        /// unloaded. Instantiate makes live copies of it.
        /// </summary>
        public static GameObject Prefab(Func<GameObject> build)
        {
            makingAsset = true;
            try
            {
                return build();
            }
            finally
            {
                makingAsset = false;
            }
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !QuitRequested; i--)
            {
                Step();
            }
        }

        /// <summary>
        /// One frame: Start, Update, coroutines, Invoke, end of frame, destroys, scene loads.
        /// </summary>
        public static void Step()
        {
            frame++;
            scaledTime += FrameTime * Time.timeScale;
            unscaledTime += FrameTime;
            for (bool again = true; again;)
            {
                again = false;
                foreach (Component component in ActiveComponents())
                {
                    if (component is Behaviour behaviour && behaviour.awoken && !behaviour.started && behaviour.enabled)
                    {
                        behaviour.started = true;
                        Call(behaviour, "Start");
                        again = true;
                    }
                }
            }
            foreach (Component component in ActiveComponents())
            {
                if (component is Behaviour behaviour && behaviour.started && behaviour.enabled && behaviour.Alive && behaviour.gameObject.activeInHierarchy)
                {
                    Call(behaviour, "Update");
                }
            }
            ResumeCoroutines(false);
            foreach (Invocation invocation in invokes.ToArray())
            {
                if (invocation.Due <= scaledTime + 1e-6)
                {
                    invokes.Remove(invocation);
                    if (invocation.Method == null)
                    {
                        Debug.LogError("Trying to Invoke a method that couldn't be called on " + invocation.Owner.GetType().Name);
                    }
                    else if (invocation.Owner.Alive)
                    {
                        invocation.Method.Invoke(invocation.Owner, BindingFlags.DoNotWrapExceptions, null, null, null);
                    }
                }
            }
            ResumeCoroutines(true);
            foreach (Object obj in pendingDestroy.ToArray())
            {
                DestroyNow(obj);
            }
            pendingDestroy.Clear();
            AsyncOperation load = sceneLoads.Find(operation => operation.allowSceneActivation);
            if (load != null)
            {
                sceneLoads.Remove(load);
                LoadScene(load.sceneName);
                load.progress = 1;
                load.isDone = true;
            }
            objects.RemoveAll(go => go.destroyed);
            coroutines.RemoveAll(coroutine => coroutine.done || !coroutine.owner.Alive);
            keys.Clear();
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.Ready(endOfFrame))
                {
                    coroutine.Resume();
                }
            }
        }

        /// <summary>
        /// Clicks the Button on the active object of that name, if it is enabled and interactable.
        /// </summary>
        public static bool Click(string name)
        {
            foreach (Button button in FindActive<Button>())
            {
                if (button.name == name && button.enabled && button.interactable)
                {
                    button.onClick.Invoke();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sends PointerEnter to the EventTrigger on the active object of that name.
        /// </summary>
        public static bool Hover(string name)
        {
            foreach (EventTrigger trigger in FindActive<EventTrigger>())
            {
                if (trigger.name == name)
                {
                    foreach (EventTrigger.Entry entry in trigger.triggers.ToArray())
                    {
                        if (entry.eventID == EventTriggerType.PointerEnter)
                        {
                            entry.callback.Invoke(new BaseEventData());
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The key is held down during the next frame.
        /// </summary>
        public static void HoldKey(KeyCode key)
        {
            keys.Add(key);
        }

        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        /// <summary>
        /// The components of type T on the scene's active objects, in the order they were made.
        /// </summary>
        public static List<T> FindActive<T>()
        {
            var found = new List<T>();
            foreach (Component component in ActiveComponents())
            {
                if (component is T match)
                {
                    found.Add(match);
                }
            }
            return found;
        }

        internal static List<Component> ActiveComponents()
        {
            var found = new List<Component>();
            foreach (GameObject go in objects.ToArray())
            {
                if (go.Alive && go.activeInHierarchy)
                {
                    found.AddRange(go.components);
                }
            }
            return found;
        }

        internal static void Register(GameObject go)
        {
            if (makingAsset)
            {
                go.isAsset = true;
            }
            else
            {
                objects.Add(go);
            }
        }

        /// <summary>
        /// Awake for the components not yet awake, once their object is active in a scene.
        /// </summary>
        internal static void Awaken(GameObject go)
        {
            if (loading || go.isAsset || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in go.components.ToArray())
            {
                if (!component.awoken && component.Alive)
                {
                    component.awoken = true;
                    Call(component, "Awake");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Awaken(child.gameObject);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is GameObject go)
            {
                go.transform.SetParent(null);
                MarkDestroyed(go);
            }
            else if (obj is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component component in go.components)
            {
                component.destroyed = true;
            }
            foreach (Transform child in go.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        static void Call(Component component, string name)
        {
            MethodInfo method = FindMethod(component.GetType(), name, 0);
            if (method != null)
            {
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }

        /// <summary>
        /// An instance method of that name and parameter count, private ones and base classes' too.
        /// </summary>
        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            if (!methods.TryGetValue((type, name, parameters), out MethodInfo found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (method.Name == name && method.GetParameters().Length == parameters)
                        {
                            found = method;
                        }
                    }
                }
                methods[(type, name, parameters)] = found;
            }
            return found;
        }
    }
}
