/*
 * Places a loaded prefab under an ARContent root that is a child of ARCamera, creating that root
 * when missing, and records the instance in vumarkModel.prefabs, which Execute creates on first
 * use.
 */
using System.Collections.Generic;
using UnityEngine;

public class InstantiateARContentOnSceneCommand : BaseCommand 
{
	public InstantiateARContentOnSceneCommand(){}

	[Inject] public VumarkModel vumarkModel{ get; set;}

	public override void Execute() 
	{

		if(vumarkModel.prefabs ==  null)
		{
			vumarkModel.prefabs=new List<GameObject>();
		}

		// Event data must be the prefab GameObject.
		GameObject prefab = (GameObject)eventData.data;

		InstantiatePrefab(prefab);

	}
			
	void InstantiatePrefab(GameObject prefab)
	{
		ARContentRoot[] arContentRoots = Object.FindObjectsOfType<ARContentRoot>();

		//Clear old once
		if (arContentRoots.Length > 1) 
		{
			for (int i = 0; i < arContentRoots.Length; i++) 
			{
				Object.DestroyImmediate (arContentRoots [i].gameObject);
			}
		}

		GameObject arCamera = GameObject.Find("ARCamera");
		GameObject existingContent = null;
		// If several children are named ARContent, the last one wins; with no active ARCamera,
		// arCamera is null and this throws.
		foreach (Transform child in arCamera.transform)
		{
			if (child.gameObject.name == "ARContent")
			{
				existingContent = child.gameObject;
			}
		}

		GameObject contentRoot = null;
		if (existingContent == null)
		{
			contentRoot = new GameObject();
			contentRoot.name = "ARContent";
			contentRoot.AddComponent<ARContentRoot>();
			contentRoot.transform.parent = arCamera.transform;
		}
		else
		{
			contentRoot = existingContent;
		}

		if (contentRoot != null)
		{
			GameObject prefabInstant = Object.Instantiate<GameObject>(prefab, Vector3.zero, contentRoot.transform.rotation, contentRoot.transform);
			prefabInstant.transform.localScale = Vector3.one;
			// Resetting the name drops the "(Clone)" suffix; a local position of zero puts the
			// instance at the root's origin.
			prefabInstant.name=prefab.name;
			prefabInstant.transform.localPosition =Vector3.zero;
			Resources.UnloadUnusedAssets();
			dispatcher.Dispatch(EventGlobal.E_EndLoadARcontent);
			vumarkModel.prefabs.Add(prefabInstant);
			RateUsModel.animationLaunchWasSuccessful=true;
		}
	}
}
