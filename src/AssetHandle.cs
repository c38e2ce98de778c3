/*
 * Keeps one asset's name and joins it onto AssetManager.LocalFolder to give that asset's local
 * file path.
 */
using System.IO;

/// <summary>A stored asset of AssetManager.</summary>
public class AssetHandle
{
	private string m_AssetName;

	public AssetHandle(string assetName)
	{
		m_AssetName = assetName;
	}

	public string BuildLocalPath()
	{
		return Path.Combine(AssetManager.LocalFolder, m_AssetName);
	}
}
