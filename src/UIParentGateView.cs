/*
 * Runs a parent gate popup where the user must press and hold the named picture for two seconds.
 * LoadView picks a random picture type and writes its name into the message. It then shuffles the
 * sun, star and moon buttons across three holders and plays the opening animation. While the
 * matching picture is held, Update counts time; at two seconds it shows the settings canvas and
 * hides the gate. The back event and the close button share one delayed-close coroutine, which
 * LoadView creates. That coroutine animates closing, then shows the start menu, and RemoveView
 * stops it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIParentGateView : BaseView
{
    /// <summary>
    /// NONE is 0, which is the default of selectedPictureType before LoadView; LoadView only ever
    /// picks SUN, STAR or MOON.
    /// </summary>
    public enum PictureTypes
    {
        NONE,
        SUN,
        STAR,
        MOON,
    }
    public GameObject backgroundImage;
    public GameObject panel;
    public string textPart1;
    public string textPart2;
    public Text message;

    [Header("Buttons")]
    public Button closeButton;
    public Button sun;
    public Button star;
    public Button moon;

    [Header("Holders")]
    public Transform sunHolder;
    public Transform starHolder;
    public Transform moonHolder;

    /// <summary>
    /// Seconds the correct picture has been held. It is reset to 0 on release and after the gate
    /// opens.
    /// </summary>
    [SerializeField]
    private float timer = 0;

    [Header("Pressed icons preview")]
    public GameObject pressedStar;
    public GameObject pressedSun;
    public GameObject pressedMoon;

    public GameObject title;

    /// <summary>
    /// Picture the user has to hold, chosen once per LoadView.
    /// </summary>
    PictureTypes selectedPictureType;
    /// <summary>
    /// True only while the correct picture is held down; Update only counts time while it is set.
    /// </summary>
    bool IsPressed = false;

    [Inject]
    public IExecutor Executer { get; private set; }
    /// <summary>
    /// Single enumerator created in LoadView and handed to the executor at most once; _closing is
    /// the guard that stops a second hand-off.
    /// </summary>
    IEnumerator _closeDelayed;
    bool _closing;

    public void onAppBackButton()
    {
        OnBack();
    }

    public void AnimateClosing()
    {
        // Closing mirrors AnimateOpening, but title and panel move up over 0.6 s instead of down
        // over 0.3 s. Each element is animated by whoever handles the dispatched event, not by
        // this view.
        dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI, new AnimanionImageRectUIModel(title, AnimanionImageRectUIModel.AnimationType.UpToCenter, 0.6f, 0f, DG.Tweening.Ease.OutSine, AnimanionImageRectUIModel.ActionType.Hide, AnimanionImageRectUIModel.AnimatorState.None));
        dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI, new AnimanionImageRectUIModel(closeButton.gameObject, AnimanionImageRectUIModel.AnimationType.Scale, 0.5f, 0f, DG.Tweening.Ease.OutBounce, AnimanionImageRectUIModel.ActionType.Hide, AnimanionImageRectUIModel.AnimatorState.None));
        dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI, new AnimanionImageRectUIModel(backgroundImage, AnimanionImageRectUIModel.AnimationType.FadeToCurrent, 0.5f, 0f, DG.Tweening.Ease.OutSine, AnimanionImageRectUIModel.ActionType.Hide, AnimanionImageRectUIModel.AnimatorState.None));
        dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI, new AnimanionImageRectUIModel(panel, AnimanionImageRectUIModel.AnimationType.UpToCenter, 0.6f, 0f, DG.Tweening.Ease.OutSine, AnimanionImageRectUIModel.ActionType.Hide, AnimanionImageRectUIModel.AnimatorState.None));
    }

    public void AnimateOpening()
    {
        dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI, new AnimanionImageRectUIModel(title, AnimanionImageRectUIModel.AnimationType.DownToCenter, 0.3f, 0f, DG.Tweening.Ease.OutSine, AnimanionImageRectUIModel.ActionType.Show, AnimanionImageRectUIModel.AnimatorState.None));
        dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI, new AnimanionImageRectUIModel(closeButton.gameObject, AnimanionImageRectUIModel.AnimationType.Scale, 0.5f, 0f, DG.Tweening.Ease.OutBounce, AnimanionImageRectUIModel.ActionType.Show, AnimanionImageRectUIModel.AnimatorState.None));
        dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI, new AnimanionImageRectUIModel(backgroundImage, AnimanionImageRectUIModel.AnimationType.FadeToCurrent, 0.5f, 0f, DG.Tweening.Ease.OutSine, AnimanionImageRectUIModel.ActionType.Show, AnimanionImageRectUIModel.AnimatorState.None));
        dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI, new AnimanionImageRectUIModel(panel, AnimanionImageRectUIModel.AnimationType.DownToCenter, 0.3f, 0f, DG.Tweening.Ease.OutSine, AnimanionImageRectUIModel.ActionType.Show, AnimanionImageRectUIModel.AnimatorState.None));
    }

    public void LoadView()
    {
        // This listener is removed in RemoveView, inside its null check on _closeDelayed.
        dispatcher.AddListener(EventGlobal.E_AppBackButton, onAppBackButton);
        // Creating the enumerator runs nothing; AnimateClosing and the wait start only when OnBack
        // hands it to the executor.
        _closeDelayed = CloseDelayed(0.4f);
        // The integer overload of Random.Range excludes the upper bound, so this yields 1, 2 or 3,
        // which are SUN, STAR or MOON.
        selectedPictureType = (PictureTypes)Random.Range(1, 4);
        // The enum name is inserted as written, for example STAR, inside a rich-text size tag so
        // it stands out between the two text parts.
        message.text = string.Format("{0}<size=150> {1} </size>{2}", textPart1, selectedPictureType.ToString(), textPart2);        
        List<Transform> list = new List<Transform>();
        list.Add(sunHolder);
        list.Add(starHolder);
        list.Add(moonHolder);
        // Shuffling the holders rather than the buttons means each button lands in a random slot
        // every time the gate opens.
        Shuffle(list);
        sun.GetComponent<Transform>().SetParent( list[0] );
        star.GetComponent<Transform>().SetParent( list[1] );
        moon.GetComponent<Transform>().SetParent( list[2] );
        // SetParent keeps world position by default, so each button's local position is zeroed to
        // snap it onto its new holder.
        star.GetComponent<Transform>().localPosition = Vector3.zero;
        sun.GetComponent<Transform>().localPosition = Vector3.zero;
        moon.GetComponent<Transform>().localPosition = Vector3.zero;
        AddListenerToButton(closeButton, OnBack);
        AnimateOpening();
    }   


    /// <summary>
    /// Any picture shows its pressed preview and hides the title, but only the selected one arms
    /// the hold timer, so a wrong press looks the same as a right one.
    /// </summary>
    public void SunOnPointerDown()
    {
        if (selectedPictureType == PictureTypes.SUN)
        {
            IsPressed = true;
        }
        // Clearing first keeps at most one preview visible, which ResetPreviewIcons relies on.
        ResetPreviewIcons();
        title.gameObject.SetActive(false);
        pressedSun.gameObject.SetActive(true);
        dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI, new AnimanionImageRectUIModel(pressedSun, AnimanionImageRectUIModel.AnimationType.Scale, 0.1f, 0f, DG.Tweening.Ease.OutSine, AnimanionImageRectUIModel.ActionType.Show, AnimanionImageRectUIModel.AnimatorState.None));
    }

    public void StarOnPointerDown()
    {
        if (selectedPictureType == PictureTypes.STAR)
        {
            IsPressed = true;
        }
        ResetPreviewIcons();
        title.gameObject.SetActive(false);
        pressedStar.gameObject.SetActive(true);
        dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI, new AnimanionImageRectUIModel(pressedStar, AnimanionImageRectUIModel.AnimationType.Scale, 0.1f, 0f, DG.Tweening.Ease.OutSine, AnimanionImageRectUIModel.ActionType.Show, AnimanionImageRectUIModel.AnimatorState.None));
    }

    public void MoonOnPointerDown()
    {
        if (selectedPictureType == PictureTypes.MOON)
        {
            IsPressed = true;
        }
        ResetPreviewIcons();
        title.gameObject.SetActive(false);
        pressedMoon.gameObject.SetActive(true);
        dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI, new AnimanionImageRectUIModel(pressedMoon, AnimanionImageRectUIModel.AnimationType.Scale, 0.1f, 0f, DG.Tweening.Ease.OutSine, AnimanionImageRectUIModel.ActionType.Show, AnimanionImageRectUIModel.AnimatorState.None));
    }

    public void PictureOnPointerUp()
    {
        // Releasing before two seconds discards the progress; the next press starts again from 0.
        IsPressed = false;
        timer = 0;
        ResetPreviewIcons();       
        title.gameObject.SetActive(true);
        dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI, new AnimanionImageRectUIModel(title, AnimanionImageRectUIModel.AnimationType.Scale, 0.1f, 0f, DG.Tweening.Ease.OutSine, AnimanionImageRectUIModel.ActionType.Show, AnimanionImageRectUIModel.AnimatorState.None));
    }

    /// <summary>
    /// Turns off only the first active preview it finds, checking moon, then star, then sun. This
    /// is enough because the pointer-down handlers keep at most one active.
    /// </summary>
    public void ResetPreviewIcons()
    {
        if (pressedMoon.gameObject.activeInHierarchy)
        {
            pressedMoon.gameObject.SetActive(false);
        }
        else if (pressedStar.gameObject.activeInHierarchy)
        {
            pressedStar.gameObject.SetActive(false);
        }
        else if (pressedSun.gameObject.activeInHierarchy)
        {
            pressedSun.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (IsPressed)
        {
            // At 60 frames per second, about 120 frames of holding reach the two-second threshold.
            timer += Time.deltaTime;
            if (IsPressed&&timer >= 2)
            {
                // Disarming here makes the two dispatches fire once per hold.
                timer = 0;
                IsPressed = false;
                dispatcher.Dispatch(EventGlobal.E_UICanvasSettingsShow);
                dispatcher.Dispatch(EventGlobal.E_HideParentGateView);                
            }
        }
    }
    public void OnBack()
    {
        // The back event and the close button both come here; the guard means repeated calls start
        // the close only once.
        if (!_closing) Executer.Execute(_closeDelayed);
        _closing = true;
        Log.Write("Click to TestWarning ");
    }

    private IEnumerator CloseDelayed(float delay)
    {

        AnimateClosing();
        yield return new WaitForSeconds(delay);       
        // After the 0.4 s wait, control returns to the start menu; the successful-hold path in
        // Update goes to settings instead.
        dispatcher.Dispatch(EventGlobal.E_UICanvasStartMenuShow);
        dispatcher.Dispatch(EventGlobal.E_HideParentGateView);
    }

    /// <summary>
    /// Waits t seconds, then invokes action if it is not null.
    /// </summary>
    private IEnumerator DelayedAction(UnityEngine.Events.UnityAction action, float t)
    {
        yield return new WaitForSeconds(t);
        action?.Invoke();
    }

    public void RemoveView()
    {
        // The stop, the clearing and the listener removal all sit inside this check, so a second
        // call does nothing.
        if (_closeDelayed != null)
        {
            Executer.StopExecution(_closeDelayed);
            _closeDelayed = null;
            dispatcher.RemoveListener(EventGlobal.E_AppBackButton, onAppBackButton);
        }
    }

    /// <summary>
    /// Shuffles the list in place by walking n down from the end and swapping slot n with a random
    /// slot from 0 to n. For three holders: at n=2 it picks k in 0..2, at n=1 it picks k in 0..1,
    /// and then the loop stops, so each of the six orders is equally likely.
    /// </summary>
    public void Shuffle(List<Transform> list)
    {
        System.Random random = new System.Random();
        int n = list.Count;
        while (n > 1)
        {
            n--;
            int k = random.Next(n + 1);
            Transform value = list[k];
            list[k] = list[n];
            list[n] = value;
        }
    }
}
