/*
 * Creates the UIZalvolioAdvice prefab under that name, triggers mediation for its
 * UIZalvolioAdviceView and hands it the ZalvolioAdviceModel from eventData.data. No camera or
 * render mode is set, and nothing is logged on success.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UIZalvolioAdviceShowCommand : BaseCommand
{
    public override void Execute()
    {
        // The data is read with an as-cast before the prefab loads, so LoadData receives null when
        // the event carries no data or data of another type.
        ZalvolioAdviceModel data = eventData.data as ZalvolioAdviceModel;

        Object UIZalvolioAdvicePrefab = Resources.Load("Prefabs/UI/UIZalvolioAdvice", typeof(GameObject));

        if (!UIZalvolioAdvicePrefab)
        {
            Log.Error("Resources.Load  prefab == NULL");
        }
        else
        {

            GameObject goCreatedUIZalvolioAdvice = Object.Instantiate(UIZalvolioAdvicePrefab, Vector3.zero, Quaternion.identity) as GameObject;
            goCreatedUIZalvolioAdvice.transform.position = Vector3.one;
            // The exact name lets UIZalvolioAdviceHideCommand find this object with
            // GameObject.Find.
            goCreatedUIZalvolioAdvice.name = "UIZalvolioAdvice";

            if (mediationBinder != null)
            {
                UIZalvolioAdviceView view = goCreatedUIZalvolioAdvice.GetComponent<UIZalvolioAdviceView>();
                if (view)
                {
                    mediationBinder.Trigger(strange.extensions.mediation.api.MediationEvent.AWAKE, view);
                    // Data is loaded after AWAKE, so mediation has run before the view gets its
                    // content.
                    view.LoadData(data);
                }
                else
                {
                    Log.Error("UIZalvolioAdvice == NULL");
                }
            }
        }
    }

   
}
