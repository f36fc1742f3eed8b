/*
 * Floating popup used for harvest counts and countdowns: ApplyData sets the label and an optional
 * icon, and Animate plays the popup once and then destroys it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class UIHarvestIngredientsView : BaseView
{
    [SerializeField] private CanvasGroup canvasGroup;
    [SerializeField] private Transform itemContainer;
    [SerializeField] private Text itemCountText;
    [SerializeField] private Vector2 moveVector = new Vector2(0, 250);
    [SerializeField] private float duration = 1;
    public float Duration => duration;

    public void ApplyData(GameObject go,string text)
    {
        itemCountText.text = text;
        if(go != null)
        {
            Instantiate(go, itemContainer);
        }
    }

    /// <summary>
    /// With duration 1: fade in over 0–0.2 s, fade out over 0.6–1 s and rise by moveVector over the
    /// whole second, then destroy itself and unload unused assets.
    /// </summary>
    public void Animate()
    {
        RectTransform rectTransform = GetComponent<RectTransform>();
        canvasGroup.alpha = 0;
        canvasGroup.DOFade(1f, 0.2f * duration);
        canvasGroup.DOFade(0f, 0.4f * duration).SetDelay(0.6f * duration);      
        rectTransform.DOAnchorPos(moveVector, 1f * duration).SetRelative(true).SetEase(Ease.OutSine)
        .OnComplete(()=> { 
            Destroy(gameObject);
            Resources.UnloadUnusedAssets();
        } );
    }

}
