// Stand-in for the Unity engine, a host program that is not rebuilt here: only the members that
// src/ and the example call. A scene is the list of GameObjects built since it was loaded; Host runs
// its frames on a clock of its own. Sound, animation and the browser are lines on standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Vector3 = System.Numerics.Vector3;

namespace UnityEngine
{
    /// <summary>
    /// Not Unity's: the player's part that the host drives. It holds the loaded scene's objects,
    /// runs frames and coroutines, and takes the mouse state for the next frame.
    /// </summary>
    public static class Host
    {
        public const int FrameMilliseconds = 100;

        /// <summary>
        /// Called with the scene's name each time SceneManager loads a scene, to build its objects.
        /// </summary>
        public static Action<string> SceneLoaded;
        public static bool MouseDown;
        public static bool MouseUp;
        public static float MouseX;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static long clock;

        public static GameObject[] Objects
        {
            get { return objects.ToArray(); }
        }

        public static void Frame()
        {
            clock += FrameMilliseconds;
            MonoBehaviour[] live = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToArray();
            foreach (MonoBehaviour behaviour in live.Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            foreach (MonoBehaviour behaviour in live.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in live)
            {
                Call(behaviour, "Update");
            }
            foreach (Routine routine in routines.Where(r => r.due <= clock).ToArray())
            {
                routines.Remove(routine);
                Resume(routine.owner, routine.body);
            }
        }

        /// <summary>
        /// Calls the method on every component that has it, as Unity sends OnApplicationPause and
        /// OnApplicationQuit.
        /// </summary>
        public static void Broadcast(string methodName, params object[] args)
        {
            foreach (GameObject gameObject in Objects)
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    Call(component, methodName, args);
                }
            }
        }

        internal static bool Call(Component target, string methodName, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || target.gameObject.destroyed)
            {
                return false;
            }
            method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
            return true;
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator body)
        {
            if (!owner.gameObject.destroyed && body.MoveNext())
            {
                WaitForSeconds wait = body.Current as WaitForSeconds;
                long delay = wait == null ? 0 : (long)Math.Round(wait.seconds * 1000);
                routines.Add(new Routine { owner = owner, body = body, due = clock + delay });
            }
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public long due;
        }
    }

    public class Object
    {
        string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable on the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Awake waits for the next Host.Frame in this stub. Unity calls Awake at once when a
        /// component is added to an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the method by name on this object's components, as animation events and event
        /// triggers do.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                received |= Host.Call(component, methodName, value);
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name)
        {
            return Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        }

        /// <summary>
        /// An unknown tag just gives an empty array here. Unity throws when the tag is not defined
        /// in its tag manager.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Returns a match on inactive objects too. Unity's default form returns only components
        /// found on active GameObjects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null)
                {
                    found = child.GetComponentInChildren<T>();
                }
            }
            return found;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        /// <summary>
        /// A plain field that Rotate adds to without wrapping, so angles can go negative. Unity
        /// reports eulerAngles within 0 to 360.
        /// </summary>
        public Vector3 eulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            eulerAngles += new Vector3(xAngle, yAngle, zAngle);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field. Unity's enabled property also calls OnEnable or OnDisable when it
        /// changes.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Runs the routine to its first yield now; Host resumes it when its wait is over.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Host.Resume(this, routine);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class Canvas : Behaviour { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("Audio: " + name + " plays " + clip?.name + (AudioListener.pause ? " (held: AudioListener.pause)" : ""));
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name)
        {
            Debug.Log("Animator: " + this.name + " trigger " + name);
        }
    }

    public class Animation : Behaviour
    {
        public void Rewind()
        {
            Debug.Log("Animation: " + name + " rewind");
        }

        public void Stop()
        {
            Debug.Log("Animation: " + name + " stop");
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }
    }

    public static class Input
    {
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && Host.MouseDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && Host.MouseUp;
        }

        public static float GetAxis(string axisName)
        {
            return axisName == "Mouse X" ? Host.MouseX : 0;
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>
        /// The upper bound is left out.
        /// </summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Physics
    {
        public static bool queriesHitTriggers;
    }

    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene active;

        /// <summary>
        /// Ends the current scene's objects and their coroutines, then has the host build the new one.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject gameObject in Host.objects)
            {
                gameObject.destroyed = true;
            }
            Host.objects.Clear();
            Host.routines.Clear();
            active.name = sceneName;
            Host.SceneLoaded?.Invoke(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return active;
        }
    }
}
