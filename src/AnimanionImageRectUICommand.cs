/*
 * Drives the entrance or exit tween of one UI element (a RectTransform, optionally an Image or
 * Text, and an Animator) described by the model carried in the command's event data. Execute
 * stores that model in a field, applies the Animator's pre-state, then routes through Show or Hide
 * to one tween method chosen by the animation type. Each tween method kills tweens already running
 * on its target, sets a starting value where it needs one, and starts a DOTween tween that uses
 * the model's duration, delay and ease. Tweens that register a completion callback call
 * PostProcessAnimator from it, which applies the Animator's end state.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AnimanionImageRectUICommand : BaseCommand
{
    /// <summary>
    /// Set once in Execute and read by every tween method and by the completion lambdas when they
    /// fire, so they see whatever this field holds at that moment.
    /// </summary>
    private AnimanionImageRectUIModel data;

    public AnimanionImageRectUICommand()
    {

    }

    public override void Execute()
    {
        Log.Write(ToString() + " Execute");

        // Sets Unity's global screen sleep timeout; this persists after the command finishes
        // because nothing here restores it.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // The "as" cast yields null both when no data was sent and when the data is another model
        // type, and both cases take the Fail path below.
        data = eventData.data as AnimanionImageRectUIModel;

        if (data == null)
        {
            Log.Error("AnimanionImageRectUIModel == NULL");

            Fail();
            return;
        }

        // Runs before any tween starts so the Animator is already in its pre-state; for example,
        // DisableAndReenableAfter turns it off here and PostProcessAnimator turns it back on when
        // the tween completes.
        PreProcessAnimator();

        // Any other action type leaves the Animator in its pre-state, with no tween and no
        // post-processing.
        switch (data.actionType)
        {
            case AnimanionImageRectUIModel.ActionType.Show:
                Show();
                break;
            case AnimanionImageRectUIModel.ActionType.Hide:
                Hide();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Maps each animation type to its entrance method; a type that is not listed here falls to
    /// default and does nothing.
    /// </summary>
    public void Show()
    {
        switch (data.animationType)
        {
            case AnimanionImageRectUIModel.AnimationType.Scale:
                ShowScale();
                break;
            case AnimanionImageRectUIModel.AnimationType.BottomToTop:
                ShowBottom();
                break;
            case AnimanionImageRectUIModel.AnimationType.TopToBottom:
                ShowTop();
                break;
            case AnimanionImageRectUIModel.AnimationType.Fade:
                ShowFade();
                break;
            case AnimanionImageRectUIModel.AnimationType.LeftToCenter:
                ShowLeftToCenter();
                break;
            case AnimanionImageRectUIModel.AnimationType.DownToCenter:
                ShowDownToCenter();
                break;
			case AnimanionImageRectUIModel.AnimationType.UpToCenter:
				ShowUpToCenter ();
				break;
            case AnimanionImageRectUIModel.AnimationType.Rolling:
                ShowRolling();
                break;
            case AnimanionImageRectUIModel.AnimationType.FadeScale:
                ShowFadeScaleIn();
                break;
            case AnimanionImageRectUIModel.AnimationType.RollingLeftToCenter:
                ShowRollingLeftToCenter();
                break;
            // Shake has no separate in and out form, so Show and Hide both route to the same
            // method.
            case AnimanionImageRectUIModel.AnimationType.Shake:
                Shake();
                break;
            case AnimanionImageRectUIModel.AnimationType.BottomToCenter:
                ShowBottomToCenter();
                break;
            case AnimanionImageRectUIModel.AnimationType.RightToCenter:
                ShowRightToCenter();
                break;
            case AnimanionImageRectUIModel.AnimationType.FadeToCurrent:
                ShowFadeToCurrent();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Mirrors Show for exit animations, one method per type, with Shake shared.
    /// </summary>
    public void Hide()
    {
        switch (data.animationType)
        {
            case AnimanionImageRectUIModel.AnimationType.Scale:
                HideScale();
                break;
            case AnimanionImageRectUIModel.AnimationType.BottomToTop:
                HideBottom();
                break;
            case AnimanionImageRectUIModel.AnimationType.TopToBottom:
                HideTop();
                break;
            case AnimanionImageRectUIModel.AnimationType.Fade:
                HideFade();
                break;
            case AnimanionImageRectUIModel.AnimationType.LeftToCenter:
                HideLeftToCenter();
                break;
            case AnimanionImageRectUIModel.AnimationType.DownToCenter:
                HideDownToCenter();
                break;
			case AnimanionImageRectUIModel.AnimationType.UpToCenter:
				HideUpToCenter ();
				break;
            case AnimanionImageRectUIModel.AnimationType.Rolling:
                HideRolling();
                break;
            case AnimanionImageRectUIModel.AnimationType.FadeScale:
                HideFadeScaleIn();
                break;
            case AnimanionImageRectUIModel.AnimationType.RollingLeftToCenter:
                HideRollingLeftToCenter();
                break;
            case AnimanionImageRectUIModel.AnimationType.Shake:
                Shake();
                break;
            case AnimanionImageRectUIModel.AnimationType.BottomToCenter:
                HideBottomToCenter();
                break;
            case AnimanionImageRectUIModel.AnimationType.RightToCenter:
                HideRightToCenter();
                break;
            case AnimanionImageRectUIModel.AnimationType.FadeToCurrent:
                HideFadeToCurrent();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Only one target is faded, and the Image takes precedence over the Text when both are set;
    /// with neither set no tween runs and PostProcessAnimator is never called.
    /// </summary>
    public void ShowFade()
    {
        if (data.image != null)
        {
            // Keeps the current RGB but zeroes alpha so the fade always starts fully transparent,
            // even if the element was already visible.
            data.image.color = new Color(data.image.color.r, data.image.color.g, data.image.color.b, 0);
            data.image.DOKill();
            // The end color is opaque white, so any tint set before the call is replaced by white
            // by the end of the fade.
            data.image.DOColor(new Color(1, 1, 1, 1), data.duration).SetDelay(data.delay).SetEase(data.ease).OnComplete(() =>
            {
                PostProcessAnimator();
            }).Play();
        }
        else if (data.text != null)
        {
            data.text.color = new Color(data.text.color.r, data.text.color.g, data.text.color.b, 0);
            data.text.DOKill();
            data.text.DOColor(new Color(1, 1, 1, 1), data.duration).SetDelay(data.delay).SetEase(data.ease).OnComplete(() =>
            {
                PostProcessAnimator();
            }).Play();
        }
    }

    public void HideFade()
    {
        if (data.image != null)
        {
            // Forces full opacity first so the fade-out covers the whole 1 to 0 range; DOFade
            // changes only alpha, so the RGB is kept.
            data.image.color = new Color(data.image.color.r, data.image.color.g, data.image.color.b, 1);
            data.image.DOKill();
            data.image.DOFade(0, data.duration).SetDelay(data.delay).SetEase(data.ease).OnComplete(() =>
            {
                PostProcessAnimator();
            }).Play();
        }
        else if (data.text != null)
        {
            data.text.color = new Color(data.text.color.r, data.text.color.g, data.text.color.b, 1);
            data.text.DOKill();
            data.text.DOFade(0, data.duration).SetDelay(data.delay).SetEase(data.ease).OnComplete(() =>
            {
                PostProcessAnimator();
            }).Play();
        }
    }

    /// <summary>
    /// Spins and slides in from the left together; both tweens share duration, delay and ease so
    /// they finish together, and only the rotation carries the completion callback.
    /// </summary>
    public void ShowRollingLeftToCenter()
    {
        data.rectTransform.DOKill();		
		// Rotate adds 1000 degrees about z to the current rotation; the transform stores this as a
		// quaternion, so it reads back as 280 degrees (1000 − 720).
		data.rectTransform.Rotate (0, 0, 1000);

        // Starts one screen width to the left of the anchor; for example, a 1080-pixel-wide screen
        // gives (-1080, 0). The pixel count is used directly as anchored units.
        data.rectTransform.anchoredPosition = Vector2.left * Screen.width;
        data.rectTransform.DOAnchorPos(Vector2.zero, data.duration).SetDelay(data.delay).SetEase(data.ease).Play();
        // FastBeyond360 lets the rotation tween go past a full turn instead of taking the shortest
        // way to zero.
        data.rectTransform.DORotate(new Vector3(0, 0, 0), data.duration,RotateMode.FastBeyond360).SetDelay(data.delay).SetEase(data.ease)
            .OnComplete(() =>
            {
                PostProcessAnimator();
            })
            .Play();
    }

    public void ShowRollingDownToCenter()
    {
        data.rectTransform.DOKill();
		data.rectTransform.Rotate (0, 0, 1000);

        // Starts one screen height below the anchor, so a 1920-pixel-high screen gives (0, -1920).
        data.rectTransform.anchoredPosition = Vector2.down * Screen.height;
        data.rectTransform.DOAnchorPos(Vector2.zero, data.duration).SetDelay(data.delay).SetEase(data.ease).Play();
        data.rectTransform.DORotate(new Vector3(0, 0, 0), data.duration,RotateMode.FastBeyond360).SetDelay(data.delay).SetEase(data.ease)
            .OnComplete(() =>
            {
                PostProcessAnimator();
            })
            .Play();
    }

	public void ShowRollingUpToCenter()
	{
		data.rectTransform.DOKill();
		data.rectTransform.Rotate (0, 0, 1000);

		// Starts above the anchor, the mirror of ShowRollingDownToCenter.
		data.rectTransform.anchoredPosition = Vector2.up * Screen.height;
		data.rectTransform.DOAnchorPos(Vector2.zero, data.duration).SetDelay(data.delay).SetEase(data.ease).Play();
		data.rectTransform.DORotate(new Vector3(0, 0, 0), data.duration,RotateMode.FastBeyond360).SetDelay(data.delay).SetEase(data.ease)
			.OnComplete(() =>
				{
					PostProcessAnimator();
				})
			.Play();
	}
	/// <summary>
	/// Builds the same slide and spin as ShowRollingLeftToCenter but plays both tweens backwards,
	/// from their end values toward their start values.
	/// </summary>
	public void HideRollingLeftToCenter()
    {
        data.rectTransform.DOKill();
        data.rectTransform.Rotate(0, 0, 1000);

        data.rectTransform.anchoredPosition = Vector2.left * Screen.width;
        data.rectTransform.DOAnchorPos(Vector2.zero, data.duration).SetDelay(data.delay).SetEase(data.ease).PlayBackwards();
        data.rectTransform.DORotate(new Vector3(0, 0, 0), data.duration, RotateMode.FastBeyond360).SetDelay(data.delay).SetEase(data.ease)
            .OnComplete(() =>
            {
                PostProcessAnimator();
            })
            .PlayBackwards();
    }

    /// <summary>
    /// Fades the Image in from transparent white, if there is one, while the transform spins back
    /// to zero; the fade has no callback, so post-processing depends on the rotation alone.
    /// </summary>
    public void ShowRolling()
    {
        if (data.image != null)
        {
            data.image.DOKill();
            data.image.color = new Color(1, 1, 1, 0);
            data.image.DOFade(1, data.duration).SetDelay(data.delay).SetEase(data.ease).Play();
        }

        data.rectTransform.DOKill();
        // Sets the absolute angle rather than adding to it, so the start does not depend on any
        // earlier rotation; 1000 degrees reads back as 280.
        data.rectTransform.eulerAngles = Vector3.forward * 1000;
        data.rectTransform.DORotate(new Vector3(0, 0, 0), data.duration, RotateMode.FastBeyond360).SetDelay(data.delay).SetEase(data.ease)
            .OnComplete(() =>
            {
                PostProcessAnimator();
            })
            .Play();
    }

    public void HideRolling()
    {
        if (data.image != null)
        {
            data.image.DOKill();
            data.image.color = new Color(1, 1, 1, 1);
            data.image.DOFade(0, data.duration).SetDelay(data.delay).SetEase(data.ease).Play();
        }

        data.rectTransform.DOKill();
        data.rectTransform.eulerAngles = Vector3.zero;
        // Going from 0 to 360 with FastBeyond360 makes exactly one full turn about z; without that
        // mode the start and end angles would match and the element would not move.
        data.rectTransform.DORotate(new Vector3(0, 0, 360), data.duration, RotateMode.FastBeyond360).SetDelay(data.delay).SetEase(data.ease)
            .OnComplete(() =>
            {
                PostProcessAnimator();
            })
            .Play();
    }

    /// <summary>
    /// Reads data.image with no null check, so this animation type needs an Image assigned.
    /// </summary>
    public void ShowFadeScaleIn()
    {
        data.rectTransform.DOKill();
        data.image.DOKill();
        data.image.color = new Color(1, 1, 1, 0);
        data.image.DOFade(1, data.duration).SetDelay(data.delay).SetEase(data.ease).Play();
        // Multiplies the current scale instead of setting it, so a scale of 1 starts at 5 and
        // shrinks to 1; a scale of 2 left from an earlier tween would start at 10.
        data.rectTransform.localScale = data.rectTransform.localScale * 5;
        data.rectTransform.DOScale(1, data.duration).SetDelay(data.delay).SetEase(data.ease).OnComplete(() =>
        {
            PostProcessAnimator();
        }).Play();
    }

    /// <summary>
    /// Sets up the same fade-in and 5x shrink as ShowFadeScaleIn, then plays both tweens backwards
    /// so they run toward their start values.
    /// </summary>
    public void HideFadeScaleIn()
    {
        data.rectTransform.DOKill();
        data.image.DOKill();
        data.image.color = new Color(1, 1, 1, 0);
        data.image.DOFade(1, data.duration).SetDelay(data.delay).SetEase(data.ease).PlayBackwards();
        data.rectTransform.localScale = data.rectTransform.localScale * 5;
        data.rectTransform.DOScale(1, data.duration).SetDelay(data.delay).SetEase(data.ease).OnComplete(() =>
        {
            PostProcessAnimator();
        }).PlayBackwards();
    }

    public void ShowScale()
    {
        data.rectTransform.DOKill();
        // Zero scale on every axis makes the element invisible at the start; it then grows
        // uniformly to scale 1.
        data.rectTransform.localScale = Vector2.zero;
        data.rectTransform.DOScale(1, data.duration).SetDelay(data.delay).SetEase(data.ease).OnComplete(() =>
        {
            PostProcessAnimator();
        }).Play();
    }

    private void HideScale()
    {
        data.rectTransform.DOKill();
        // Resets to full size first, so the shrink always starts at 1 whatever scale an
        // interrupted tween left behind.
        data.rectTransform.localScale = Vector2.one;
        data.rectTransform.DOScale(0, data.duration).SetDelay(data.delay).SetEase(data.ease).OnComplete(() =>
        {
            PostProcessAnimator();
        }).Play();
    }

    public void ShowRightToCenter()
    {
        data.rectTransform.DOKill();
        // Starts one width to the right; for example, sizeDelta.x of 400 gives (400, 0). sizeDelta
        // matches the width only when the anchors do not stretch horizontally.
        data.rectTransform.anchoredPosition = Vector2.right * data.rectTransform.sizeDelta.x;
        // This SetEase overload also passes 1 as overshoot or amplitude and 0 as period; these
        // apply only to eases such as Back or Elastic.
        data.rectTransform.DOAnchorPos(Vector2.zero, data.duration).SetDelay(data.delay).SetEase(data.ease, 1, 0).OnComplete(() =>
        {
            PostProcessAnimator();
        }).Play();
    }

    /// <summary>
    /// Slides from the current position out to one width right of the anchor, the start point
    /// ShowRightToCenter uses.
    /// </summary>
    public void HideRightToCenter()
    {
        data.rectTransform.DOKill();
        data.rectTransform.DOAnchorPos(Vector2.right * data.rectTransform.sizeDelta.x, data.duration).SetDelay(data.delay).SetEase(data.ease, 1, 0).OnComplete(() =>
        {
            PostProcessAnimator();
        }).Play();
    }

    public void ShowBottomToCenter()
    {
        data.rectTransform.DOKill();
        // A fixed offset of 2000 anchored units below the anchor, independent of screen or element
        // size.
        data.rectTransform.anchoredPosition = Vector2.down * 2000;
        data.rectTransform.DOAnchorPos(Vector2.zero, data.duration).SetDelay(data.delay).SetEase(data.ease, 1, 0).OnComplete(() =>
        {
            PostProcessAnimator();
        }).Play();
    }

    public void HideBottomToCenter()
    {
        data.rectTransform.DOKill();
        data.rectTransform.DOAnchorPos(Vector2.down * 2000, data.duration).SetDelay(data.delay).SetEase(data.ease, 1, 0).OnComplete(() =>
        {
            PostProcessAnimator();
        }).Play();
    }

    /// <summary>
    /// Starts a fixed 2000 units to the left; HideLeftToCenter slides back to that same point.
    /// </summary>
    public void ShowLeftToCenter()
    {
        data.rectTransform.DOKill();
        data.rectTransform.anchoredPosition = Vector2.left * 2000;
        data.rectTransform.DOAnchorPos(Vector2.zero, data.duration).SetDelay(data.delay).SetEase(data.ease).OnComplete(() =>
        {
            PostProcessAnimator();
        }).Play();
    }

    public void ShowDownToCenter()
    {
        data.rectTransform.DOKill();
        // Starts three screen heights below the anchor; for example, a height of 1920 gives (0,
        // -5760).
        data.rectTransform.anchoredPosition = Vector2.down * Screen.height * 3 ;
        data.rectTransform.DOAnchorPos(Vector2.zero, data.duration).OnComplete(() =>
        {
            PostProcessAnimator();
        }).SetEase(data.ease).SetDelay(data.delay).Play();
    }
    public void ShowUpToCenter()
    {
        data.rectTransform.DOKill();
        // Starts one screen height above the anchor, while HideUpToCenter exits to three screen
        // heights above.
        data.rectTransform.anchoredPosition = Vector2.up * Screen.height * 1 ;
        data.rectTransform.DOAnchorPos(Vector2.zero, data.duration).OnComplete(() =>
            {
                PostProcessAnimator();
            }).SetEase(data.ease).SetDelay(data.delay).Play();
    }

    public void HideLeftToCenter()
    {
        data.rectTransform.DOKill();
        data.rectTransform.DOAnchorPos(Vector2.left * 2000, data.duration).SetDelay(data.delay).SetEase(data.ease).OnComplete(() =>
        {
            PostProcessAnimator();
        }).Play();
    }

    public void HideUpToCenter()
    {
        data.rectTransform.DOKill();
        data.rectTransform.DOAnchorPos(Vector2.up * Screen.height * 3 , data.duration).SetDelay(data.delay).SetEase(data.ease).OnComplete(() =>
            {
                PostProcessAnimator();
            }).Play();
    }

    public void HideDownToCenter()
    {
        data.rectTransform.DOKill();
        data.rectTransform.DOAnchorPos(Vector2.down * Screen.height * 3, data.duration).SetDelay(data.delay).SetEase(data.ease).OnComplete(() =>
        {
            PostProcessAnimator();
        }).Play();
    }

    /// <summary>
    /// Sets no start position, so the slide begins wherever the element already is, for example
    /// where HideBottom left it.
    /// </summary>
    public void ShowBottom()
    {
        data.rectTransform.DOKill();
        data.rectTransform.DOAnchorPos(Vector2.zero, data.duration).OnComplete(() =>
        {
            PostProcessAnimator();
        }).SetEase(data.ease).SetDelay(data.delay).Play();
    }

    public void HideBottom()
    {
        data.rectTransform.DOKill();
        // Moves down by the element's own height; for example, a 300-unit-tall rect ends at (0,
        // -300). This tween sets no delay.
        data.rectTransform.DOAnchorPos(Vector2.down * data.rectTransform.rect.height, data.duration).SetEase(data.ease).OnComplete(() =>
        {
            PostProcessAnimator();
        }).Play();
    }

    /// <summary>
    /// Like ShowBottom, it animates from the current position to the anchor, so it relies on an
    /// earlier move such as HideTop.
    /// </summary>
    public void ShowTop()
    {
        data.rectTransform.DOKill();
        data.rectTransform.DOAnchorPos(Vector2.zero, data.duration).SetDelay(data.delay).SetEase(data.ease).OnComplete(() =>
        {
            PostProcessAnimator();
        }).Play();
    }

    public void HideTop()
    {
        data.rectTransform.DOKill();
        // Moves up by the element's own rect height, and like HideBottom it sets no delay.
        data.rectTransform.DOAnchorPos(Vector2.up * data.rectTransform.rect.height, data.duration).SetEase(data.ease).OnComplete(() =>
        {
            PostProcessAnimator();
        }).Play();
    }
    /// <summary>
    /// Keeps RGB and fades from the current alpha rather than first forcing it to 1, so a
    /// half-transparent image fades from 0.5 to 0.
    /// </summary>
    public void HideFadeToCurrent()
    {
        Color c = new Color(data.image.color.r, data.image.color.g, data.image.color.b, 0);
        data.image.DOKill();
        data.image.DOColor(c, data.duration).SetDelay(data.delay).SetEase(data.ease).OnComplete(() =>
        {
            PostProcessAnimator();
        }).Play();
        
    }
    public void ShowFadeToCurrent()
    {
        // Captures the color before zeroing alpha so the fade returns to the original tint and
        // alpha; for example, alpha 0.6 goes to 0 and back to 0.6. If alpha is already 0, the
        // target is also 0 and nothing visibly changes.
        Color targetColor = data.image.color;
        data.image.color = new Color(data.image.color.r, data.image.color.g, data.image.color.b, 0);
        data.image.DOKill();
        data.image.DOColor(targetColor, data.duration).SetDelay(data.delay).SetEase(data.ease).OnComplete(() =>
        {
            PostProcessAnimator();
        }).Play();
        
    }
    public void Shake()
    {
        data.rectTransform.DOKill();
        // The shake strength acts only on z, up to 180 degrees, with a vibrato of 3; it has no
        // delay and shakes around the current rotation.
        data.rectTransform.DOShakeRotation(data.duration, Vector3.forward * 180, 3, -180).SetEase(data.ease).OnComplete(() =>
        {
            PostProcessAnimator();
        }).Play();
    }

    /// <summary>
    /// Called only from tween completion callbacks; a tween stopped by DOKill before it ends does
    /// not complete by default, so its end state is not applied.
    /// </summary>
    public void PostProcessAnimator()
    {
        if (data.animator != null)
        {
            // PostDisable and EnableAndRedisableAfter end disabled, PostEnable and
            // DisableAndReenableAfter end enabled.
            if (data.animState == AnimanionImageRectUIModel.AnimatorState.PostDisable || data.animState == AnimanionImageRectUIModel.AnimatorState.EnableAndRedisableAfter)
            {
                data.animator.enabled = false;
            }
            if (data.animState == AnimanionImageRectUIModel.AnimatorState.PostEnable || data.animState == AnimanionImageRectUIModel.AnimatorState.DisableAndReenableAfter)
            {
                data.animator.enabled = true;
            }
        }
    }

    /// <summary>
    /// Applies the Animator's state before the tween; PreEnable and EnableAndRedisableAfter switch
    /// it on, while PreDisable and DisableAndReenableAfter switch it off. Other states leave it
    /// unchanged here.
    /// </summary>
    public void PreProcessAnimator()
    {
        if (data.animator != null)
        {
            if (data.animState == AnimanionImageRectUIModel.AnimatorState.PreEnable || data.animState == AnimanionImageRectUIModel.AnimatorState.EnableAndRedisableAfter)
            {
                data.animator.enabled = true;
            }
            if (data.animState == AnimanionImageRectUIModel.AnimatorState.PreDisable || data.animState == AnimanionImageRectUIModel.AnimatorState.DisableAndReenableAfter)
            {
                data.animator.enabled = false;
            }
        }
    }
}
