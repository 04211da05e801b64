// Stand-in for the Unity editor's EditorSceneManager: marks the open scene dirty, and saving clears the mark.
using UnityEngine.SceneManagement;

namespace UnityEditor.SceneManagement;

public static class EditorSceneManager
{
    public static bool MarkSceneDirty(Scene scene)
    {
        Scene.dirty = true;
        return true;
    }

    public static bool SaveScene(Scene scene)
    {
        Scene.dirty = false;
        return true;
    }
}
