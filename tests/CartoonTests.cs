/*
 * Drives the game through text commands passed to Do and checks the cartoon screen that a scanned
 * VuMark opens. Results are read from the Seen text, from object lookups, from animators and from
 * the camera's torch flag. Each test starts with Place, which marks the HUD tutorial done, starts
 * the program and scans one VuMark, so later steps can assume a cartoon is on screen. Order
 * matters: waits let timed effects run out, and several tests click pause before they check
 * transforms, buttons or effects.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;
using Xunit;

public class CartoonTests : GameTest
{
	static GameObject Find(string path) => GameObject.Find(path);

	/// <summary>
	/// Returns the first clip playing on layer 0 of the object's Animator; indexing [0] throws
	/// IndexOutOfRangeException when no clip is playing on that layer.
	/// </summary>
	static string Clip(string path) => Find(path).GetComponent<Animator>().GetCurrentAnimatorClipInfo(0)[0].clip.name;

	// The HUD (its tutorial seen before), then a VuMark: the next cartoon in opening order is placed.
	static void Place(int vumark)
	{
		PlayerPrefs.SetInt("UICanvasHUDTutorial", 0);
		Program.Start();
		// The steps wait six units, open the scanner from the start menu, wait two more, then show
		// the VuMark, so the cartoon is already placed when Place returns.
		Do("wait 6", "click UICanvasStartMenu/scanButton", "wait 2", "vumark " + vumark);
	}

	[Fact]
	public void PauseFreezesTheCartoonAndReplayStartsItOver()
	{
		Place(1);
		// Ten waited units while paused still leave the end-of-series canvas hidden, so paused
		// time does not count toward the cartoon's end.
		Do("click UICanvasHUD/pauseButton", "wait 10");
		Assert.False(Find("ARContent/Cartoon1").GetComponent<Animator>().enabled);
		Assert.DoesNotContain("UICanvasEndOfSeries", Seen());
		Do("click UICanvasHUD/pauseButton", "wait 3");
		Assert.True(Find("ARContent/Cartoon1").GetComponent<Animator>().enabled);
		// After replay the end screen is absent at 3 waited units and present 2 units later, which
		// puts the end between those marks counted from the replay.
		Do("click UICanvasHUD/replayButton", "wait 3");
		Assert.Contains("Cartoon1", Seen());
		Assert.DoesNotContain("UICanvasEndOfSeries", Seen());
		Do("wait 2");
		Assert.Contains("UICanvasEndOfSeries", Seen());
	}

	[Fact]
	public void CloseClearsTheCartoonAndScansAgainWhileFlashAndFocusDriveTheCamera()
	{
		Place(1);
		Do("click UICanvasHUD/flashButton");
		Assert.True(StandInCamera.Torch);
		// The second VuMark arrives while Cartoon1 is still up; the check for any name containing
		// Cartoon confirms that close leaves none, this VuMark's included.
		Do("vumark 2", "click UICanvasHUD/closeButton");
		string seen = Seen();
		Assert.DoesNotContain("Cartoon", seen);
		Assert.DoesNotContain("closeButton", seen);
		Assert.Contains("hintPanelScan", seen);
		// Six waited units on the scan hint bring the camera-restart hint; the focus click brings
		// the scan hint back, and the second flash click turns the torch off.
		Do("wait 6");
		Assert.Contains("hintPanelCameraRestart", Seen());
		Do("click UICanvasHUD/CameraFocus", "click UICanvasHUD/flashButton");
		Assert.Contains("hintPanelScan", Seen());
		Assert.False(StandInCamera.Torch);
		Do("vumark 2");
		Assert.Contains("Cartoon2", Seen());
	}

	[Fact]
	public void BackLeavesTheCartoonForTheStartMenuAndTheRatePopUpAndTheCameraComesBackWithOneScreenshotView()
	{
		Place(1);
		Do("click UICanvasHUD/backButton", "wait 2");
		string seen = Seen();
		Assert.Contains("UICanvasStartMenu", seen);
		Assert.Contains("UICanvasRatePopUp", seen);
		Assert.DoesNotContain("UICanvasHUD", seen);
		Assert.DoesNotContain("Cartoon1", seen);
		Do("click UICanvasStartMenu/scanButton", "wait 2");
		// Exactly one ScreenShotView exists after scanning again, so leaving and coming back does
		// not leave a second one.
		Assert.Single(Object.FindObjectsOfType<ScreenShotView>());
	}

	[Fact]
	public void SwipeTurnsThePinchScalesTheCartoonWithinItsLimits()
	{
		Place(1);
		Do("click UICanvasHUD/pauseButton", "swipe 540 0");
		var cartoon = Find("ARContent/Cartoon1").transform;
		// xUnit's precision argument compares after rounding to that many decimals. 310 is 360 −
		// 50, and the 108 px swipe in the floor test reads 350 = 360 − 10, so both fit one degree
		// per 10.8 px.
		Assert.Equal(310, cartoon.localRotation.eulerAngles.y, 1);
		Do("pinch 2");
		// One pinch 2 brings scale x to 1.2; five pinch 0 steps settle between 0.1 and 0.2, and a
		// pinch 100 between 8 and 10, the limits named by this test.
		Assert.Equal(1.2f, cartoon.localScale.x, 3);
		Do("pinch 0", "pinch 0", "pinch 0", "pinch 0", "pinch 0");
		Assert.InRange(cartoon.localScale.x, 0.1f, 0.2f);
		Do("pinch 100");
		Assert.InRange(cartoon.localScale.x, 8f, 10f);
	}

	[Fact]
	public void AFloorShowsTheArButtonForTheGroundAndAMarkerHoldsTheCartoonUntilLost()
	{
		Place(1);
		Do("click UICanvasHUD/pauseButton");
		var content = Find("ARContent").transform;
		// The AR mode button stays hidden until the floor command reports a plane.
		Assert.DoesNotContain("arModeButton", Seen());
		Do("floor", "click UICanvasHUD/arModeButton");
		Assert.Contains("arImage", Seen());
		Assert.Contains("PlaneAnchor", Seen());
		Assert.Equal(Vector3.zero, content.position);
		// Right after the switch the button is not interactable; one waited unit later it is
		// interactable again.
		Assert.False(Find("UICanvasHUD/arModeButton").GetComponent<Button>().interactable);
		Do("wait 1");
		Assert.True(Find("UICanvasHUD/arModeButton").GetComponent<Button>().interactable);
		// Finding the marker undoes the pinch: the cartoon's local scale is back to one and the
		// content stays at the origin.
		Do("pinch 2", "marker zalvolio_marker");
		string seen = Seen();
		Assert.DoesNotContain("arModeButton", seen);
		Assert.Contains("arText1", seen);
		Assert.Equal(Vector3.one, Find("ARContent/Cartoon1").transform.localScale);
		Assert.Equal(Vector3.zero, content.position);
		Do("marker lost");
		// Losing the marker moves the content from the origin to z = 2.7.
		Assert.Equal(2.7f, content.position.z, 3);
	}

	[Fact]
	public void AReplayStartsTheSearchOverAndClosingTheCartoonTakesItsHint()
	{
		// Marks the first cartoon as opened, so Place(2) brings Cartoon2 rather than Cartoon1.
		PlayerPrefs.SetInt("OpenAnimation_0", 1);
		Place(2);
		// The Basket is clicked once before and once after a replay; the clip checked next is the
		// one the second click leaves playing.
		Do("wait 1", "click ARContent/Cartoon2/Basket", "click UICanvasHUD/replayButton", "wait 2", "click ARContent/Cartoon2/Basket");
		Assert.Equal("Next", Clip("ARContent/Cartoon2"));
		Do("click UICanvasHUD/replayButton", "wait 2");
		// A further replay brings the interactive hint back, and closing the cartoon removes the
		// hint with it.
		Assert.Contains("UICanvasInteractiveHint", Seen());
		Do("click UICanvasHUD/closeButton");
		Assert.DoesNotContain("UICanvasInteractiveHint", Seen());
	}

	[Fact]
	public void TheCartoonsCharactersAnswerTapsAndItsEndShowsTheEndOfSeriesThenScanning()
	{
		PlayerPrefs.SetInt("OpenAnimation_0", 1);
		Place(2);
		Do("click ARContent/Cartoon2/Basket", "wait 0.5");
		Assert.Equal("Appear_Idle", Clip("ARContent/Cartoon2"));
		Assert.Contains("UICanvasInteractiveHint", Seen());
		Do("click ARContent/Cartoon2/Zalvolio");
		Assert.Equal("Action1", Clip("ARContent/Cartoon2/Zalvolio"));
		Assert.True(Find("ARContent/Cartoon2/particleSystem").GetComponent<ParticleSystem>().isPlaying);
		// The second Basket tap brings a sound object named New Sound and takes the hint down.
		// Three units later the end-of-series canvas shows in camera space, and three more clear
		// both it and the cartoon, so the next VuMark places Cartoon3.
		Do("click ARContent/Cartoon2/Basket");
		string seen = Seen();
		Assert.Contains("New Sound", seen);
		Assert.DoesNotContain("UICanvasInteractiveHint", seen);
		Do("wait 3");
		Assert.Contains("UICanvasEndOfSeries", Seen());
		Assert.Equal(RenderMode.ScreenSpaceCamera, Find("UICanvasEndOfSeries").GetComponent<Canvas>().renderMode);
		Do("wait 3");
		seen = Seen();
		Assert.DoesNotContain("UICanvasEndOfSeries", seen);
		Assert.DoesNotContain("Cartoon2", seen);
		Do("vumark 3");
		Assert.Contains("Cartoon3", Seen());
	}

	[Fact]
	public void APhotoIsSavedShownForSharingAndSharedThroughTheShareSheet()
	{
		Place(1);
		// Counts are read first so the checks below test an increase of one, not absolute totals.
		int saved = CaptureAndSave.Saved.Count, shared = NativeShare.Shared.Count;
		Do("click UICanvasHUD/pauseButton", "click UICanvasHUD/photoButton");
		Assert.Equal(saved + 1, CaptureAndSave.Saved.Count);
		Assert.Contains("photoSavedText", Seen());
		Assert.Same(ScreenshotModel.Photo, Find("UICanvasSharePopUp/photoImage").GetComponent<RawImage>().texture);
		Do("click UICanvasSharePopUp/shareButton");
		Assert.Equal(shared + 1, NativeShare.Shared.Count);
		// Element 1 of the last shared entry is the saved photo's path, and that file exists on
		// disk.
		Assert.Equal(ScreenshotModel.PhotoPath, NativeShare.Shared.Last()[1]);
		Assert.True(System.IO.File.Exists(ScreenshotModel.PhotoPath));
		Assert.Null(Find("ShareObject"));
		Do("click UICanvasSharePopUp/closeButton", "wait 1");
		Assert.DoesNotContain("UICanvasSharePopUp", Seen());
		Assert.DoesNotContain("photoSavedText", Seen());
	}

	[Fact]
	public void AVideoRecordsWithItsTimerThenShowsSavedAndWaitsASecondBeforeTheNext()
	{
		Place(1);
		var capture = Find("ARCamera").GetComponent<Capture>();
		Do("click UICanvasHUD/pauseButton", "click UICanvasHUD/videoButton", "wait 2");
		Assert.True(capture.IsCapturing);
		// After two waited units the timer text starts with 00:00:02: and goes on with a further
		// field.
		Assert.Contains("videoText: 00:00:02:", Seen());
		Do("click UICanvasHUD/videoButton");
		Assert.False(capture.IsCapturing);
		Assert.Contains("videoSavedText", Seen());
		Assert.DoesNotContain("videoText", Seen());
		// A click right after stopping does not start a new capture; after one waited unit the
		// same click does.
		Do("click UICanvasHUD/videoButton");
		Assert.False(capture.IsCapturing);
		Do("wait 1", "click UICanvasHUD/videoButton");
		Assert.True(capture.IsCapturing);
	}

	// Nothing in the game sends these (the original cartoons did): the bound commands do their work when they come.
	[Fact]
	public void EffectsGoOnTheCameraForTheirTimeAndTheMagnetHoldsTheCartoonUntilClosed()
	{
		Place(1);
		Do("click UICanvasHUD/pauseButton");
		// Clouds and smoke get 5 units and the camera effect 1. After one waited unit, the smoke
		// removed by its own event and the expired camera effect are gone, while the 5-unit clouds
		// remain.
		MainContextView.DispatchStrangeEvent(EventGlobal.E_VFXCloudsAdd, 5f);
		MainContextView.DispatchStrangeEvent(EventGlobal.E_VFXScene4SmokeAdd, 5f);
		MainContextView.DispatchStrangeEvent(EventGlobal.E_VFXCameraEffect, new CameraEffectModel("MagicHeiricaneCamera", 1f));
		Assert.NotNull(Find("ARCamera/VFXCloud"));
		Assert.NotNull(Find("ARCamera/MagicHeiricaneCamera"));
		MainContextView.DispatchStrangeEvent(EventGlobal.E_VFXScene4SmokeDell);
		Do("wait 1");
		Assert.Null(Find("ARCamera/VFXSmokeScene4"));
		Assert.Null(Find("ARCamera/MagicHeiricaneCamera"));
		Assert.NotNull(Find("ARCamera/VFXCloud"));
		// A zero wait separates adding the magnet from enabling it; after enabling, Cartoon1 sits
		// under Magnet/magnetHolder.
		MainContextView.DispatchStrangeEvent(EventGlobal.E_AddMagnet);
		Do("wait 0");
		MainContextView.DispatchStrangeEvent(EventGlobal.E_MagnetEnable);
		Assert.NotNull(Find("Magnet/magnetHolder/Cartoon1"));
		// GameObject.Find with a bare name searches every active object, so this confirms Cartoon1
		// is gone from the magnet as well.
		Do("click UICanvasHUD/closeButton");
		Assert.Null(Find("Cartoon1"));
	}

	[Fact]
	public void OnTheFloorTheCartoonFacesTheCameraAndTheMagnetIgnoresTheFingerLeftFromAPinch()
	{
		Place(1);
		Do("click UICanvasHUD/pauseButton", "floor");
		Find("ARCamera/ARContent").transform.localPosition = new Vector3(0, 0, 2);
		// Invokes the button's listeners directly; UnityEvent.Invoke does not check interactable.
		Find("UICanvasHUD/arModeButton").GetComponent<Button>().onClick.Invoke();
		// Put at the floor hit (1, 1, 1), wherever its parent stands, turned on y only toward the camera at the origin.
		var cartoon = Find("ARContent/Cartoon1").transform;
		Assert.Equal(0, Vector3.Distance(new Vector3(1, 1, 1), cartoon.position), 3);
		// From (1, 1, 1) the camera lies along (−1, −1, −1); atan2(−1, −1) over x and z is −135
		// degrees, which reads back as 225.
		Assert.Equal(225, cartoon.rotation.eulerAngles.y, 1);
		MainContextView.DispatchStrangeEvent(EventGlobal.E_AddMagnet);
		Do("wait 0");
		MainContextView.DispatchStrangeEvent(EventGlobal.E_MagnetEnable);
		// With the magnet on, a swipe still turns the cartoon.
		Do("swipe 108 0");
		Assert.Equal(350, cartoon.localRotation.eulerAngles.y, 1);
		// Each call sets one Touch per phase, with fingerId equal to its index, at x 440 +
		// 200·index and y 960, then advances the player one step.
		void Fingers(params TouchPhase[] phases)
		{
			Input.SetTouches(phases.Select((p, i) => new Touch { fingerId = i, phase = p, position = new Vector2(440 + 200 * i, 960) }).ToArray());
			Player.Step();
		}
		// Two fingers begin, finger 1 lifts while finger 0 stays, finger 0 then moves alone, and
		// all lift. The unchanged 350 shows that the remaining finger's move is not taken as a
		// swipe.
		Fingers(TouchPhase.Began, TouchPhase.Began);
		Fingers(TouchPhase.Stationary, TouchPhase.Ended);
		Fingers(TouchPhase.Moved);
		Fingers();
		Assert.Equal(350, cartoon.localRotation.eulerAngles.y, 1);
	}
}
