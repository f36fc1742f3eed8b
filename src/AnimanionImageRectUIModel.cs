/*
 * Holds the settings for one tweened UI animation. These are the target object's RectTransform,
 * Image, Text and Animator, plus the animation kind, the show or hide action, the duration, the
 * delay, the DOTween ease and the animator state. The constructor reads the components from a
 * GameObject. Given a null object, it only logs an error, so the fields keep their defaults:
 * duration 0.25, Ease.Linear and the first value of each enum.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class AnimanionImageRectUIModel
{
    public enum AnimationType
    {
        Scale, BottomToTop, TopToBottom, Fade, LeftToCenter, DownToCenter, UpToCenter, Rolling, FadeScale, RollingLeftToCenter, Shake, BottomToCenter, RightToCenter, FadeToCurrent
    };

    public enum ActionType
    {
        Show, Hide
    };

    public enum AnimatorState
    {
        None, PreDisable, PreEnable, PostEnable, PostDisable, DisableAndReenableAfter, EnableAndRedisableAfter
    }

    public RectTransform rectTransform;
    public Image image;
    public Text text;

    public float delay;
    public float duration = 0.25f;
    public Ease ease = Ease.Linear;
    public AnimationType animationType;
    public ActionType actionType;
    public AnimatorState animState;

    public Animator animator;

    /// <summary>
    /// Each GetComponent call returns null when that component is absent. A plain RectTransform
    /// with no Image, Text or Animator therefore leaves those three fields null, and users must
    /// check before tweening them.
    /// </summary>
    public AnimanionImageRectUIModel(GameObject uiObject, AnimationType animationType = AnimationType.Scale, float duration = 0.25f, float delay = 0f, Ease ease = Ease.Linear, ActionType actionType = ActionType.Show, AnimatorState animState = AnimatorState.None)
    {
        if (uiObject != null)
        {
            rectTransform = uiObject.GetComponent<RectTransform>();
            image = uiObject.GetComponent<Image>();
            text = uiObject.GetComponent<Text>();

            this.animationType = animationType;
            this.duration = duration;
            this.delay = delay;
            this.ease = ease;
            this.actionType = actionType;

            animator = uiObject.GetComponent<Animator>();
            this.animState = animState;
        }
        else
        {
            Log.Error("AnimanionImageRectUIModel uiObject == NULL");
        }
    }
}
