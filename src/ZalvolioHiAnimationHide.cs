/*
 * Destroys the ZalvolioHiAnimation object found by name, if present, then always unloads
 * unreferenced assets.
 */
using UnityEngine;

public class ZalvolioHiAnimationHide : BaseCommand
{

	public override void Execute()
	{
        GameObject go = GameObject.Find(ConstText.ZalvolioHiAnim.ZalvolioHiAnimation);
		if(go != null){
			Object.Destroy(go);
			go = null;
		}
		Resources.UnloadUnusedAssets();
	}
}
