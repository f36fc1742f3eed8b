/*
 * Ties an interactive hint canvas to an animator state. Entering the state creates one instance
 * from a Resources prefab, unless an object with that name already exists. Leaving the state
 * destroys that object if it is present.
 */
using UnityEngine;

public class IneractiveHintActivator : StateMachineBehaviour
{

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        var gameObject = GameObject.Find("UICanvasInteractiveHint");
        if (!gameObject)
        {
            var prefab = Resources.Load("Prefabs/UI/UICanvasInteractiveHint", typeof(GameObject));
            if (!prefab)
            {
                Log.Error("Resources.Load  prefab == NULL");
            }
            else
            {
                var newPrefab = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                if (newPrefab != null)
                {
                    newPrefab.transform.position = Vector3.one;
                    // Renaming drops the (Clone) suffix, so the Find calls on enter and exit match
                    // this instance.
                    newPrefab.name = "UICanvasInteractiveHint";
                }
            }
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        var gameObject = GameObject.Find("UICanvasInteractiveHint");
        if (!gameObject)
        {
            return;
        }

        Destroy(gameObject);
        gameObject = null;
    }
}
