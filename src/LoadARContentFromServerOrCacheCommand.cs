/*
 * Loads the AR content bundle for a scanned vumark and passes its prefab to the instantiate event.
 * After a network check it makes sure the effect config is present, maps the vumark to an effect
 * id, then reads the bundle from the local cache or downloads and caches it.
 * vumarkModel.assetBundle holds the one loaded bundle, and vumarkModel.Show decides whether a
 * finished load is shown.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class LoadARContentFromServerOrCacheCommand : BaseCommand
{
	private int vumark;
	private bool appDataFailed;

	public LoadARContentFromServerOrCacheCommand(){ }

	[Inject]public AppDataModel appDataModel { get; private set; }
	[Inject] public VumarkModel vumarkModel{ get; set; }

	public override void Execute() 
	{ 		
		vumark=(int)eventData.data;
		vumarkModel.Show = true;
		Executer.Execute(WaitForAppData());
	}

	IEnumerator WaitForAppData()
	{
		WWW check = new WWW ("https://www.google.com/");
		yield return check;

		// When the check fails, the wait is skipped and the effects already in the model are used.
		if(check.error == null)
		{
			// With an empty effect list, the config load is requested and every frame waits for it
			// to fill, or to fail (the load then shows the connection-lost popup).
			if(appDataModel.effects.Count<1)
			{
				appDataFailed = false;
				dispatcher.AddListener(EventGlobal.E_UICanvasConnectionLostPopUpShow, OnAppDataFailed);
				dispatcher.Dispatch(EventGlobal.E_LoadAppData);
			}

			while(appDataModel.effects.Count<1 && !appDataFailed)
			{
				yield return null;
			}
			dispatcher.RemoveListener(EventGlobal.E_UICanvasConnectionLostPopUpShow, OnAppDataFailed);

		}
		DownloadBundle(appDataModel.GetEffectIdByVumark(vumark));
	}

	public void DownloadBundle(int assetID)
	{		
		// A negative id means the vumark has no effect, so the content is cleared and scanning is
		// enabled again.
		if(assetID < 0)
		{
			Debug.Log("There is no effect");
			dispatcher.Dispatch(EventGlobal.E_VFClearARContent);
			dispatcher.Dispatch(EventGlobal.E_VumarkEnable);
			return;
		}

		if(vumarkModel.assetBundle != null)
		{
			// Unload(false) frees the previous bundle but keeps objects already created from it.
			vumarkModel.assetBundle.Unload(false);
			vumarkModel.assetBundle=null;
			Resources.UnloadUnusedAssets();
		}
			
		dispatcher.Dispatch(EventGlobal.E_VumarkDissable);

		if(IsAssetDownloaded(assetID)) 
		{
			Executer.Execute( LoadAssetFromFile(assetID) );
		}
		else
		{
			Executer.Execute( LoadAssetFromWWW(assetID) );
		}
	}

	IEnumerator LoadAssetFromFile(int assetID)
	{
		AssetBundleCreateRequest bundleLoadRequest = AssetBundle.LoadFromFileAsync (GetAssetPath (assetID));
		dispatcher.Dispatch(EventGlobal.E_OnStartLoadEffect);

		while(!bundleLoadRequest.isDone)
		{			
			Debug.Log("bundleLoadRequest.progress = "+bundleLoadRequest.progress);
			dispatcher.Dispatch(EventGlobal.E_OnUpdateLoadFromCacheProgress,bundleLoadRequest.progress);
			yield return null;
		}

		yield return bundleLoadRequest;
		vumarkModel.assetBundle = bundleLoadRequest.assetBundle;

		bundleLoadRequest = null;

		// An unreadable cached file is deleted, then the bundle is downloaded again; the download
		// shows the content itself.
		if(vumarkModel.assetBundle == null) 
		{
			if(File.Exists(GetAssetPath(assetID)))
			{
				File.Delete(GetAssetPath(assetID));
			}
			Debug.Log("Failed to load AssetBundle from file");
			// Yielding the coroutine runs the download inside this one; yield break then skips the
			// completion event and instantiation below, which the download path does itself.
			yield return LoadAssetFromWWW(assetID);
			yield break;
		}
		dispatcher.Dispatch(EventGlobal.E_OnCompleteLoadEffect);
		Executer.Execute(InstantiateAsset(assetID));
	}

	/// <summary>
	/// Counts failed downloads; being static, it is shared by every instance of this command.
	/// </summary>
	static int errorLoadAssetFromWWW;

	IEnumerator LoadAssetFromWWW(int assetID)
	{
		WWW download = new WWW(GetAssetURL(assetID));
		dispatcher.Dispatch(EventGlobal.E_OnStartLoadEffect);
		while(!download.isDone) 
		{
			dispatcher.Dispatch(EventGlobal.E_OnUpdateLoadFromWWWProgress,download.progress);
			yield return null;
		}

		yield return download;
		vumarkModel.assetBundle = download.assetBundle;
		if(vumarkModel.assetBundle != null) 
		{			
			byte[] bytes=download.bytes;
			if (!Directory.Exists(GetAssetFolderPath(assetID)))
			{
				Directory.CreateDirectory(GetAssetFolderPath(assetID));
			}
			try 
			{
				File.WriteAllBytes(GetAssetPath(assetID),bytes);
			}
			catch (IOException) 
			{
				// A failed write removes any partial file so IsAssetDownloaded will not report it;
				// the in-memory bundle is still instantiated.
				if(File.Exists(GetAssetPath(assetID)))
				{
					File.Delete(GetAssetPath(assetID));
				}
				dispatcher.Dispatch(EventGlobal.E_ErrorInWritingAsset);
			}

			Debug.Log ("DownloadBundle Done!");
			Executer.Execute( InstantiateAsset(assetID) );
		} 
		else
		{
			// Trace: counts 0 to 3 each restart the download, so after the first failure four
			// retries run; the fifth failure resets the count to 0 and shows the connection-lost
			// popup.
			if (errorLoadAssetFromWWW < 4)
			{				
				Debug.Log ("DownloadBundle Error");
				dispatcher.Dispatch (EventGlobal.E_OnAbortLoadEffect);
				errorLoadAssetFromWWW++;
				Executer.Execute (LoadAssetFromWWW (assetID));
			} 
			else 
			{
				errorLoadAssetFromWWW = 0;
				Debug.Log ("DownloadBundle Error");
				dispatcher.Dispatch (EventGlobal.E_OnAbortLoadEffect);
				dispatcher.Dispatch (EventGlobal.E_UICanvasConnectionLostPopUpShow);
			}
		}
		// Sent on every path, including after a retry has been started.
		dispatcher.Dispatch(EventGlobal.E_OnCompleteLoadEffect);
	}

	IEnumerator InstantiateAsset(int assetID)
	{
		// A cleared Show flag, as set by DisableAnimation, cancels this one display and sets the
		// flag back to true.
		if(!vumarkModel.Show) 
		{
			vumarkModel.Show = true;
			yield break;
		}
		// Effect number 0 is logged as Cartoon_1.
		eventTracking.LogEvent("Cartoon_"+(appDataModel.GetEffectById(assetID).number+1));	

		AssetBundleRequest assetLoadRequest = vumarkModel.assetBundle.LoadAllAssetsAsync<GameObject>();

		yield return assetLoadRequest;

		// Only the prefab from the asset property is passed on.
		GameObject prefab = assetLoadRequest.asset as GameObject;
		dispatcher.Dispatch(EventGlobal.E_InstantiateARContentOnScene,prefab);

		assetLoadRequest = null;
		prefab=null;

		Resources.UnloadUnusedAssets();
	}

	bool IsAssetDownloaded(int assetID)
	{	
		return File.Exists(GetAssetPath(assetID));
	}
		
	/// <summary>
	/// The Windows editor, Android and any unlisted platform use android, iPhone uses ios and the
	/// macOS editor uses osx; for example, id 12 on iOS fills the template with 12 and ios.
	/// </summary>
	string GetAssetURL(int assetID)
	{
		string format="https://content.example:443/api/apps/10/resources/25/resource_records/{0}/bundle_{1}.json?api_token=YOUR_API_TOKEN";
		string platformName="android";
		if(Application.platform==RuntimePlatform.WindowsEditor)
		{
			platformName="android";
		}
		else if(Application.platform==RuntimePlatform.Android)
		{
			platformName="android";
		}
		else if(Application.platform==RuntimePlatform.IPhonePlayer)
		{
			platformName="ios";
		}
		else if(Application.platform==RuntimePlatform.OSXEditor)
		{
			platformName="osx";
		}
		return string.Format (format, assetID,platformName);
	}

	#region STATIC METODS
	static string assetFileName = "assets";
	/// <summary>
	/// Example: id 12 gives persistentDataPath/assetbundles/12/assets; the config loader checks
	/// this same path when versions change.
	/// </summary>
	public static string GetAssetPath(int assetID)
	{
		return GetAssetFolderPath(assetID)+assetFileName;
	}

	public static string GetAssetFolderPath(int assetID)
	{
		return Application.persistentDataPath +"/assetbundles/"+ assetID +"/";
	}
	#endregion

	/// <summary>
	/// Set by the connection-lost event so the wait loop in WaitForAppData stops.
	/// </summary>
	void OnAppDataFailed()
	{
		appDataFailed = true;
	}

	void DisableAnimation()
	{
		vumarkModel.Show = false;
	}
}
