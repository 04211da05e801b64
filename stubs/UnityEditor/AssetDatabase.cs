// Stand-in for the Unity editor's AssetDatabase: an object given to CreateAsset is stored as an asset.
using UnityEngine;

namespace UnityEditor;

public static class AssetDatabase
{
    public static void CreateAsset(Object asset, string path)
    {
        asset.persistent = true;
    }
}
