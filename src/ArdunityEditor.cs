/*
 * Shows every ArdunityObject that is in the scene (not stored as an asset) as a draggable box, and
 * draws a Bezier wire from each linked command node to the object it targets. Left-dragging from a
 * command node onto a compatible data node of another box links the two. Refresh rebuilds _objects
 * and runs when the window is enabled, when play mode or the hierarchy changes, and after a
 * component is added or removed. OnGUI handles input first, using mouse coordinates in
 * scroll-content space, then draws the wires and sizes the scroll area, and last draws one
 * GUI.Window per object. DrawWindow, drawing each box, stores node rects in that same content
 * space, and the next event tests clicks against them.
 */
using UnityEditor;
using UnityEditor.SceneManagement;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Reflection;
using System.Collections.Generic;
using Ardunity;

[InitializeOnLoad]
public class ArdunityEditor : EditorWindow
{
    /// <summary>
    /// Static so that EditorRefresh, which has no instance, can reach the open window; ShowEditor
    /// and OnEnable set it.
    /// </summary>
    private static ArdunityEditor _window;

    private ArdunityObject _selected = null;
    private ArdunityObject _hovered = null;
    private Vector2 _mousePos = Vector2.zero;
    /// <summary>
    /// Starts far off-screen so the first middle-drag event fails the 50-pixel jump check below and
    /// only records a reference point.
    /// </summary>
    private Vector2 _lastMousePos = new Vector2(-999.0f, -999.0f);
    /// <summary>
    /// The command node a link drag started from; read only while _transitionMode is true.
    /// </summary>
    private Node _selectedNode = null;
    private bool _transitionMode = false;
    /// <summary>
    /// Cleared at the start of every OnGUI pass and set only by a middle-drag event, so it lasts
    /// for one pass; it blocks window dragging and makes Refresh return early.
    /// </summary>
    private bool _dragScrollMode = false;
    private Vector2 _scrollPos = Vector2.zero;

    [MenuItem("ARDUnity/Wire Editor", false, 0)]
    static void ShowEditor()
    {
        _window = (ArdunityEditor)EditorWindow.GetWindow(typeof(ArdunityEditor), false, "Ardunity");
        _window.autoRepaintOnSceneChange = true;
        _window.Show();
    }

    /// <summary>
    /// Runs when the editor loads because of InitializeOnLoad, so the hooks exist even with no
    /// window open; EditorRefresh ignores them until _window is set.
    /// </summary>
    static ArdunityEditor()
    {
        EditorApplication.playmodeStateChanged += EditorRefresh;
        EditorApplication.hierarchyWindowChanged += EditorRefresh;
    }

    static void EditorRefresh()
    {
        if (_window != null)
        {
            _window.Refresh();
        }
    }

    void OnEnable()
    {
        _window = this;
        Refresh();
    }

    /// <summary>
    /// Dropping pointer state here keeps a drag that ends outside the window from leaving it stuck
    /// in linking mode.
    /// </summary>
    void OnLostFocus()
    {
        _selected = null;
        _hovered = null;
        _transitionMode = false;
    }

    void OnGUI()
    {
        Event e = Event.current;

        // Converts to content space, the space windowRect and node rects use; mouse (100, 50) with
        // scroll (200, 0) gives (300, 50).
        _mousePos = e.mousePosition + _scrollPos;
        _dragScrollMode = false;

        // If boxes overlap, the first one in list order that contains the point wins.
        _hovered = null;
        foreach (ArdunityObject a in _objects)
        {
            if (a.windowRect.Contains(_mousePos))
            {
                _hovered = a;
                break;
            }
        }

        if (e.button == 0)
        {
            if (e.type == EventType.MouseDown)
            {
                // Clicking empty space clears the selection.
                _selected = _hovered;

                if (_selected != null)
                {
                    Selection.activeObject = _selected;

                    // Start node connection.
                    foreach (Node node in _selected.nodes)
                    {
                        // Only command nodes start a link; data nodes only receive one.
                        if (node.rect.Contains(_mousePos) && node.nodeType == NodeType.Command)
                        {
                            _selectedNode = node;
                            _transitionMode = true;
                            break;
                        }
                    }
                }
            }
            else if (e.type == EventType.MouseUp)
            {
                if (_transitionMode)
                {
                    _transitionMode = false;

                    // Check active-node rect collision and link node.
                    bool linked = false;
                    // Dropping on empty space or on the source box leaves linked false, so the
                    // node is unlinked.
                    if (_hovered != null && !_selected.Equals(_hovered))
                    {
                        foreach (Node node in _hovered.nodes)
                        {
                            // The data node's type must equal the command's type or be a base of
                            // it, and the link stores the whole hovered object, not the node.
                            if (node.rect.Contains(_mousePos) && node.nodeType == NodeType.Data && node.objectType.IsAssignableFrom(_selectedNode.objectType))
                            {
                                _selectedNode.objectTarget = _hovered;
                                linked = true;
                            }
                        }
                    }

                    // Link or Unlink node.
                    if (linked == false) _selectedNode.objectTarget = null;

                    // Marks the scene dirty so the changed link is saved with it.
                    EditorSceneManager.MarkSceneDirty(SceneManager.GetActiveScene());
                }
            }
        }
        else if (e.button == 1)
        {
            if (e.type == EventType.MouseDown)
            {
                GenericMenu menu = new GenericMenu();

                // A right-click on empty space builds an add menu; a right-click on a box offers
                // only Remove.
                if (_hovered == null)
                {
                    System.Reflection.Assembly[] assemblies = System.AppDomain.CurrentDomain.GetAssemblies();
                    for (int i = 0; i < assemblies.Length; i++)
                    {
                        // Only assemblies whose names start with these prefixes are scanned for
                        // menu providers.
                        if (assemblies[i].FullName.StartsWith("Assembly-CSharp-Editor") || assemblies[i].FullName.StartsWith("ArdunityCoreEditor"))
                        {
                            foreach (System.Type type in assemblies[i].GetTypes())
                            {
                                if (type.IsSubclassOf(typeof(ArdunityObjectEditor)))
                                {
                                    // Each ArdunityObjectEditor subclass can add items through a
                                    // non-public static AddMenuItem taking the menu and a
                                    // callback; MenuAdd treats each item's argument as the
                                    // component Type to add.
                                    System.Reflection.MethodInfo mi = type.GetMethod("AddMenuItem", BindingFlags.NonPublic | BindingFlags.Static);
                                    if (mi != null)
                                    {
                                        mi.Invoke(null, new object[] { menu, new GenericMenu.MenuFunction2(MenuAdd) });
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    menu.AddItem(new GUIContent("Remove"), false, MenuRemove);
                }

                menu.ShowAsContext();
            }
        }
        else if (e.button == 2)
        {
            if (e.type == EventType.MouseDrag)
            {
                Vector2 mousePos = e.mousePosition;
                // A jump of 50 pixels or more between drag events starts a new drag and only
                // resets the reference point, as with the first event after (-999, -999).
                if (Vector2.Distance(mousePos, _lastMousePos) < 50.0f)
                {
                    // Scroll moves against the mouse so content follows the cursor; dragging 10
                    // pixels right lowers scroll x by 10.
                    _scrollPos += (_lastMousePos - mousePos);
                }
                _lastMousePos = mousePos;
                _dragScrollMode = true;

                Repaint();
            }
        }

        // Preview wire: it snaps to any node under the cursor on another box, whatever its type,
        // and otherwise ends in a 5-pixel rect at the mouse.
        if (_transitionMode == true)
        {
            // Check active-node rect collision for drawing curve to hover-node.
            bool snapped = false;
            if (_hovered != null && !_selected.Equals(_hovered))
            {
                foreach (Node node in _hovered.nodes)
                {
                    if (node.rect.Contains(_mousePos))
                    {
                        // Wires are drawn before BeginScrollView, in window space, so
                        // content-space rects are shifted back by -_scrollPos.
                        DrawCurve(-_scrollPos, _selectedNode.rect, node.rect);
                        snapped = true;
                        break;
                    }
                }
            }

            // Draw temp curve toward mouse position.
            if (snapped == false)
            {
                DrawCurve(-_scrollPos, _selectedNode.rect, new Rect(_mousePos.x, _mousePos.y, 5.0f, 5.0f));
            }

            // Repaints on every event while linking so the preview wire keeps up with the mouse.
            Repaint();
        }

        // The scroll content starts at zero size and grows to the farthest right and bottom box
        // edges.
        Rect scrollRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
        for (int h = 0; h < _objects.Count; h++)
        {
            for (int j = 0; j < _objects[h].nodes.Length; j++)
            {
                if (_objects[h].nodes[j].nodeType == NodeType.Command)
                {
                    ArdunityObject objectTarget = _objects[h].nodes[j].objectTarget;
                    if (objectTarget != null)
                    {
                        for (int i = 0; i < objectTarget.nodes.Length; i++)
                        {
                            // Curves reach data nodes of the command's type or a base of it, as
                            // linking does.
                            if (objectTarget.nodes[i].nodeType == NodeType.Data && objectTarget.nodes[i].objectType.IsAssignableFrom(_objects[h].nodes[j].objectType))
                            {
                                // Draw curve from command to link data-node.
                                DrawCurve(-_scrollPos, _objects[h].nodes[j].rect, objectTarget.nodes[i].rect);
                                // At most one wire per command node, to the first compatible data
                                // node on the target.
                                break;
                            }
                        }
                    }
                }
            }

            // Keeps boxes at non-negative coordinates, since the content rect starts at 0,0 and
            // cannot scroll to anything above or left of it.
            _objects[h].windowRect.x = Mathf.Max(_objects[h].windowRect.x, 0.0f);
            _objects[h].windowRect.y = Mathf.Max(_objects[h].windowRect.y, 0.0f);

            // Get scroll-rect size.
            scrollRect.width = Mathf.Max(scrollRect.width, _objects[h].windowRect.x + _objects[h].windowRect.width);
            scrollRect.height = Mathf.Max(scrollRect.height, _objects[h].windowRect.y + _objects[h].windowRect.height);
        }

        // Draw tooltip and scroll-view.
        if (GUI.tooltip.Length > 0)
        {
            // Drawn at the raw mouse position, outside the scroll view, in window space.
            GUI.Label(new Rect(e.mousePosition.x, e.mousePosition.y, 0.0f, 0.0f), GUI.tooltip);
        }
        _scrollPos = GUI.BeginScrollView(new Rect(0.0f, 0.0f, position.width, position.height), _scrollPos, scrollRect);

        BeginWindows();
        for (int h = 0; h < _objects.Count; h++)
        {
            if (_objects[h] != null)
            {
                Vector2 before = new Vector2(_objects[h].windowRect.x, _objects[h].windowRect.y);
                // The window id is the list index, and DrawWindow uses it to fetch _objects[id],
                // so the list must not be reordered between here and the callback.
                _objects[h].windowRect = GUI.Window(h, _objects[h].windowRect, DrawWindow, _objects[h].gameObject.name);
                Vector2 after = new Vector2(_objects[h].windowRect.x, _objects[h].windowRect.y);

                // Only a box whose position changed marks the scene dirty, so the new position is
                // saved with it.
                if (before != after)
                {
                    if (SceneManager.GetActiveScene().isDirty == false)
                    {
                        EditorSceneManager.MarkSceneDirty(SceneManager.GetActiveScene());
                    }
                }
            }
        }
        EndWindows();

        GUI.EndScrollView();
    }

    /// <summary>
    /// Rebuilds the box layout on every call: width comes from the widest label plus a 10-pixel
    /// margin, and rows are stacked below a 20-pixel header. Node rects are kept in content space
    /// for hit tests and shifted back by windowRect to draw in window-local space.
    /// </summary>
    void DrawWindow(int id)
    {
        GUIStyle componentStyle = new GUIStyle("label");
        componentStyle.alignment = TextAnchor.MiddleCenter;
        componentStyle.fontStyle = FontStyle.Italic;

        GUIStyle commandStyle = new GUIStyle("label");
        commandStyle.alignment = TextAnchor.MiddleCenter;
        commandStyle.fontStyle = FontStyle.Bold;

        GUIStyle dataStyle = new GUIStyle("label");
        dataStyle.alignment = TextAnchor.MiddleCenter;
        dataStyle.fontStyle = FontStyle.Normal;

        GUIStyle boxStyle = new GUIStyle("label");
        boxStyle.alignment = TextAnchor.MiddleCenter;
        boxStyle.fontStyle = FontStyle.Bold;

        float margin = 10.0f, head = 20.0f, tail = 5.0f;

        float y = head;
        ArdunityObject ao = _objects[id];

        // Always update nodes.
        ao.UpdateNode();

        System.Type type = _objects[id].GetType();

        string title = string.Format("<{0}>", type.Name);
        // Tints the box by its family; the first matching base type wins, and the tint is reset to
        // white after the background is drawn.
        if (typeof(CommSocket).IsAssignableFrom(type))
        {
            GUI.color = new Color(0.0f, 0.74f, 1.0f);
        }
        else if (typeof(ArdunityApp).IsAssignableFrom(type))
        {
            GUI.color = new Color(1.0f, 0.71f, 0.75f);
        }
        else if (typeof(ArdunityController).IsAssignableFrom(type))
        {
            GUI.color = new Color(1.0f, 0.84f, 0.0f);
        }
        else if (typeof(ArdunityBridge).IsAssignableFrom(type))
        {
            GUI.color = new Color(0.73f, 0.93f, 0.4f);
        }
        else if (typeof(ArdunityReactor).IsAssignableFrom(type))
        {
            GUI.color = new Color(0.67f, 0.50f, 1.0f);
        }

        Vector2 size = componentStyle.CalcSize(new GUIContent(title));
        // The width starts as the title width plus the margin; an 80-pixel title gives 90.
        ao.windowRect.width = size.x + margin;

        // Calculate node layout.
        foreach (Node node in ao.nodes)
        {
            if (node.nodeType == NodeType.Command)
            {
                size = commandStyle.CalcSize(node.guiContent);
            }
            else if (node.nodeType == NodeType.Data)
            {
                size = dataStyle.CalcSize(node.guiContent);
            }
            else
            {
                // Nodes that are neither command nor data, and have empty text, take no row.
                if (node.text.Length == 0) continue;

                size = componentStyle.CalcSize(node.guiContent);
            }

            // Two 16-pixel labels give rows at windowRect.y + 20 and + 38, and a height of 20 + 18
            // + 18 + 5 = 61.
            node.rect.y = ao.windowRect.y + y;
            node.rect.height = size.y + 2.0f;

            ao.windowRect.width = Mathf.Max(ao.windowRect.width, size.x + margin);
            y += node.rect.height;
        }

        ao.windowRect.height = y + tail;

        // Draw background.
        GUI.Box(new Rect(0.0f, 0.0f, ao.windowRect.width, ao.windowRect.height), string.Empty);
        GUI.color = Color.white;
        GUI.Label(new Rect(0.0f, 0.0f, ao.windowRect.width, head), new GUIContent(title), boxStyle);

        // Adjust node rect.
        foreach (Node node in ao.nodes)
        {
            // Done after the measuring loop because the width is final only once every label has
            // been measured, so every node spans the full box.
            node.rect.x = ao.windowRect.x;
            node.rect.width = ao.windowRect.width;
        }

        // Draw nodes.
        foreach (Node node in ao.nodes)
        {
            Rect tempRect = new Rect(node.rect);
            tempRect.x -= ao.windowRect.x;
            tempRect.y -= ao.windowRect.y;

            if (node.nodeType == NodeType.Command)
            {
                // An unlinked command node shows red, a linked one black.
                if (node.objectTarget == null)
                {
                    commandStyle.normal.textColor = new Color(0.8f, 0.0f, 0.0f);
                }
                else
                {
                    commandStyle.normal.textColor = Color.black;
                }

                GUI.Label(tempRect, node.guiContent, commandStyle);
            }
            else if (node.nodeType == NodeType.Data)
            {
                // During a link drag, data nodes on other boxes that would accept the dragged
                // command turn bold-italic white, and the rest normal black. The style is shared,
                // so a setting carries over to the next data node.
                if (_transitionMode && !ao.Equals(_selected))
                {
                    if (node.objectType.IsAssignableFrom(_selectedNode.objectType))
                    {
                        dataStyle.fontStyle = FontStyle.BoldAndItalic;
                        dataStyle.normal.textColor = Color.white;
                    }
                    else
                    {
                        dataStyle.fontStyle = FontStyle.Normal;
                        dataStyle.normal.textColor = Color.black;
                    }
                }

                GUI.Label(tempRect, node.guiContent, dataStyle);
            }
            else
            {
                GUI.Label(tempRect, node.guiContent, componentStyle);
            }
        }

        // Drag window unless linking nodes or scrolling.
        if (_transitionMode == false && _dragScrollMode == false)
        {
            GUI.DragWindow();
        }
    }

    void MenuAdd(object arg)
    {
        // Component goes on the editor's current selection, not on a hovered box; with no
        // selection nothing is added.
        if (Selection.activeGameObject == null) return;
        // The new box is placed at the click point in content space.
        ArdunityObject ao = Selection.activeGameObject.AddComponent(arg as System.Type) as ArdunityObject;
        ao.windowRect.x = _mousePos.x;
        ao.windowRect.y = _mousePos.y;
        Refresh();
    }

    void MenuRemove()
    {
        // Removes only the hovered component, keeps its GameObject, and selects that object.
        GameObject obj = _hovered.gameObject;
        DestroyImmediate(_hovered);
        Selection.activeGameObject = obj;
        Refresh();
    }

    private List<ArdunityObject> _objects = new List<ArdunityObject>();

    void Refresh()
    {
        // Skipped during a link or scroll drag so the list and the index-based window ids stay
        // fixed mid-gesture; such requests are dropped, not deferred.
        if (_transitionMode || _dragScrollMode) return;
        _objects.Clear();
        _objects.AddRange(Resources.FindObjectsOfTypeAll<ArdunityObject>());

        for (int i = 0; i < _objects.Count; i++)
        {
            // Objects stored as assets are dropped, and the index steps back so the element
            // shifted into slot i is not skipped.
            if (EditorUtility.IsPersistent(_objects[i]))
            {
                _objects.RemoveAt(i);
                i--;
            }
            else
            {
                _objects[i].InitializeNode();
            }
        }

        Repaint();
    }

    /// <summary>
    /// Joins the closest pair of edge midpoints, taking the left or right side of each rect, with
    /// horizontal tangents pointing out of the chosen sides. Tangent length is (1 - |dir.x|) * 400
    /// clamped to [5, 50], so a level link gives 5 and a 45-degree link gives about 117, clamped to
    /// 50.
    /// </summary>
    public void DrawCurve(Vector2 offset, Rect start, Rect end)
    {
        Vector3 p1 = Vector3.zero;
        Vector3 p2 = Vector3.zero;
        Vector3 p3 = Vector3.zero;
        Vector3 p4 = Vector3.zero;

        Vector2 startRight = new Vector2(start.x + start.width, start.y + start.height * 0.5f);
        Vector2 startLeft = new Vector2(start.x, start.y + start.height * 0.5f);
        Vector2 endRight = new Vector2(end.x + end.width, end.y + end.height * 0.5f);
        Vector2 endLeft = new Vector2(end.x, end.y + end.height * 0.5f);

        float minDistance = Mathf.Min(
            Vector2.Distance(startRight, endRight),
            Vector2.Distance(startRight, endLeft),
            Vector2.Distance(startLeft, endRight),
            Vector2.Distance(startLeft, endLeft));

        Vector2 dir = (new Vector2(end.x + end.width * 0.5f, end.y + end.height * 0.5f) -
                       new Vector2(start.x + start.width * 0.5f, start.y + start.height * 0.5f)).normalized;
        float clamp = Mathf.Clamp((1.0f - Mathf.Abs(Vector2.Dot(dir, Vector2.right))) * 400.0f, 5.0f, 50.0f);

        // Each check compares against the same distances used for the minimum, so exactly one
        // branch matches, and ties go to the first.
        if (minDistance == Vector2.Distance(startRight, endRight))
        {
            p1 = startRight;
            p2 = endRight;
            p3 = Vector3.right * clamp;
            p4 = Vector3.right * clamp;
        }
        else if (minDistance == Vector2.Distance(startRight, endLeft))
        {
            p1 = startRight;
            p2 = endLeft;
            p3 = Vector3.right * clamp;
            p4 = Vector3.left * clamp;
        }
        else if (minDistance == Vector2.Distance(startLeft, endRight))
        {
            p1 = startLeft;
            p2 = endRight;
            p3 = Vector3.left * clamp;
            p4 = Vector3.right * clamp;
        }
        else if (minDistance == Vector2.Distance(startLeft, endLeft))
        {
            p1 = startLeft;
            p2 = endLeft;
            p3 = Vector3.left * clamp;
            p4 = Vector3.left * clamp;
        }

        p1 += (Vector3)offset;
        p2 += (Vector3)offset;
        // The tangents are offsets, so they become absolute points only after the endpoints are
        // shifted.
        p3 += p1;
        p4 += p2;

        Color shadowColor = new Color(0.0f, 0.0f, 0.0f, 0.06f);
        // Three faint strokes 5, 10 and 15 pixels wide are layered under a 1.5-pixel black line to
        // give a shadow.
        for (int i = 0; i < 3; i++)
        {
            Handles.DrawBezier(p1, p2, p3, p4, shadowColor, null, (i + 1) * 5);
        }
        Handles.DrawBezier(p1, p2, p3, p4, Color.black, null, 1.5f);
    }
}
