using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The game's downloaded assets as stored on this machine: the asset named N is the file N under
/// LocalFolder, e.g. "master_card.bytes" (a stored database), "master_card.bdb" (a legacy pack)
/// and "Master/card/card_master" (a CSV of that pack).
/// </summary>
public static class AssetManager
{
	/// <summary>The folder of the stored assets; by default "AssetBundles" beside the assembly.</summary>
	public static string LocalFolder { get; set; } = Path.Combine(AppContext.BaseDirectory, "AssetBundles");

	/// <summary>The handle of a stored asset, or null when it is not stored (logged unless ignoreError).</summary>
	public static AssetHandle GetAssetHandle(string assetName, bool ignoreError)
	{
		AssetHandle handle = new AssetHandle(assetName);
		if (File.Exists(handle.BuildLocalPath()))
		{
			return handle;
		}
		if (!ignoreError)
		{
			Debug.LogError("Asset not stored: " + assetName);
		}
		return null;
	}

	/// <summary>The bytes of a stored asset (the only type stored assets load as), or null when it is not stored.</summary>
	public static object LoadObjectByte(string assetName, Type type, bool ignoreError)
	{
		AssetHandle handle = GetAssetHandle(assetName, ignoreError);
		return handle == null ? null : File.ReadAllBytes(handle.BuildLocalPath());
	}
}
