// Stand-in for the Unity engine's SceneManager.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static Scene GetActiveScene()
    {
        return new Scene();
    }
}
