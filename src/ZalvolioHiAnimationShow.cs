/*
 * Plays one of two animation prefabs, alternating between them on each call through a PlayerPrefs
 * flag. It first destroys any instance still held in the static field. It then renames the new
 * instance for the hide command and triggers its view's awake through the mediation binder.
 */
using UnityEngine;
using strange.extensions.mediation.api;

public class ZalvolioHiAnimationShow : BaseCommand
{
    public static bool doHide = false;
    private static GameObject go;
    public override void Execute()
    {
        getCamera();
        doHide = false;
        if (go != null){
			Object.Destroy(go);
			go = null;
            Resources.UnloadUnusedAssets();
		}
		// Example: a stored 0 loads ZalvolioHiAnimation and writes 1, so the next call loads
		// ZalvolioHiAnimation2 and writes 0 back.
		int index = PlayerPrefs.GetInt("ZalvolioHiAnimationSelect",0);
		string path=string.Empty;
		if(index==0)
		{
			path="Prefabs/Animation/ZalvolioHiAnimation";
			PlayerPrefs.SetInt("ZalvolioHiAnimationSelect",1);
		}
		else
		{
			path="Prefabs/Animation/ZalvolioHiAnimation2";
			PlayerPrefs.SetInt("ZalvolioHiAnimationSelect",0);
		}

        GameObject prefab = Resources.Load <GameObject>(path);
        if (prefab == null)
        {
            Log.Error("Resources load "+path+" == null");
			// On a missing prefab the command fails and returns, and the old instance is already
			// destroyed.
			Fail();
			return;
        }

		go = Object.Instantiate (prefab) ;
		// Renamed so ZalvolioHiAnimationHide can find it by name.
		go.name = ConstText.ZalvolioHiAnim.ZalvolioHiAnimation;
         

		ZalvolioHiAnimationView view = go.GetComponent<ZalvolioHiAnimationView> ();
		if (view != null && mediationBinder != null) {
			mediationBinder.Trigger(MediationEvent.AWAKE, view);
		}
    }
}
