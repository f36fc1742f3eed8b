/*
 * Drives one AR content button. SetUp stores its name, shown number, vumark id and countdown.
 * SetLock swaps the lock overlay for the frame and name holder. Clicks dispatch either a
 * find-vumark popup or a one-time load of that vumark's content.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.command.impl;
using strange.extensions.context.api;

public class UIARContent : MonoBehaviour
{
	public GameObject lockObject;
	public GameObject frameObject;
	public GameObject nameHolderObject;
	public Text nameText;
	public Text numberText;
	Text timer;
	TimeSpan timerTime;

	[Inject]
	public AppDataModel appDataModel { get; private set; }

	[HideInInspector]
	public int number = -1;
	[HideInInspector]
	public int vumark = -1;
	bool _isClicked = false;
	bool _isLocked = false;

	void Start()
	{
		// Listeners added from script are cleared first, so OnClick is registered only once.
		GetComponent<Button>().onClick.RemoveAllListeners();
		GetComponent<Button>().onClick.AddListener(OnClick);

		//Таймер
		timer = lockObject.GetComponentInChildren<Text>();
		if(timer != null)
        {
			timer.text = "ЗАКРЫТО";
			timer.fontSize = 70;
        }

	}

	public void SetLock(bool isLocked)
	{
		_isLocked = isLocked;

		if (timer != null)
		{
			timer.text = "ЗАКРЫТО";
			timer.fontSize = 70;
		}

		lockObject.SetActive(isLocked);
		frameObject.SetActive(!isLocked);
		nameHolderObject.SetActive(!isLocked);
	}

	public void SetUp(string newName, int newNumber, int newVumark, TimeSpan timeToNextAnimation)
	{
		vumark = newVumark;
		number = newNumber;
		nameText.text = newName;
		// number is shown one-based: 0 displays as 1.
		numberText.text = (number + 1).ToString();
		timerTime = timeToNextAnimation;
	}

	public void OnClick()
	{
		if (_isLocked)
		{
			MainContextView.DispatchStrangeEvent(EventGlobal.E_UICanvasFindVumarkPopUpShow);
		}
		else if (!_isClicked)
		{
			MainContextView.DispatchStrangeEvent(EventGlobal.E_UICanvasMapHideAndShowHUDAndLoadARContent, vumark);
			// Later clicks on this instance do nothing, since no shown code resets _isClicked.
			_isClicked = true;
		}
	}

	public IEnumerator Timer()
    {
		// The one-frame wait gives Start time to assign timer when the coroutine begins on a fresh
		// instance.
		yield return null;
		timer.fontSize = 50;
        while (true)
        {
			yield return new WaitForSeconds(1f);
			timerTime -= TimeSpan.FromSeconds(1F);
			// Each tick subtracts one second. The two formats alternate every second, switching
			// the separator between a colon and two hair spaces so that it blinks. Example: 1 day
			// 2 h 3 min 30 s shows days 01, hours 02, minutes 03.
			timer.text = string.Format("{0:D2} дн.  {1:D2}:{2:D2}", timerTime.Days, timerTime.Hours, timerTime.Minutes);
			yield return new WaitForSeconds(1f);
			timerTime -= TimeSpan.FromSeconds(1F);
			timer.text = string.Format("{0:D2} дн.  {1:D2}\u200A\u200A{2:D2}", timerTime.Days, timerTime.Hours, timerTime.Minutes);
        }
    }
}
