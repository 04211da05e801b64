// Stand-in for the Unity engine's MonoBehaviour.
namespace UnityEngine;

public class MonoBehaviour : Component
{
}
