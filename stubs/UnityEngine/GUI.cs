// Stand-in for the Unity engine's immediate-mode GUI: a Repaint prints what it draws, one line a call; window
// functions run at EndWindows, where a left-button drag over a window moves it for the next GUI.Window call.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine;

public static class GUI
{
    public delegate void WindowFunction(int id);

    public static Color color = Color.white;
    public static string tooltip = "";

    private static List<(int id, Rect rect, WindowFunction func, string title)> _windows = new List<(int, Rect, WindowFunction, string)>();
    private static Dictionary<int, Vector2> _moves = new Dictionary<int, Vector2>();
    private static Vector2 _scroll;
    private static Rect _window;
    private static int _windowId;
    private static string _tooltip;

    public static void Label(Rect position, string text)
    {
        Label(position, new GUIContent(text), new GUIStyle("label"));
    }

    public static void Label(Rect position, GUIContent content, GUIStyle style)
    {
        Print("label \"{0}\" {1} {2} {3}", content.text, position, style.fontStyle, style.normal.textColor);
        // Only labels record a tooltip in this stub. In Unity, any control with a tooltip under
        // the mouse sets GUI.tooltip.
        if (content.tooltip.Length > 0 && position.Contains(Event.current.mousePosition + _scroll - new Vector2(_window.x, _window.y)))
        {
            _tooltip = content.tooltip;
        }
    }

    public static void Box(Rect position, string text)
    {
        // The text is ignored here, though Unity's Box draws it inside the box.
        Print("box {0} {1}", position, color);
    }

    public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
    {
        scrollPosition.x = Mathf.Clamp(scrollPosition.x, 0.0f, Mathf.Max(viewRect.width - position.width, 0.0f));
        scrollPosition.y = Mathf.Clamp(scrollPosition.y, 0.0f, Mathf.Max(viewRect.height - position.height, 0.0f));
        _scroll = scrollPosition;
        Print("scroll view {0} at {1} over {2}", position, scrollPosition, viewRect);
        return scrollPosition;
    }

    public static void EndScrollView()
    {
    }

    public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
    {
        Vector2 move;
        if (_moves.TryGetValue(id, out move))
        {
            clientRect.x += move.x;
            clientRect.y += move.y;
        }
        _windows.Add((id, clientRect, func, text));
        return clientRect;
    }

    public static void DragWindow()
    {
        Event e = Event.current;
        if (e.type == EventType.MouseDrag && e.button == 0 && _window.Contains(e.mousePosition - e.delta + _scroll))
        {
            _moves[_windowId] = e.delta;
        }
    }

    internal static void EndWindows()
    {
        _moves.Clear();
        _tooltip = "";
        foreach ((int id, Rect rect, WindowFunction func, string title) in _windows)
        {
            _window = rect;
            _windowId = id;
            Print("window {0} \"{1}\" {2}", id, title, rect);
            func(id);
        }
        _windows.Clear();
        tooltip = _tooltip;
    }

    internal static void Print(string format, params object[] args)
    {
        if (Event.current.type == EventType.Repaint)
        {
            System.Console.WriteLine(string.Format(CultureInfo.InvariantCulture, format, args));
        }
    }
}
