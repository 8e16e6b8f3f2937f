// Stand-in for the Unity engine: time, logging, the application, input, coroutine waits, scene
// loading, ScriptableObject, Resources and JsonUtility, as the game's scripts call them.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    /// <summary>
    /// A fixed frame of 1/60 s; deltaTime and the clock of WaitForSeconds and Invoke are scaled.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get { return Host.FrameTime * timeScale; } }

        public static float unscaledDeltaTime { get { return Host.FrameTime; } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public enum RuntimePlatform
    {
        IPhonePlayer,
        Android
    }

    /// <summary>
    /// The stand-in runs as the game's Android device.
    /// </summary>
    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static string persistentDataPath { get { return Host.PersistentDataPath; } }

        public static void Quit()
        {
            Host.QuitRequested = true;
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key)
        {
            return Host.keys.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            return Host.axes.TryGetValue(axisName, out float value) ? value : 0;
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class SpaceAttribute : Attribute
    {
        public SpaceAttribute() { }

        public SpaceAttribute(float height) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspectorAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public class YieldInstruction
    {
    }

    /// <summary>
    /// Waits in scaled time: at a time scale of 0 it never ends.
    /// </summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>
    /// A scene load: progress stays at 0.9 while allowSceneActivation is false; once it is set the
    /// scene loads at the end of the frame, then progress is 1 and isDone true.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        public bool allowSceneActivation = true;
        public float progress = 0.9f;
        public bool isDone;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done;
        object wait;
        int waitFrame;
        double resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        /// <summary>
        /// null waits a frame, WaitForSeconds scaled time, WaitForEndOfFrame the end of the frame,
        /// an AsyncOperation or a Coroutine until it is done.
        /// </summary>
        internal bool Ready(bool endOfFrame)
        {
            if (done || !owner.Alive)
            {
                return false;
            }
            if (wait is WaitForEndOfFrame)
            {
                return endOfFrame;
            }
            if (endOfFrame)
            {
                return false;
            }
            if (wait is WaitForSeconds)
            {
                return Host.scaledTime >= resumeAt - 1e-6;
            }
            if (wait is AsyncOperation operation)
            {
                return operation.isDone;
            }
            if (wait is Coroutine coroutine)
            {
                return coroutine.done;
            }
            return Host.frame > waitFrame;
        }

        internal void Resume()
        {
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            wait = routine.Current;
            waitFrame = Host.frame;
            if (wait is WaitForSeconds seconds)
            {
                resumeAt = Host.scaledTime + seconds.seconds;
            }
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        internal static ScriptableObject CreateInstance(Type type)
        {
            var instance = (ScriptableObject)Activator.CreateInstance(type, true);
            Serialization.Fill(instance);
            return instance;
        }
    }

    /// <summary>
    /// Assets are JSON files under Resources/ beside the program, each named after its type.
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file))
            {
                return null;
            }
            string typeName = Path.GetFileName(path);
            // The game's scripts are compiled into one assembly with the engine, as Unity does.
            foreach (Type type in typeof(ScriptableObject).Assembly.GetTypes())
            {
                if (type.Name == typeName && type.IsSubclassOf(typeof(ScriptableObject)))
                {
                    ScriptableObject asset = ScriptableObject.CreateInstance(type);
                    JsonUtility.FromJsonOverwrite(File.ReadAllText(file), asset);
                    asset.name = typeName;
                    return asset;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Reads and writes the fields Unity serializes (public ones), enums as numbers.
    /// </summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            var json = new JsonObject();
            foreach (FieldInfo field in Serialization.Fields(obj.GetType(), typeof(Object)))
            {
                json[field.Name] = JsonSerializer.SerializeToNode(field.GetValue(obj), field.FieldType, Options);
            }
            return json.ToJsonString();
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                foreach (FieldInfo field in Serialization.Fields(objectToOverwrite.GetType(), typeof(Object)))
                {
                    if (document.RootElement.TryGetProperty(field.Name, out JsonElement value))
                    {
                        field.SetValue(objectToOverwrite, value.Deserialize(field.FieldType, Options));
                    }
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Loading destroys every object not kept by DontDestroyOnLoad and runs the scene's builder,
    /// at the end of the frame.
    /// </summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            LoadSceneAsync(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var operation = new AsyncOperation { sceneName = sceneName };
            Host.sceneLoads.Add(operation);
            return operation;
        }
    }
}
