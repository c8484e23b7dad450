/*
 * Turns typed lines into actions on the engine stub and its scenes. Start registers the scenes,
 * loads scene 0 and runs its first frame. Do splits a line into words and sends the first word to
 * wait, mouse, drag, show, prefs or quit; any other first word is read as Type.Method and that
 * method is called on a component by reflection. Actions that change the scene end with Frame.
 * Find and Show read Engine.SceneObjects, so they see only objects that are in the scene and not
 * destroyed.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The typed commands: each action is handled inside one frame, so one frame runs after it.
/// </summary>
public static class Host
{
    public static void Start()
    {
        // The builders must be registered before Load, which looks the scene up by its index.
        Scenes.Register();
        Engine.Load(0);
        // Load only wakes the scene; Start and the first Update come in this frame.
        Engine.Frame();
    }

    /// <summary>
    /// Runs the frame after an action; when that frame loads a scene, also the new scene's first
    /// frame, so what is shown next is the scene as it starts.
    /// </summary>
    static void Frame()
    {
        // Engine.Frame returns true when the frame ended by loading a scene whose objects have
        // only been woken; the second frame runs their Start and Update.
        if (Engine.Frame())
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// The named object in the loaded scene, an active one first.
    /// </summary>
    public static GameObject Find(string name)
    {
        var named = Engine.SceneObjects.Where(g => g.name == name).ToList();
        // When several objects share the name, the first active one in creation order wins, else
        // the first inactive one; null when there is none.
        return named.FirstOrDefault(g => g.activeInHierarchy) ?? named.FirstOrDefault();
    }

    /// <summary>
    /// Runs one command; false once it was quit.
    /// </summary>
    public static bool Do(string line)
    {
        // Empty entries are dropped, so repeated spaces give no empty words; a blank line or one
        // starting with # is skipped.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return true;
        }
        try
        {
            switch (words[0])
            {
                case "quit":
                    Engine.Quit();
                    return false;
                case "wait":
                    // Seconds become whole frames of Engine.FrameTime: "wait 0.5" gives 0.5 / 0.02
                    // = 25 frames, each followed by a second one if it loads a scene.
                    int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Engine.FrameTime);
                    for (int i = 0; i < frames; i++)
                    {
                        Frame();
                    }
                    break;
                case "mouse":
                    // "mouse 120 300 down" moves the pointer and holds Mouse0; any fourth word
                    // other than down releases it, and without one the button stays as it was.
                    Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);
                    if (words.Length > 3)
                    {
                        Input.SetKey(KeyCode.Mouse0, words[3] == "down");
                    }
                    Frame();
                    break;
                case "drag":
                    Drag(words);
                    break;
                case "show":
                    Show(words.Length > 1 ? words[1] : null);
                    break;
                case "prefs":
                    if (System.IO.File.Exists(PlayerPrefs.FilePath))
                    {
                        Console.WriteLine(System.IO.File.ReadAllText(PlayerPrefs.FilePath).TrimEnd());
                    }
                    break;
                default:
                    Click(words);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("bad command: " + line);
        }
        catch (Exception e)
        {
            Engine.Errors++;
            Console.Error.WriteLine("exception: " + e);
        }
        return true;
    }

    static void Click(string[] words)
    {
        string[] parts = words[0].Split('.');
        // The first word must split into exactly Type and Method; the type is the first Component
        // subclass with that short name in any loaded assembly.
        Type type = parts.Length != 2 ? null : AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
            .FirstOrDefault(t => t.Name == parts[0] && typeof(Component).IsAssignableFrom(t));
        if (type == null)
        {
            Console.WriteLine("unknown command: " + words[0]);
            return;
        }
        var instances = Engine.SceneObjects.SelectMany(g => g.GetComponentsOf(type)).ToList();
        Component target = instances.FirstOrDefault(c => c.gameObject.activeInHierarchy) ?? instances.FirstOrDefault();
        // The method is picked by name and by a parameter count equal to the number of words after
        // the command, so one extra word selects a one-parameter method.
        MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == words.Length - 1);
        if (target == null || method == null)
        {
            Console.WriteLine(target == null ? "no " + parts[0] + " in the scene" : parts[0] + " has no method " + parts[1]);
            return;
        }
        object[] args = new object[words.Length - 1];
        if (args.Length == 1)
        {
            Type p = method.GetParameters()[0].ParameterType;
            // One argument is parsed as an int or a bool by the parameter's type; for any other
            // type the word is an object name given to Find, and a name that finds nothing stops
            // the call.
            args[0] = p == typeof(int) ? int.Parse(words[1]) : p == typeof(bool) ? (object)bool.Parse(words[1]) : Find(words[1]);
            if (args[0] == null)
            {
                Console.WriteLine("no object named " + words[1]);
                return;
            }
        }
        // Engine.Invoke catches an exception thrown inside the method, prints it and counts it, so
        // the frame after it still runs.
        Engine.Invoke(method, target, args);
        Frame();
    }

    static void Drag(string[] words)
    {
        GameObject item = Find(words[1]);
        GameObject target = words.Length > 2 ? Find(words[2]) : null;
        // With a second word both objects must exist; the first missing one is named.
        if (item == null || (words.Length > 2 && target == null))
        {
            Console.WriteLine("no object named " + (item == null ? words[1] : words[2]));
            return;
        }
        QuickDrag quickDrag = item.GetComponent<QuickDrag>();
        if (quickDrag != null)
        {
            // The QuickDrag path moves the item to the pointer and fires its start and end
            // handlers; it reports failure when that component is disabled or the item inactive.
            if (!quickDrag.Drag())
            {
                Console.WriteLine(words[1] + " does not drag");
            }
        }
        else if (item.GetComponent<IBeginDragHandler>() != null)
        {
            // UI drags run the event-system calls in order, begin, drag, the target's drop if it
            // has a handler, then end, all with one pointer at the current mouse position; the
            // conversion to Vector2 drops z.
            var pointer = new PointerEventData { position = Input.mousePosition };
            item.GetComponent<IBeginDragHandler>().OnBeginDrag(pointer);
            item.GetComponent<IDragHandler>().OnDrag(pointer);
            target?.GetComponent<IDropHandler>()?.OnDrop(pointer);
            item.GetComponent<IEndDragHandler>().OnEndDrag(pointer);
        }
        else
        {
            Console.WriteLine(words[1] + " does not drag");
        }
        Frame();
    }

    static void Show(string name)
    {
        if (name == null)
        {
            // Without a name every root object is listed, each with its world position.
            foreach (GameObject g in Engine.SceneObjects.Where(g => g.transform.parent == null))
            {
                Show(g, 0, true);
            }
            return;
        }
        GameObject root = Find(name);
        if (root == null)
        {
            Console.WriteLine("no object named " + name);
            return;
        }
        Show(root, 0, false);
    }

    /// <summary>
    /// One line an object of the subtree, with world positions where asked.
    /// </summary>
    static void Show(GameObject g, int depth, bool positions)
    {
        // Two spaces of indent per level; the inactive mark comes from activeSelf, so a child of
        // an inactive parent is not marked itself.
        string line = new string(' ', depth * 2) + g.name + (g.activeSelf ? "" : " (inactive)") + (positions ? " " + g.transform.position : "");
        if (g.GetComponent<Text>() != null)
        {
            line += " \"" + g.GetComponent<Text>().text + "\"";
        }
        if (g.GetComponent<Image>() != null)
        {
            Image image = g.GetComponent<Image>();
            // Fill is written with at most two decimals in invariant culture: 1 prints 1, 0.5
            // prints 0.5 and 0.333 prints 0.33.
            line += " [" + (image.sprite == null ? "none" : image.sprite.name) + " " + image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) + "]";
        }
        Console.WriteLine(line);
        // Children are listed in their transform order, depth first.
        foreach (Transform child in g.transform)
        {
            Show(child.gameObject, depth + 1, positions);
        }
    }
}
