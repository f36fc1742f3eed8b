using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Map of the cartoons: a tile per animation, made from the inactive template and locked until
/// its VuMark has been opened.
/// </summary>
public class UIMapView : BaseView
{
	[Inject]
	public AppDataModel appDataModel { get; set; }
	public Button backButton;
	public Transform tiles;
	public UIARContent tileTemplate;

	public void LoadView()
	{
		AddListenerToButton(backButton, OnBack);
		for (int i = 0; i < AppDataModel.ANIMATIONS_COUNT; i++)
		{
			UIARContent tile = Instantiate(tileTemplate, tiles);
			tile.gameObject.name = "tile" + i;
			tile.gameObject.SetActive(true);
			int vumark = appDataModel.GetVumarkByNumber(i);
			Effect effect = appDataModel.GetEffectByNumber(i);
			tile.SetUp(effect != null ? effect.name : string.Empty, i, vumark, appDataModel.TimeToOpenNextAnimation);
			tile.SetLock(!appDataModel.IsVumarkOpen(vumark));
			if (i == appDataModel.GetLastOpenAnimationIndex() + 1 && !appDataModel.CanOpenNextAnimation)
			{
				tile.StartCoroutine(tile.Timer());
			}
		}
	}

	public void OnBack()
	{
		dispatcher.Dispatch(EventGlobal.E_UICanvasMapHideAndStartMenuShow);
	}

	public void RemoveView()
	{
	}
}
