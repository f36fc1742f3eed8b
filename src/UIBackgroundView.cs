/*
 * Provides the LoadView, RemoveView and back-button hooks that UIBackgroundMediator calls; every
 * method here, including Unity's per-frame Update, has an empty body.
 */
using Zalvolio;
using UnityEngine;
using strange.extensions.dispatcher.api;
using UnityEngine.SceneManagement;
using ZalvolioDataStep;

public class UIBackgroundView : BaseView
{
  public UIBackgroundView()
  {
  }


  /// <summary>
  /// 載入介面條件設定
  /// </summary>
  public void LoadView()
  {
  }


	private void Update()
	{
    
	}


  public void onAppBackButton()
  {
  }


  public void RemoveView()
  {
  }

}
