/*
 * Each test asserts on the text printed by the GUI, Handles and GenericMenu classes, so expected
 * strings follow their formats for rects, colours and labels. Objects, selection, tooltip and the
 * scene's dirty mark live in statics and outlast a test, which is why the constructor resets them.
 * The reset also destroys the previous test's window, so each test must call Open before any Send.
 * Events go in host order: one event, then a Repaint at the same point, with each delta taken from
 * the previous point.
 */
using System.IO;
using UnityEditor;
using UnityEditor.SceneManagement;
using UnityEngine;
using UnityEngine.SceneManagement;
using Ardunity;
using Xunit;

/// <summary>
/// One test a job of the wire editor, then the rules that the jobs rest on. Each drives the real ArdunityEditor
/// as the host does, on a scene that the constructor empties first.
/// </summary>
public class WireEditorTests
{
    private EditorWindow _window;
    private Vector2 _mouse = Vector2.zero;

    static WireEditorTests()
    {
        // Runs once for the class. Loading again would add the assembly to the menu search list a
        // second time.
        EditorApplication.Load(typeof(ArdunityEditor).Assembly);
    }

    public WireEditorTests()
    {
        // FindObjectsOfTypeAll returns an array copy, so removing objects from Object.all while
        // looping is fine.
        foreach (Object obj in Resources.FindObjectsOfTypeAll<Object>())
        {
            // This removes earlier windows too, so GetWindow in Open builds a new one. Any
            // reference kept from an earlier test now compares equal to null.
            Object.DestroyImmediate(obj);
        }
        Selection.activeObject = null;
        GUI.tooltip = "";
        // Clears the dirty mark, so isDirty asserts see only changes made in this test.
        EditorSceneManager.SaveScene(SceneManager.GetActiveScene());
    }

    private static T Add<T>(string name, float x, float y) where T : ArdunityObject
    {
        // Both the GameObject constructor and AddComponent fire hierarchyWindowChanged.
        T ao = (T)new GameObject(name).AddComponent(typeof(T));
        // Only the box's position is set. The sizes in the asserts come from the frames drawn.
        ao.windowRect = new Rect(x, y, 0.0f, 0.0f);
        return ao;
    }

    private string Open()
    {
        EditorApplication.ExecuteMenuItem("ARDUnity/Wire Editor");
        _window = EditorWindow.GetWindow(typeof(ArdunityEditor), false, "Ardunity");
        return Frame();
    }

    // Sends the event, then a Repaint, as the host does, and returns what they print.
    private string Send(EventType type, int button, float x, float y)
    {
        StringWriter output = new StringWriter();
        // A fresh writer for each call means the result holds only this call's output. That is the
        // Repaint's drawing plus any menu lines ShowAsContext prints during the first event.
        System.Console.SetOut(output);
        Vector2 at = new Vector2(x, y);
        // The delta is measured from the previous point, which DragWindow and the scroll asserts
        // rely on.
        _window.SendEvent(new Event { type = type, button = button, mousePosition = at, delta = at - _mouse });
        _window.SendEvent(new Event { type = EventType.Repaint, mousePosition = at });
        _mouse = at;
        return output.ToString();
    }

    private string Frame()
    {
        // Sends two Repaints at the last point and returns their drawing.
        return Send(EventType.Repaint, 0, _mouse.x, _mouse.y);
    }

    [Fact]
    public void OpenShowsABoxForEachSceneComponent()
    {
        Add<CommSocket>("Socket", 0.0f, 0.0f);
        Add<ArdunityApp>("App", 200.0f, 0.0f);
        GameObject prefab = new GameObject("Prefab");
        AssetDatabase.CreateAsset(prefab, "Prefab.prefab");
        // The asset is made persistent before the reactor is added, so the reactor counts as
        // persistent and must not appear in the frame.
        prefab.AddComponent(typeof(ArdunityReactor));

        string frame = Open();

        Assert.Contains("window 0 \"Socket\"", frame);
        Assert.Contains("box (0, 0, 94, 43) RGBA(0, 0.74, 1, 1)", frame);
        Assert.Contains("window 1 \"App\"", frame);
        Assert.Contains("label \"<ArdunityApp>\" (0, 0, 101, 20) Bold", frame);
        // App's command row is still unlinked here and is drawn in RGBA(0.8, 0, 0, 1). The later
        // tests show it in black once the field holds a target.
        Assert.Contains("label \"CommSocket\" (0, 38, 101, 18) Bold RGBA(0.8, 0, 0, 1)", frame);
        Assert.DoesNotContain("Prefab", frame);
    }

    [Fact]
    public void HierarchyChangesAndPlayModeRefreshTheBoxes()
    {
        Open();
        ArdunityApp app = Add<ArdunityApp>("App", 0.0f, 0.0f);
        CommSocket socket = Add<CommSocket>("Socket", 200.0f, 0.0f);
        // AddComponent fired hierarchyWindowChanged, and without reopening, the frame already
        // shows Socket as the second box, window 1.
        Assert.Contains("window 1 \"Socket\"", Frame());

        app.commSocket = socket;
        // The field is set directly, then playmodeStateChanged fires, and the next frame draws the
        // row as linked.
        EditorApplication.isPlaying = true;

        Assert.Contains("label \"CommSocket\" (0, 38, 101, 18) Bold RGBA(0, 0, 0, 1)", Frame());
    }

    [Fact]
    public void DraggingACommandOntoADataNodeLinksThem()
    {
        CommSocket socket = Add<CommSocket>("Socket", 0.0f, 0.0f);
        ArdunityApp app = Add<ArdunityApp>("App", 200.0f, 0.0f);
        Open();

        // The point (250, 47) is 50 into App's box and inside its command row, (0, 38, 101, 18)
        // relative to the box.
        Send(EventType.MouseDown, 0, 250.0f, 47.0f);
        string dragging = Send(EventType.MouseDrag, 0, 150.0f, 100.0f);
        // The point (50, 29) lies in Socket's data row, (0, 20, 94, 18).
        string linked = Send(EventType.MouseUp, 0, 50.0f, 29.0f);

        Assert.Contains("bezier (200, 47) to (155, 102.5) width 1.5", dragging);
        Assert.Contains("label \"CommSocket\" (0, 20, 94, 18) BoldAndItalic RGBA(1, 1, 1, 1)", dragging);
        Assert.Same(socket, app.commSocket);
        // The curve runs from App's left edge at its command row's middle (200, 38 + 9) to
        // Socket's right edge at its data row's middle (0 + 94, 20 + 9).
        Assert.Contains("bezier (200, 47) to (94, 29) width 1.5", linked);
        Assert.Contains("label \"CommSocket\" (0, 38, 101, 18) Bold RGBA(0, 0, 0, 1)", linked);
        Assert.True(SceneManager.GetActiveScene().isDirty);

        Send(EventType.MouseDown, 0, 250.0f, 47.0f);
        // Dropping on empty space leaves the field null, even though it was linked before.
        Send(EventType.MouseUp, 0, 400.0f, 300.0f);
        Assert.Null(app.commSocket);
    }

    [Fact]
    public void LeftClickOnABoxSelectsItsComponent()
    {
        CommSocket socket = Add<CommSocket>("Socket", 0.0f, 0.0f);
        Open();

        // The point (10, 5) lies inside Socket's box, which starts at (0, 0).
        Send(EventType.MouseDown, 0, 10.0f, 5.0f);

        Assert.Same(socket, Selection.activeObject);
    }

    [Fact]
    public void DraggingABoxMovesItButNotPastTheOrigin()
    {
        CommSocket socket = Add<CommSocket>("Socket", 100.0f, 100.0f);
        Open();

        Send(EventType.MouseDown, 0, 110.0f, 105.0f);
        // The press at (110, 105) fell inside the box (100, 100, 94, 43). DragWindow records the
        // delta (20, 10), and the box moves to (120, 110).
        Send(EventType.MouseDrag, 0, 130.0f, 115.0f);
        Assert.Contains("window 0 \"Socket\" (120, 110, 94, 43)", Frame());
        // The view reaches the moved box's far corner: 120 + 94 = 214 and 110 + 43 = 153.
        Assert.Contains("over (0, 0, 214, 153)", Frame());
        Assert.True(SceneManager.GetActiveScene().isDirty);

        // From (130, 115) the delta is (-150, -135), which would put the box at (-30, -25). The
        // asserts require both coordinates held at 0.
        Send(EventType.MouseDrag, 0, -20.0f, -20.0f);
        Frame();
        Assert.Equal(0.0f, socket.windowRect.x);
        Assert.Equal(0.0f, socket.windowRect.y);
    }

    [Fact]
    public void MiddleDragScrollsUnlessTheSampleJumps()
    {
        // A box this far out makes the view larger than the 640 by 480 window, so
        // BeginScrollView's clamp leaves room to scroll.
        Add<CommSocket>("Socket", 1000.0f, 1000.0f);
        Open();

        // The first sample jumps (300, 300) from the origin and is ignored. The second moves (-20,
        // -10) and scrolls by the opposite, (20, 10). The third jumps (100, 100) and is ignored.
        Assert.Contains("at (0, 0)", Send(EventType.MouseDrag, 2, 300.0f, 300.0f));
        Assert.Contains("at (20, 10)", Send(EventType.MouseDrag, 2, 280.0f, 290.0f));
        Assert.Contains("at (20, 10)", Send(EventType.MouseDrag, 2, 380.0f, 390.0f));
    }

    [Fact]
    public void RightClickOnEmptySpaceAddsAComponentAtTheMouse()
    {
        Open();
        Send(EventType.MouseDown, 1, 40.0f, 30.0f);
        // With nothing selected, choosing an item adds no component.
        GenericMenu.shown.Choose("CommSocket");
        Assert.Empty(Resources.FindObjectsOfTypeAll<CommSocket>());
        GameObject gameObject = new GameObject("Board");
        Selection.activeObject = gameObject;

        string menu = Send(EventType.MouseDown, 1, 40.0f, 30.0f);
        foreach (string kind in new string[] { "CommSocket", "ArdunityApp", "ArdunityController", "ArdunityBridge", "ArdunityReactor" })
        {
            Assert.Contains("menu item \"" + kind + "\"", menu);
        }
        GenericMenu.shown.Choose("ArdunityBridge");

        ArdunityBridge bridge = Assert.Single(Resources.FindObjectsOfTypeAll<ArdunityBridge>());
        Assert.Same(gameObject, bridge.gameObject);
        // The new box takes the GameObject's name and sits at the right-click point (40, 30).
        Assert.Contains("window 0 \"Board\" (40, 30,", Frame());
    }

    [Fact]
    public void RemoveDeletesTheComponentUnderTheMouseAndItsLinks()
    {
        CommSocket socket = Add<CommSocket>("Socket", 0.0f, 0.0f);
        ArdunityApp app = Add<ArdunityApp>("App", 200.0f, 0.0f);
        app.commSocket = socket;
        Assert.Contains("bezier", Open());

        // The point (10, 5) is over Socket's box, and the menu lines are printed during the
        // MouseDown itself.
        Assert.Contains("menu item \"Remove\"", Send(EventType.MouseDown, 1, 10.0f, 5.0f));
        GenericMenu.shown.Choose("Remove");
        string frame = Frame();

        // Assert.Null would test the reference itself. The overloaded == is what treats a
        // destroyed object as null.
        Assert.True(socket == null);
        // The component is destroyed but its GameObject stays and is selected.
        Assert.Same(socket.gameObject, Selection.activeObject);
        Assert.DoesNotContain("<CommSocket>", frame);
        Assert.DoesNotContain("bezier", frame);
    }

    [Fact]
    public void LosingFocusCancelsTheLinkUnderWay()
    {
        Add<CommSocket>("Socket", 0.0f, 0.0f);
        ArdunityApp app = Add<ArdunityApp>("App", 200.0f, 0.0f);
        Open();
        // Pressing on App's command row starts a link, and its curve is drawn on the Repaint that
        // follows.
        Assert.Contains("bezier", Send(EventType.MouseDown, 0, 250.0f, 47.0f));

        _window.LoseFocus();

        Assert.DoesNotContain("bezier", Frame());
        // This release lands on Socket's data row, which would link the two if the link had not
        // been cancelled.
        Send(EventType.MouseUp, 0, 50.0f, 29.0f);
        Assert.Null(app.commSocket);
    }

    [Fact]
    public void TheTooltipOfTheNodeUnderTheMouseIsDrawn()
    {
        Add<CommSocket>("Socket", 0.0f, 0.0f);
        Open();

        // The tooltip is drawn at the mouse with zero size. Its text is the one Node's constructor
        // gives a data row.
        Assert.Contains("label \"Drop a link to CommSocket here\" (50, 29, 0, 0)", Send(EventType.MouseUp, 0, 50.0f, 29.0f));
    }

    [Fact]
    public void ADropLinksOnlyOnAnotherBoxsDataNodeOfTheCommandsTypeOrABaseOfIt()
    {
        // As in the other tests, y 47 hits a box's command row and y 29 its data row. Other sits
        // 100 lower, so y 129 is its data row.
        Hub hub = Add<Hub>("Hub", 0.0f, 0.0f);
        Hub other = Add<Hub>("Other", 0.0f, 100.0f);
        Add<ArdunityApp>("App", 200.0f, 0.0f);
        Open();

        Send(EventType.MouseDown, 0, 50.0f, 47.0f);
        string frame = Send(EventType.MouseUp, 0, 50.0f, 129.0f);
        // Other's data row takes ArdunityObject, a base of Hub, so the link holds.
        Assert.Same(other, hub.nodes[1].objectTarget);
        Assert.Contains("bezier", frame);

        Send(EventType.MouseDown, 0, 50.0f, 47.0f);
        // A drop on the box's own data row clears the link.
        Send(EventType.MouseUp, 0, 50.0f, 29.0f);
        Assert.Null(hub.nodes[1].objectTarget);

        Send(EventType.MouseDown, 0, 50.0f, 47.0f);
        Send(EventType.MouseUp, 0, 50.0f, 129.0f);
        Send(EventType.MouseDown, 0, 50.0f, 47.0f);
        // App's data row takes ArdunityApp, which is neither Hub nor a base of it, so the earlier
        // link is cleared.
        Send(EventType.MouseUp, 0, 250.0f, 29.0f);
        Assert.Null(hub.nodes[1].objectTarget);
    }

    [Fact]
    public void NoRefreshWhileALinkIsUnderWay()
    {
        Add<ArdunityApp>("App", 200.0f, 0.0f);
        Open();

        Send(EventType.MouseDown, 0, 250.0f, 47.0f);
        // A box added while a link is being dragged does not show up in the frame.
        Add<CommSocket>("Socket", 0.0f, 0.0f);

        Assert.DoesNotContain("\"Socket\"", Frame());
    }
}
