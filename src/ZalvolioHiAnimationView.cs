/*
 * Fades an overlay image with DOTween. LoadView runs Show's fade-in; Hide kills any running tween,
 * fades to transparent over 0.5 seconds, then dispatches the hide event.
 */
using UnityEngine;
using Zalvolio;
using DG.Tweening;
using UnityEngine.UI;

public class ZalvolioHiAnimationView : BaseView {
  [SerializeField]
  private Image fader;
  [SerializeField]
  private Canvas faderCanvas;
  public void LoadView() {
    Show ();
  }

  public void Show() {
    // The image's current alpha is saved as the fade target before it is zeroed, so an alpha of
    // 0.8 fades from 0 back to 0.8.
    float c = fader.color.a;
    fader.color = new Color (fader.color.r, fader.color.g, fader.color.b, 0f);
    fader.DOFade (c, 0.5f);
  }

  public void Hide() {
    fader.DOKill ();
    fader.DOFade (0f, 0.5f).OnComplete(() => {
      dispatcher.Dispatch(EventGlobal.E_ZalvolioHiAnimationHide);
    });
  }

  public void RemoveView() {
  }

}
