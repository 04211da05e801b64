// Stand-in for the Unity engine's Scene: the one open scene and its dirty mark.
namespace UnityEngine.SceneManagement;

public struct Scene
{
    internal static bool dirty;

    public bool isDirty => dirty;
}
