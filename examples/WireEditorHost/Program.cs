/*
 * Keeps one wire editor window and the last mouse position for the whole run. Mouse commands move
 * that position, so the next delta and the following Repaint both start from it. A line whose
 * words fail to parse, or whose command throws, prints its message and skips both the Repaint and
 * the status line.
 */
using System;
using UnityEditor;
using UnityEditor.SceneManagement;
using UnityEngine;
using UnityEngine.SceneManagement;
using Ardunity;

/// <summary>
/// Host example: plays the Unity editor's part on the stand-in in stubs/. It loads the editor assembly, opens the
/// wire editor from its menu item, then runs one command a line from standard input, each followed by a Repaint
/// at the last mouse position (the stand-in prints the frame) and a line with the selection and the scene's mark.
/// </summary>
public static class Program
{
    private static EditorWindow _window;
    /// <summary>
    /// Each mouse event's delta is measured from this point, and every Repaint is sent here.
    /// </summary>
    private static Vector2 _mouse = Vector2.zero;

    public static void Main()
    {
        // Load has to come before the menu item, because it runs the static constructors of the
        // assembly's InitializeOnLoad classes.
        EditorApplication.Load(typeof(ArdunityEditor).Assembly);
        EditorApplication.ExecuteMenuItem("ARDUnity/Wire Editor");
        // GetWindow gives back the live window the menu item opened, if one exists, and creates
        // one only if not.
        _window = EditorWindow.GetWindow(typeof(ArdunityEditor), false, "Ardunity");
        _window.SendEvent(new Event { type = EventType.Repaint, mousePosition = _mouse });

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                // RemoveEmptyEntries keeps doubled spaces from making empty words. An empty line
                // gives no words, so words[0] throws and the catch below reports it.
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception ex)
            {
                // GetBaseException reaches the inner error when a message method ran through
                // reflection and the exception came back wrapped.
                Console.WriteLine("cannot read: {0} ({1})", line, ex.GetBaseException().Message);
                continue;
            }
            _window.SendEvent(new Event { type = EventType.Repaint, mousePosition = _mouse });
            GameObject selected = Selection.activeGameObject;
            // The type name shows whether a GameObject itself or one of its components is
            // selected.
            Console.WriteLine("selected: {0}, scene dirty: {1}", selected == null ? "none" : selected.name + " " + Selection.activeObject.GetType().Name, SceneManager.GetActiveScene().isDirty);
        }
    }

    private static void Run(string[] words)
    {
        // For example, "down 0 120 40" presses button 0 at (120, 40).
        switch (words[0])
        {
            case "gameobject":
                Selection.activeObject = new GameObject(words[1]);
                break;
            case "component":
                Find(words[1]).AddComponent(Kind(words[2]));
                break;
            case "prefab":
                GameObject prefab = new GameObject(words[1]);
                // CreateAsset marks the object persistent before the component is added.
                // IsPersistent checks the component's GameObject, so Find and the wire editor's
                // scene objects leave both out.
                AssetDatabase.CreateAsset(prefab, words[1] + ".prefab");
                prefab.AddComponent(Kind(words[2]));
                break;
            case "select":
                Selection.activeObject = Find(words[1]);
                break;
            case "down":
            case "drag":
            case "up":
                Vector2 at = new Vector2(int.Parse(words[2]), int.Parse(words[3]));
                EventType type = words[0] == "down" ? EventType.MouseDown : words[0] == "drag" ? EventType.MouseDrag : EventType.MouseUp;
                // With the mouse last at (0, 0), "drag 0 20 10" sends a delta of (20, 10).
                _window.SendEvent(new Event { type = type, button = int.Parse(words[1]), mousePosition = at, delta = at - _mouse });
                _mouse = at;
                break;
            case "menu":
                // shown holds the last menu that was shown. If none has been shown it is null, and
                // the NullReferenceException is reported like any other failure.
                if (!GenericMenu.shown.Choose(words[1]))
                {
                    throw new ArgumentException("no menu item " + words[1]);
                }
                break;
            case "blur":
                _window.LoseFocus();
                break;
            case "play":
            case "stop":
                // Each assignment fires playmodeStateChanged, even when the value stays the same.
                EditorApplication.isPlaying = words[0] == "play";
                break;
            case "save":
                EditorSceneManager.SaveScene(SceneManager.GetActiveScene());
                break;
            default:
                throw new ArgumentException("no command " + words[0]);
        }
    }

    private static GameObject Find(string name)
    {
        // Only objects in the scene match, not assets. With duplicate names the first live one
        // wins.
        GameObject found = Array.Find(Resources.FindObjectsOfTypeAll<GameObject>(), g => g.name == name && !EditorUtility.IsPersistent(g));
        if (found == null)
        {
            throw new ArgumentException("no GameObject " + name);
        }
        return found;
    }

    private static System.Type Kind(string name)
    {
        // Passing true makes an unknown name throw. For example, "Bridge" looks up Ardunity.Bridge
        // and fails.
        return typeof(ArdunityObject).Assembly.GetType("Ardunity." + name, true);
    }
}
