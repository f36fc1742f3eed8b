/*
 * Fills appDataModel.effects from the cached AppData.json first, ignoring any parse error, then
 * downloads the config, parses it and overwrites the cache; a download error requests the
 * connection-lost popup.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadAppDataCommand : BaseCommand
{
	public LoadAppDataCommand(){}

	[Inject]public AppDataModel appDataModel { get; private set; }

	public override void Execute()  
	{ 
		CheckOldData();
		DownloadAppData();
	}

	public void CheckOldData()
	{
		if(!File.Exists(GetAppDataPath())) return;
		string json=string.Empty;
		json=File.ReadAllText(GetAppDataPath());
		try { ParseConfig(json); }
		catch (System.Exception) { }
	}

	public void DownloadAppData()
	{
		Executer.Execute(LoadAppDataFromWWW());
	}

	IEnumerator LoadAppDataFromWWW()
	{
		WWW download = new WWW(GetAppDataURL());    
		yield return download;

		if(string.IsNullOrEmpty(download.error)) 
		{
			string strDataField = download.text;
			// Parsing comes before the write, so text that throws while parsing is never stored in
			// the cache.
			ParseConfig(strDataField);	
			File.WriteAllText(GetAppDataPath(),strDataField);
			Debug.Log("Done LoadAppData");	
		}
		else
		{
			Debug.Log("Error LoadAppData = "+download.error);
			dispatcher.Dispatch(EventGlobal.E_UICanvasConnectionLostPopUpShow);
		}
	}

	string GetAppDataURL()
	{
		string url="https://content.example:443/api/apps/10.json?api_token=YOUR_API_TOKEN";
		return url;
	}

	string GetAppDataPath()
	{
		string path=Application.persistentDataPath + "/AppData.json";
		return path;
	}

	void ParseConfig(string json)
	{
		
		DataConfig dataConfig=JsonUtility.FromJson<DataConfig>(json);
		Dictionary<int,Effect> effect=new Dictionary<int, Effect>();

		if(dataConfig!=null)
		{
			// settings must hold at least one entry, or this indexing throws.
			if(dataConfig.settings[0].isunderconstruction)
			{
				dispatcher.Dispatch(EventGlobal.E_UICanvasAppIsUnderConstractionPopUpShow);
			}

			foreach (var el in dataConfig.effects) 
			{
				// A repeated effect id makes Add throw.
				effect.Add(el.id,el);
			}
		}

		if(appDataModel.effects != null && appDataModel.effects.Count>0)
		{
			foreach (var el in appDataModel.effects) 
			{
				if(effect.ContainsKey(el.Key))
				{
					int versionNew=effect[el.Key].version;
					int versionOld=el.Value.version;
					// Example: an effect 5 cached at version 2 and now listed at version 3 has its
					// bundle file deleted, so the next load downloads it again.
					if(versionNew>versionOld && File.Exists(LoadARContentFromServerOrCacheCommand.GetAssetPath(el.Key)))
					{
						File.Delete(LoadARContentFromServerOrCacheCommand.GetAssetPath(el.Key));
					}
				}
			}
		}

		// The effect map is replaced as a whole; a null config leaves it empty.
		appDataModel.effects=effect;
	}
}
