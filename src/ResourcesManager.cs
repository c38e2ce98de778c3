using UnityEngine;

public static class ResourcesManager
{
	/// <summary>Whether the game uses its downloaded asset bundles (AssetManager); false by default.</summary>
	public static bool UseAssetBundle { get; set; }

	public static bool IsUseAssetBundle()
	{
		return UseAssetBundle;
	}

	/// <summary>
	/// Loads an asset of Resources, or null when there is none (logged unless ignoreError).
	/// isResources asks for Resources even when asset bundles are used; Resources is the only
	/// source here, as stored assets go through AssetManager.
	/// </summary>
	public static Object LoadObject(string path, bool isResources, bool ignoreError)
	{
		Object asset = Resources.Load(path);
		if (asset == null && !ignoreError)
		{
			Debug.LogError("Resource not found: " + path);
		}
		return asset;
	}
}
