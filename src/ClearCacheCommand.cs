/*
 * Deletes the cached AppData.json and, recursively, the assetbundles folder under
 * persistentDataPath, the same locations the config and bundle loaders write to; each is checked
 * first, so a missing one is skipped.
 */
using System.IO;
using UnityEngine;

public class ClearCacheCommand : BaseCommand
{
	public ClearCacheCommand(){}

	public override void Execute() 
	{
		ClearCache();
	}

	public void ClearCache()
	{
		if(File.Exists(GetAppDataPath()))
		{
			File.Delete(GetAppDataPath());
		}
		if(Directory.Exists(GetAssetBundlesPath()))
		{
			Directory.Delete(GetAssetBundlesPath(),true);
		}
	}

	string GetAppDataPath()
	{
		string path=Application.persistentDataPath + "/AppData.json";
		return path;
	}

	string GetAssetBundlesPath()
	{
		string path=Application.persistentDataPath + "/assetbundles/";
		return path;
	}
}
