using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One view for the seven tutorial canvases. The object's name, which is also the tutorial's
/// PlayerPrefs key, picks its hide event and the screen parts it lifts above its overlay, one
/// part per press of next; the press after the last part closes the tutorial.
/// </summary>
public class UITutorialView : BaseView
{
	public Button nextButton;

	static readonly Dictionary<string, EventGlobal> hideEvents = new Dictionary<string, EventGlobal>
	{
		{ DeleteTutorialsKeysCommand.START_SCREEN_KEY, EventGlobal.E_StartMenuTutorialHide },
		{ DeleteTutorialsKeysCommand.HUD_KEY, EventGlobal.E_HUDTutorialHide },
		{ DeleteTutorialsKeysCommand.TREES_KEY, EventGlobal.E_TreesTutorialHide },
		{ DeleteTutorialsKeysCommand.COOKING_START_KEY, EventGlobal.E_CookingStartTutorialHide },
		{ DeleteTutorialsKeysCommand.COOKING_FEED_KEY, EventGlobal.E_CookingFeedTutorialHide },
		{ DeleteTutorialsKeysCommand.STORIES_KEY, EventGlobal.E_StoriesTutorialHide },
		{ DeleteTutorialsKeysCommand.STORY_KEY, EventGlobal.E_StoryTutorialHide },
	};

	static readonly Dictionary<string, TutorialScreen[]> screens = new Dictionary<string, TutorialScreen[]>
	{
		{ DeleteTutorialsKeysCommand.TREES_KEY, new[] { TutorialScreen.TreesInventory, TutorialScreen.MiniGamesMenuCooking } },
		{ DeleteTutorialsKeysCommand.COOKING_START_KEY, new[] { TutorialScreen.CookingInventory, TutorialScreen.CookingTypes } },
		{ DeleteTutorialsKeysCommand.COOKING_FEED_KEY, new[] { TutorialScreen.CookingFeed } },
		{ DeleteTutorialsKeysCommand.STORIES_KEY, new[] { TutorialScreen.StoriesTypes } },
		{ DeleteTutorialsKeysCommand.STORY_KEY, new[] { TutorialScreen.StoriesStory, TutorialScreen.StoriesOptions } },
	};

	TutorialScreen[] _screens;
	int _step;

	public void LoadView()
	{
		if (!screens.TryGetValue(gameObject.name, out _screens))
		{
			_screens = new TutorialScreen[0];
		}
		AddListenerToButton(nextButton, OnNext);
		Lift(EventGlobal.E_TutorialScreenShow);
	}

	/// <summary>
	/// The screens give the part the order just above this canvas.
	/// </summary>
	void Lift(EventGlobal evt)
	{
		if (_step < _screens.Length)
		{
			dispatcher.Dispatch(evt, new TutorialOverlayObjectModel(_screens[_step], GetComponent<Canvas>().sortingOrder + 1));
		}
	}

	/// <summary>
	/// The trees tutorial ends on the cooking tab, so its last press opens the cooking game.
	/// </summary>
	public void OnNext()
	{
		Lift(EventGlobal.E_TutorialScreenHide);
		_step++;
		if (_step < _screens.Length)
		{
			Lift(EventGlobal.E_TutorialScreenShow);
			return;
		}
		dispatcher.Dispatch(hideEvents[gameObject.name]);
		if (gameObject.name == DeleteTutorialsKeysCommand.TREES_KEY)
		{
			dispatcher.Dispatch(EventGlobal.E_GoToCookGame);
		}
	}

	public void RemoveView()
	{
	}
}
