// Stand-in for Unity's player loop, scenes, time, input, PlayerPrefs and Application: the frame
// that a host runs one call at a time, in the order that Unity keeps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// What the Unity player does around the scripts: the host registers scene builders, loads a
    /// scene and runs frames of a fixed 0.02 s.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> created = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frameCount;
        internal static float realTime;
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        internal static int loadedLevel = -1;
        internal static int pendingLoad = -1;
        static bool building;

        public static void AddScene(int index, string name, Action build)
        {
            scenes[index] = (name, build);
        }

        internal static string SceneName
        {
            get { return scenes[loadedLevel].name; }
        }

        /// <summary>
        /// Every object now in the scene, in the order it was made.
        /// </summary>
        public static IEnumerable<GameObject> SceneObjects
        {
            get { return created.Where(g => !g.prefab && !g.destroyed); }
        }

        /// <summary>
        /// Keeps an object and its children out of the scene, as a prefab asset: it gets no messages
        /// and Instantiate puts copies of it into the scene.
        /// </summary>
        public static GameObject MakePrefab(GameObject root)
        {
            root.prefab = true;
            foreach (Transform child in root.transform)
            {
                MakePrefab(child.gameObject);
            }
            return root;
        }

        /// <summary>
        /// Destroys every object of the old scene, lays out the new one and wakes it.
        /// </summary>
        public static void Load(int index)
        {
            foreach (GameObject g in created)
            {
                if (!g.prefab)
                {
                    MarkDestroyed(g);
                }
            }
            created.Clear();
            coroutines.Clear();
            pendingDestroy.Clear();
            Physics.contacts.Clear();
            loadedLevel = index;
            building = true;
            scenes[index].build();
            building = false;
            foreach (GameObject g in SceneObjects.ToList())
            {
                AwakeTree(g);
            }
        }

        internal static void AddToScene(GameObject root)
        {
            AwakeTree(root);
        }

        internal static void AwakeTree(GameObject g)
        {
            if (building || g.prefab || !g.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    b.Call("Awake");
                }
            }
            foreach (Transform child in g.transform)
            {
                AwakeTree(child.gameObject);
            }
        }

        static IEnumerable<T> Live<T>(List<GameObject> objects) where T : Component
        {
            return objects.SelectMany(g => g.components.OfType<T>()).ToList()
                .Where(b => !b.gameObject.destroyed && b.gameObject.activeInHierarchy && (!(b is Behaviour h) || h.enabled));
        }

        /// <summary>
        /// One frame: Start where due and Update, coroutines, rigidbodies, animators, trigger
        /// contacts, then the destroys and a pending scene load; true when it loaded a scene.
        /// </summary>
        public static bool Frame()
        {
            // deltaTime is always 0.02 times timeScale here, unlike Unity, where it follows the
            // real length of each frame.
            Time.deltaTime = FrameTime * Time.timeScale;
            var objects = SceneObjects.ToList();
            foreach (MonoBehaviour b in Live<MonoBehaviour>(objects))
            {
                if (!b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
            }
            foreach (MonoBehaviour b in Live<MonoBehaviour>(objects))
            {
                b.Call("Update");
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done || c.frame == frameCount)
                {
                    continue;
                }
                if (c.owner.gameObject.destroyed || !c.owner.gameObject.activeInHierarchy)
                {
                    c.done = true;
                    continue;
                }
                c.wait -= Time.deltaTime;
                if (c.wait <= 0.00001f)
                {
                    Step(c);
                }
            }
            coroutines.RemoveAll(c => c.done);
            objects = SceneObjects.ToList();
            foreach (Rigidbody r in Live<Rigidbody>(objects))
            {
                // Rigidbodies only move by their velocity, with no gravity or collision response,
                // unlike Unity, whose rigidbodies fall under gravity by default.
                r.transform.position += r.velocity * Time.deltaTime;
            }
            foreach (Animator a in Live<Animator>(objects))
            {
                a.Tick();
            }
            Physics.Contacts(objects);
            foreach (Object o in pendingDestroy.ToList())
            {
                if (o is GameObject g && !g.destroyed)
                {
                    g.transform.SetParent(null);
                    MarkDestroyed(g);
                }
            }
            pendingDestroy.Clear();
            created.RemoveAll(g => g.destroyed);
            frameCount++;
            realTime += FrameTime;
            if (pendingLoad >= 0)
            {
                int index = pendingLoad;
                pendingLoad = -1;
                Load(index);
                return true;
            }
            return false;
        }

        static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in g.transform)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        /// <summary>
        /// Script errors, each printed and counted; as in Unity, the frame goes on after one.
        /// </summary>
        public static int Errors;

        public static object Invoke(System.Reflection.MethodBase method, object target, object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                Errors++;
                Console.Error.WriteLine("exception in " + method.DeclaringType.Name + "." + method.Name + ": " + e.InnerException);
                return null;
            }
        }

        internal static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Errors++;
                Console.Error.WriteLine("exception in a coroutine of " + c.owner.GetType().Name + ": " + e);
                more = false;
            }
            if (!more)
            {
                c.done = true;
                return;
            }
            c.frame = frameCount;
            c.wait = c.routine.Current is WaitForSeconds w ? w.seconds : 0;
        }

        /// <summary>
        /// Sends OnApplicationQuit to every behaviour in the scene.
        /// </summary>
        public static void Quit()
        {
            foreach (MonoBehaviour b in SceneObjects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            {
                b.Call("OnApplicationQuit");
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class Application
    {
        public static int loadedLevel
        {
            get { return Engine.loadedLevel; }
        }

        public static void LoadLevel(int index)
        {
            Engine.pendingLoad = index;
        }

        /// <summary>
        /// This loads at the end of the frame exactly as LoadLevel does and returns nothing, unlike
        /// Unity, where it returns an AsyncOperation and loads over several frames.
        /// </summary>
        public static void LoadLevelAsync(int index)
        {
            Engine.pendingLoad = index;
        }

        /// <summary>
        /// There is no browser here, so the address is printed.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }
    }

    public struct Scene
    {
        public string name;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        /// <summary>
        /// Nothing is drawn, unlike Unity, which draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 direction)
        {
        }
    }

    public enum KeyCode
    {
        Mouse0 = 323
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        /// <summary>
        /// The host writes the pointer position directly; in Unity this property is read-only.
        /// </summary>
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        /// <summary>
        /// Holds or releases a key, as the host's pointer does.
        /// </summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
            {
                held.Add(key);
            }
            else
            {
                held.Remove(key);
            }
        }
    }

    /// <summary>
    /// Saved values kept in one text file, a line each: kind, key and value split by tabs.
    /// </summary>
    public static class PlayerPrefs
    {
        static string path = "playerprefs.txt";
        static Dictionary<string, string> values;

        public static string FilePath
        {
            get { return path; }
            set { path = value; values = null; }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(path))
                    {
                        foreach (string line in File.ReadAllLines(path))
                        {
                            string[] parts = line.Split('\t');
                            values[parts[0]] = parts[1];
                        }
                    }
                }
                return values;
            }
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            // Every Set rewrites the whole file at once, sorted by key, unlike Unity, which keeps
            // changes in memory until PlayerPrefs.Save or quit.
            File.WriteAllLines(path, Values.OrderBy(p => p.Key).Select(p => p.Key + "\t" + p.Value));
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return HasKey(key) && int.TryParse(Values[key], out int i) ? i : 0;
        }

        public static string GetString(string key)
        {
            return HasKey(key) ? Values[key] : "";
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString());
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.SceneName };
        }
    }
}
