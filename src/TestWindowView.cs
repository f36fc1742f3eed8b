/*
 * Draws one full-width button for each entry in ARContentTrackableNameBase. Pressing a button
 * loads the prefab named by that entry's value under a new ARContent root object, then dispatches
 * the event that hides this window.
 */
using UnityEngine;
using System.Collections.Generic;
using strange.extensions.dispatcher.api;
using Vuforia;


/// <summary>
/// TestWindowView.
/// </summary>
public class TestWindowView : BaseView
{
  public GUIStyle stile;

  public Dictionary<string, string> ARContentTrackableNameBase;

  public TestWindowView ()
  {
  }

  public void LoadView()
  {
    Zalvolio.FEngine.Log.Write ("Init TestWindowView");
  }

  public void RemoveView()
  {
    Zalvolio.FEngine.Log.Write ("Remove TestWindowView");
  }

  void OnGUI()
  {
    if (ARContentTrackableNameBase != null) {
      float y = 0f;
      foreach(var item in ARContentTrackableNameBase){

        // Rows step down by 1/Count while each button is 0.96/Count tall, so 4 entries give
        // buttons 0.24 tall at y 0, 0.25, 0.5 and 0.75, with gaps between them; underscores in the
        // label show as " - ".
        if(GUI.Button(DeviceTools.ScreenRect(0.05f, y, 0.9f, 0.96f/ARContentTrackableNameBase.Count), item.Value.Replace("_", " - "), stile)){

          // The path uses the entry's value, not its key.
          var contentPrefab = Resources.Load("Prefabs/ARContent/" + item.Value) as GameObject;
          GameObject ARContent = new GameObject();
          ARContent.name = "ARContent";
          ARContent.AddComponent<ARContentRoot> ();
          if(ARContent!= null)
          {

            Object.Instantiate(contentPrefab, Vector3.zero, new Quaternion(), ARContent.transform);
            dispatcher.Dispatch(EventGlobal.E_UITestWindowHide);
          }
        }

        y += 1f/ARContentTrackableNameBase.Count;
      }
    }
  }


  class testImageTargetBehaviour : ImageTargetBehaviour {
    public string TrackableName= string.Empty;
  }

}
