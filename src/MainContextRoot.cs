/*
 * Builds the application's StrangeIoC context, which wires every service, model, view and command
 * together in one place. The constructor runs addCoreComponents, where a few services are
 * registered as singletons; mapBindings fills the command, mediation and injection binders once
 * the context is started. Command bindings map each EventGlobal value to one command or an ordered
 * chain of commands, which runs when that event is dispatched through the context. Mediation
 * bindings attach a mediator to each view type that registers with the context. Model bindings use
 * ToSingleton, so every command and mediator that injects a model shares one instance and its
 * state.
 */
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;

/// <summary>
/// Root context of the app; MVCSContext supplies the injectionBinder, commandBinder and
/// mediationBinder used below.
/// </summary>
public class MainContextRoot : MVCSContext
{
	/// <summary>
	/// MANUAL_MAPPING tells the base Context not to call Start from its constructor, so mapBindings
	/// runs only when Start is later called on this instance, while addCoreComponents still runs
	/// during construction.
	/// </summary>
	public MainContextRoot(MonoBehaviour contextView)
		: base(contextView, ContextStartupFlags.MANUAL_MAPPING)
	{
	}

	/// <summary>
	/// Runs from the base constructor, before mapBindings, so anything bound here can already be
	/// injected into the commands and mediators mapped later.
	/// </summary>
	protected override void addCoreComponents()
	{
		// The base call creates the binders and core bindings; every Bind below needs
		// injectionBinder to exist, so this call has to stay first.
		base.addCoreComponents();
		// ToSingleton on an interface binding gives every injection of IExecutor the same
		// CoroutineExecutor instance, so state kept in that object is shared by all users.
		injectionBinder.Bind<IExecutor>().To<CoroutineExecutor>().ToSingleton();
		// inject model
		injectionBinder.Bind<VumarkModel>().ToSingleton();
		
		// Any class that injects ILocalization receives the one LocalizationManager instance, so a
		// language change made through it is seen everywhere.
		injectionBinder.Bind<ILocalization>().To<LocalizationManager>().ToSingleton();
		
		// Bound to the interface so consumers depend only on IEventTracking; the concrete
		// FireBaseEventTracking is created once and shared.
		injectionBinder.Bind<IEventTracking>().To<FireBaseEventTracking>().ToSingleton();
		var eventTracking = injectionBinder.GetInstance<IEventTracking>();
		// One cache model for the whole context; commands that load content from server or cache
		// all read and write this same instance.
		injectionBinder.Bind<NetworkingDataCacheModel>().ToSingleton();
	}

	/// <summary>
	/// Called from the context's Start sequence, after addCoreComponents, so the singletons
	/// registered there are available to every binding made here.
	/// </summary>
	protected override void mapBindings()
	{
		// Keeps the MVCSContext default mappings before the app's own ones are added.
		base.mapBindings();
		// ContextEvent.START is the context's own launch event; Once removes this binding after it
		// first fires, so AppLoadCommand runs a single time per context even if START were
		// dispatched again.
		commandBinder.Bind(ContextEvent.START).To<AppLoadCommand>().Pooled().InSequence().Once();
		// Startup chain of sixteen commands; InSequence makes each one wait until the previous one
		// has finished or been released, so a retained command such as RetainFewSecondsCommand
		// delays the rest, and Once drops the whole binding after its first dispatch, so repeating
		// the event does nothing.
		commandBinder.Bind(EventGlobal.E_NormalStart)
			.To<AddCameraCommand>()
			.To<ARContentAddCommand>()
			.To<ARMarkerTargetsAddCommand>()
			.To<ARVuMarkTargetsAddCommand>()
			.To<GroundPlaneAddCommand>()
			.To<UICanvasBackgroundShowCommand>()
			.To<UICanvasLoadingScreenShowCommand>()
			.To<StartZalvolioAdviceServiceCommand>()
			.To<LeaderBoardLoadDataCommand>()
			.To<AttentionUpdateCommand>()
			.To<LoadAppDataCommand>()
			.To<VuforiaRuntimeInitCommand>()
			.To<RetainFewSecondsCommand>()
			.To<VuforiaDeleteARCameraCommand>()
			.To<ClearNotificationsCommand>()
			.To<AddNotificationsCommand>()
			.Pooled().InSequence().Once();

		// bind models
		injectionBinder.Bind<AppDataModel>().ToSingleton();

		// Also reachable on its own through this event, separate from the single startup run
		// inside E_NormalStart; Pooled reuses command instances between dispatches, so they must
		// not rely on field values left from an earlier run.
		commandBinder.Bind(EventGlobal.E_VFInitVuforia).To<VuforiaRuntimeInitCommand>().InSequence().Pooled();
		// A one-command sequence; InSequence still lets the command retain itself without any
		// later command being affected.
		commandBinder.Bind(EventGlobal.E_VFDisable).To<VuforiaDisableCommand>().InSequence().Pooled();
		
		// VUFORIA Camera
		mediationBinder.BindView<CameraView>().ToMediator<CameraMediator>();
		// The AR camera is added before the screenshot view, so that view is set up only after the
		// camera command has finished.
		commandBinder.Bind(EventGlobal.E_VFAddARCamera).To<VuforiaAddARCameraCommand>().To<AddScreenshotViewCommand>().InSequence().Pooled();
		// Mirror of the add binding: the camera is deleted first, then the screenshot view is
		// removed, in that fixed order.
		commandBinder.Bind(EventGlobal.E_VFDeleteARCamera).To<VuforiaDeleteARCameraCommand>().To<RemoveScreenshotViewCommand>().InSequence().Pooled();
		
		// VUFORIA Marker Targets
		mediationBinder.BindView<ARMarkerTargetsView>().ToMediator<ARMarkerTargetsMediator>();
		// Each marker-target event maps to exactly one command; the matching view gets its
		// mediator from the BindView call just above.
		commandBinder.Bind(EventGlobal.E_VFAddARMarkerTargets).To<ARMarkerTargetsAddCommand>().InSequence().Pooled();
		commandBinder.Bind(EventGlobal.E_VFDeleteARMarkerTargets).To<ARMarkerTargetsDeleteCommand>().InSequence().Pooled();
		// Found and lost events come as a pair and map to separate commands, so each handles only
		// its own transition.
		commandBinder.Bind(EventGlobal.E_ARMarkerFound).To<ARMarkerFindCommand>().InSequence().Pooled();
		commandBinder.Bind(EventGlobal.E_ARMarkerLost).To<ARMarkerLostCommand>().InSequence().Pooled();
		// Focus requests run as their own pooled command, independent of the target bindings
		// around them.
		commandBinder.Bind(EventGlobal.E_CameraFocus).To<VuforiaCameraFocusCommand>().InSequence().Pooled();

		// In a StrangeIoC sequence, a command that calls Fail stops the commands after it, so
		// LoadARContentFromServerOrCacheCommand runs here only if CheckVumarkCommand lets the
		// sequence continue.
		commandBinder.Bind(EventGlobal.E_LoadARContent).To<CheckVumarkCommand>()
			.To<LoadARContentFromServerOrCacheCommand>()
			.InSequence().Pooled();
		// Without InSequence the command is executed at once and nothing waits on it being
		// released.
		commandBinder.Bind(EventGlobal.E_InstantiateARContentOnScene).To<InstantiateARContentOnSceneCommand>().Pooled();
		// Same load command as in E_LoadARContent but without the CheckVumarkCommand step in
		// front, so the check is skipped when this event is used.
		commandBinder.Bind(EventGlobal.E_LoadARContentFromServerOrCache).To<LoadARContentFromServerOrCacheCommand>().Pooled();
		// LoadAppDataCommand can also be triggered on its own; the startup chain runs it once as
		// part of E_NormalStart.
		commandBinder.Bind(EventGlobal.E_LoadAppData).To<LoadAppDataCommand>().Pooled();
		
		
		// VUFORIA VuMarks Targets

		mediationBinder.BindView<ARVuMarkTargetsView>().ToMediator<ARVuMarkTargetsMediator>();
		// Adding and deleting VuMark targets are separate events, each bound to a single sequenced
		// command.
		commandBinder.Bind(EventGlobal.E_VFAddVumarkTargets).To<ARVuMarkTargetsAddCommand>().InSequence().Pooled();
		commandBinder.Bind(EventGlobal.E_VFDeleteARVumarkTargets).To<ARVuMarkTargetsDeleteCommand>().InSequence().Pooled();
		// VuMark found and lost are handled like marker found and lost, through one command per
		// event.
		commandBinder.Bind(EventGlobal.E_VumarkFound).To<VuMarkFindCommand>().InSequence().Pooled();
		commandBinder.Bind(EventGlobal.E_VumarkLost).To<VuMarkLostCommand>().InSequence().Pooled();
		// Enable and disable are bound separately; the disable command is also reused inside the
		// HUD, map and bonus pop-up chains further down.
		commandBinder.Bind(EventGlobal.E_VumarkEnable).To<VuMarkEnableCommand>().InSequence().Pooled();
		commandBinder.Bind(EventGlobal.E_VumarkDissable).To<VuMarkDisableCommand>().InSequence().Pooled();
		
		// VUFORIA MAGNET
		mediationBinder.BindView<MagnetView>().ToMediator<MagnetMediator>();
		// Magnet add and remove are plain pooled commands, with no sequencing between them.
		commandBinder.Bind(EventGlobal.E_AddMagnet).To<MagnetAddCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_RemoveMagnet).To<MagnetRemoveCommand>().Pooled();
		
		// VUFORIA GroundPlane
		mediationBinder.BindView<GroundPlaneView>().ToMediator<GroundPlaneMediator>();
		// Adding a ground plane is sequenced, so it can hold back the startup chain where the same
		// command also appears; removal is a plain command.
		commandBinder.Bind(EventGlobal.E_GroundPlaneAdd).To<GroundPlaneAddCommand>().InSequence().Pooled();
		commandBinder.Bind(EventGlobal.E_GroundPlaneRemove).To<GroundPlaneRemoveCommand>().Pooled();
		
		// Actor Mediator
		mediationBinder.BindView<ARContentView>().ToMediator<ARContentMediator>();
		// The same add command appears in the startup chain; this binding lets it run again later,
		// independently of that Once binding.
		commandBinder.Bind(EventGlobal.E_VFAddARContent).To<ARContentAddCommand>().InSequence().Pooled();
		commandBinder.Bind(EventGlobal.E_VFRemoveARContent).To<ARContentRemoveCommand>().InSequence().Pooled();
		// Replay is a separate command from add and remove, so replaying does not pass through the
		// add or remove logic.
		commandBinder.Bind(EventGlobal.E_ReplayARContent).To<ReplayARContentCommand>().Pooled();
		
		// end of series
		commandBinder.Bind(EventGlobal.E_AnimationsEndOfSeriesScreen).To<ShowEndOfSeriesCommand>().Pooled();
		// Showing and hiding the end-of-series canvas are separate events from
		// E_AnimationsEndOfSeriesScreen, which has its own command.
		commandBinder.Bind(EventGlobal.E_ShowCanvasEndOfSeries).To<UICanvasEndOfSeriesShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_HideCanvasEndOfSeries).To<UICanvasEndOfSeriesHideCommand>().Pooled();
		// Mediator for the end-of-series view, so its commands and view are wired through the same
		// context.
		mediationBinder.BindView<UIEndOfSeriesView>().ToMediator<UIEndOfSeriesMediator>();
		
		//iOS notifications
		commandBinder.Bind(EventGlobal.E_ClearIOSNotifications)
			.To<IOSLocalNotificationsInitCommand>()
			.To<IOSLocalNotificationsClearAllNotificationsCommand>()
			.InSequence().Pooled();
		// Adding a notification is a single command, whereas clearing first runs the init command
		// in the same sequence before clearing all.
		commandBinder.Bind(EventGlobal.E_AddIOSNotification).To<IOSAddLocalNotificationsCommand>().Pooled();
			
		// Vumark Clear ARContentView
		commandBinder.Bind(EventGlobal.E_VFClearARContent).To<ClearARContentCommand>().Pooled();
		
		// cache
		commandBinder.Bind(EventGlobal.E_ClearCache).To<ClearCacheCommand>().Pooled();
		
		// camera Off On
		commandBinder.Bind(EventGlobal.E_VFCameraOn).To<VFCameraOnCommand>().Pooled();
		// Camera on and off are independent pooled commands; nothing here orders them against the
		// Vuforia camera add and delete bindings.
		commandBinder.Bind(EventGlobal.E_VFCameraOff).To<VFCameraOffCommand>().Pooled();
		

		// UI BG
		mediationBinder.BindView<UIChangeScreenView>().ToMediator<UIChangeScreenMediator>();
		// Each BindView call creates and attaches the named mediator whenever a view of that type
		// registers with this context; a view with no binding gets no mediator.
		mediationBinder.BindView<UIBackgroundView>().ToMediator<UIBackgroundMediator>();
		// UI Twin
		mediationBinder.BindView<UICanvasAndroidExitPopUpView>().ToMediator<UICanvasAndroidExitPopUpMediator>();
		mediationBinder.BindView<UIPopUpView>().ToMediator<UIPopUpMediator>();
		mediationBinder.BindView<UIUpdatePopUpView>().ToMediator<UIUpdatePopUpMediator>();
		mediationBinder.BindView<UIStartMenuView>().ToMediator<UIStartMenuMediator>();
		mediationBinder.BindView<UIMapView>().ToMediator<UIMapMediator>();
		mediationBinder.BindView<UISharePopUpView>().ToMediator<UISharePopUpMediator>();
		mediationBinder.BindView<UISettingsView>().ToMediator<UISettingsMediator>();
		mediationBinder.BindView<UIEmailView>().ToMediator<UIEmailMediator>();
		mediationBinder.BindView<UICreditsView>().ToMediator<UICreditsMediator>();
		mediationBinder.BindView<UIInstructionsView>().ToMediator<UIInstructionsMediator>();
		mediationBinder.BindView<UIParentGateView>().ToMediator<UIParentGateMediator>();
		mediationBinder.BindView<UIOtherBooksView>().ToMediator<UIOtherBooksMediator>();
		mediationBinder.BindView<UICanvasRatePopUpView>().ToMediator<UICanvasRatePopUpMediator>();
		mediationBinder.BindView<UILoadingScreenView>().ToMediator<UILoadingScreenMediator>();
		mediationBinder.BindView<UIInteractiveHintView>().ToMediator<UIInteractiveHintMediator>();

		
		
		// HUD view and mediator; the HUD is shown and hidden through the transition chains mapped
		// further down.
		mediationBinder.BindView<UIHUDView>().ToMediator<UIHUDMediator>();
		
		
		


		
		// Help, connection-lost, warning and VuMark-hint pop-ups each pair one view type with one
		// mediator.
		mediationBinder.BindView<UIHelpPopUpView>().ToMediator<UIHelpPopUpMediator>();
		mediationBinder.BindView<UICanvasConnectionLostPopUpView>().ToMediator<UICanvasConnectionLostPopUpMediator>();
		mediationBinder.BindView<UIWarningPopUpView>().ToMediator<UIWarningPopUpMediator>();
		mediationBinder.BindView<UICanvasVumarkHintView>().ToMediator<UICanvasVumarkHintMediator>();

		// Cooking and growing-trees screens are the two mini-game views switched between by the
		// paired show-and-hide events later in this method.
		mediationBinder.BindView<UICookingScreenView>().ToMediator<UICookingScreenMediator>();
		mediationBinder.BindView<UIGrowingTreesScreenView>().ToMediator<UIGrowingTreesScreenMediator>();

		// Inventory, sun-energy and chest views each get their own mediator; their data lives in
		// singleton models bound further down.
		mediationBinder.BindView<UIIngredientsInventoryView>().ToMediator<UIIngredientsInventoryMediator>();
		mediationBinder.BindView<UISeedsInventoryView>().ToMediator<UISeedsInventoryMediator>();
		mediationBinder.BindView<UISunEnergyView>().ToMediator<UISunEnergyMediator>();
		mediationBinder.BindView<UIChestView>().ToMediator<UIChestMediator>();
		
		// Zalvolio Coins
		mediationBinder.BindView<UIZalvolioCoinsView>().ToMediator<UIZalvolioCoinsMediator>();
		// The buy pop-up is shown from inside the E_ZalvolioCoinsBuy sequence, and hidden by its own
		// event.
		mediationBinder.BindView<UIZalvolioCoinsBuyPopUpView>().ToMediator<UIZalvolioCoinsBuyPopUpMediator>();
		
		// Recipe book and single-recipe views get separate mediators, so each can be shown and
		// hidden through its own event.
		mediationBinder.BindView<UIRecipeBookView>().ToMediator<UIRecipeBookMediator>();
		mediationBinder.BindView<UIRecipeView>().ToMediator<UIRecipeMediator>();
		// Heroic-stories screen view, opened and closed through the E_HeroicStoriesShow and
		// E_HeroicStoriesHide bindings.
		mediationBinder.BindView<UIHeroicStoriesScreenView>().ToMediator<UIHeroicStoriesScreenMediator>();
		
		// The mini-games switch menu is shown together with the growing-trees screen in the chains
		// that start the mini-game timer.
		mediationBinder.BindView<UIMiniGamesSwitchMenuView>().ToMediator<UIMiniGamesSwitchMenuMediator>();

		// Advice view mediator; the advice service itself is a singleton bound further down.
		mediationBinder.BindView<UIZalvolioAdviceView>().ToMediator<UIZalvolioAdviceMediator>();
		mediationBinder.BindView<UIUnlockedRecipePopUpView>().ToMediator<UIUnlockedRecipePopUpMediator>();
		mediationBinder.BindView<ZalvolioHiAnimationView>().ToMediator<ZalvolioHiAnimationMediator>();
		
		// not enough zalvolio coins
		mediationBinder.BindView<UINotEnoughCoinsPopUpView>().ToMediator<UINotenoughCoinsPopUpMediator>();

		//UIConfirmClearCachePopUpView
		mediationBinder.BindView<UIConfirmClearCachePopUpView>().ToMediator<UIConfirmClearCachePopUpMediator>();
		
		// tutorial
		mediationBinder.BindView<UITimeToNextAnimationPopUpView>().ToMediator<UITimeToNextAnimationPopUpMediator>();
		// Tutorial view mediator; the individual tutorial steps are shown and hidden through the
		// tutorial events near the end of this method.
		mediationBinder.BindView<UITutorialView>().ToMediator<UITutorialMediator>();

		// Each "already open" and "find VuMark" pop-up pairs one view type with one mediator.
		mediationBinder.BindView<UICanvasCartoonAlreadyOpenPopUpView>().ToMediator<UICanvasCartoonAlreadyOpenPopUpMediator>();
		mediationBinder.BindView<UICanvasVumarkAlreadyOpenPopUpView>().ToMediator<UICanvasVumarkAlreadyOpenPopUpMediator>();
		mediationBinder.BindView<UICanvasFindVumarkPopUpView>().ToMediator<UICanvasFindVumarkPopUpMediator>();

		mediationBinder.BindView<UICanvasAppIsUnderConstractionPopUpView>().ToMediator<UICanvasAppIsUnderConstractionPopUpMediator>();

		// Congrats pop-up view, shown and hidden through its own pair of events below.
		mediationBinder.BindView<UICanvasCongratsPopUpView>().ToMediator<UICanvasCongratsPopUpMediator>();
		
		// Sun-energy-not-enough and storage-full pop-ups each get their own mediator.
		mediationBinder.BindView<UISunEnergyNotEnoughPopUpView>().ToMediator<UISunEnergyNotEnoughPopUpMediator>();
		mediationBinder.BindView<UIStorageFullPopUpView>().ToMediator<UIStorageFullPopUpMediator>();
		
		// Bonus pop-up view; showing it also disables VuMarks through the E_UIBonusPopUpShow
		// sequence.
		mediationBinder.BindView<UICanvasBonusPopUpView>().ToMediator<UICanvasBonusPopUpMediator>();
		
		// The screenshot view is added and removed by AddScreenshotViewCommand and
		// RemoveScreenshotViewCommand inside the camera chains above.
		mediationBinder.BindView<ScreenShotView>().ToMediator<ScreenShotMediator>();
		
		
		// UI commands background
		commandBinder.Bind(EventGlobal.E_UICanvasBackgroungShow).To<UICanvasBackgroundShowCommand>().Pooled();
		// Background hide is a single command; the matching show command also runs once in the
		// startup chain.
		commandBinder.Bind(EventGlobal.E_UICanvasBackgroungHide).To<UICanvasBackgroundHideCommand>().Pooled();
		
		commandBinder.Bind(EventGlobal.E_UICanvasVumarkHintShow).To<UICanvasVumarkHintShowCommand>().Pooled();
		// VuMark hint show and hide are simple one-command bindings.
		commandBinder.Bind(EventGlobal.E_UICanvasVumarkHintHide).To<UICanvasVumarkHintHideCommand>().Pooled();
		
		// UI commands Twin
		commandBinder.Bind(EventGlobal.E_UICanvasAndroidExitPopUpShow).To<UICanvasAndroidExitPopUpShowCommand>().Pooled();
		// From here most pop-ups follow one pattern: one event for show and one for hide, each
		// bound to a single pooled command.
		commandBinder.Bind(EventGlobal.E_UICanvasAndroidExitPopUpHide).To<UICanvasAndroidExitPopUpHideCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UICanvasUpdatePopUpShow).To<UICanvasUpdatePopUpShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UICanvasUpdatePopUpHide).To<UICanvasUpdatePopUpHideCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UICanvasStartMenuShow).To<UICanvasStartMenuShowCommand>().Pooled();
		// Transition from the map to the AR HUD: the change-screen overlay is shown first and
		// hidden only after the map is gone and the camera, screenshot view and HUD are in place;
		// content loading and the VuMark disable and lost steps run after the overlay is hidden.
		// Reordering would expose half-built screens.
		commandBinder.Bind(EventGlobal.E_UICanvasMapHideAndShowHUDAndLoadARContent)
			.To<UIChangeScreenShowCommand>()
			.To<UICanvasMapHideCommand>()
			.To<VuforiaAddARCameraCommand>()
			.To<AddScreenshotViewCommand>()
			.To<UICanvasHUDShowCommand>()
			.To<UIChangeScreenHideCommand>()
			.To<LoadARContentFromServerOrCacheCommand>()
			.To<VuMarkDisableCommand>()
			.To<VuMarkLostCommand>()
			.InSequence().Pooled();
		// Map to start menu: the overlay covers the switch, the map is hidden before the start
		// menu is shown, and the overlay is hidden last.
		commandBinder.Bind(EventGlobal.E_UICanvasMapHideAndStartMenuShow)
			.To<UIChangeScreenShowCommand>()
			.To<UICanvasMapHideCommand>()
			.To<UICanvasStartMenuShowCommand>()
			.To<UIChangeScreenHideCommand>()
			.InSequence().Pooled();
		// HUD back to the start menu, ending with the same check-then-show rate pop-up pair bound
		// on its own to E_UICanvasCheckRatePopUp, so a Fail from the check skips the pop-up.
		commandBinder.Bind(EventGlobal.E_UICanvasHUDHideAndStartMenuShow)
			.To<UIChangeScreenShowCommand>()
			.To<UICanvasHUDHideCommand>()
			.To<UICanvasStartMenuShowCommand>()
			.To<UIChangeScreenHideCommand>()
			.To<UICanvasCheckRatePopUpCommand>()
			.To<UICanvasRatePopUpShowCommand>()
			.InSequence().Pooled();
		// Leaving the HUD for the mini-games: the switch menu and growing-trees screen are shown
		// under the overlay, and the timer starts only after the overlay is hidden.
		commandBinder.Bind(EventGlobal.E_UICanvasHUDHideAndMiniGamesShow)
			.To<UIChangeScreenShowCommand>()
			.To<UICanvasHUDHideCommand>()
			.To<UIMiniGamesSwitchMenuShowCommand>()
			.To<UICanvasGrowingTreesShowCommand>()
			.To<UIChangeScreenHideCommand>()
			.To<StartMiniGameTimerCommand>()
			.InSequence().Pooled();
		// Reverse path of the mini-games chains: the menu is hidden and the timer stopped before
		// the start menu appears.
		commandBinder.Bind(EventGlobal.E_UICanvasMiniGamesHideAndStartMenuShow)
			.To<UIChangeScreenShowCommand>()
			.To<UIMiniGamesSwitchMenuHideCommand>()
			.To<StopMiniGameTimerCommand>()
			.To<UICanvasStartMenuShowCommand>()
			.To<UIChangeScreenHideCommand>()
			.InSequence().Pooled();
		// Hides only the start menu, with no overlay, unlike the chains that hide it as part of a
		// transition.
		commandBinder.Bind(EventGlobal.E_UICanvasStartMenuHide).To<UICanvasStartMenuHideCommand>().Pooled();
		// Start menu to map, wrapped in the same overlay show and hide pair used by the other
		// screen transitions.
		commandBinder.Bind(EventGlobal.E_UICanvasMapShow)
			.To<UIChangeScreenShowCommand>()
			.To<UICanvasStartMenuHideCommand>()
			.To<UICanvasMapShowCommand>()
			.To<UIChangeScreenHideCommand>()
			.InSequence().Pooled();
		// Hides the map on its own; the transition chains use the same command between their
		// overlay steps.
		commandBinder.Bind(EventGlobal.E_UICanvasMapHide).To<UICanvasMapHideCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UICanvasSharePopUpShow).To<UICanvasSharePopUpShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UICanvasSharePopUpHide).To<UICanvasSharePopUpHideCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UICanvasSettingsShow).To<UICanvasSettingsShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UICanvasSettingsHide).To<UICanvasSettingsHideCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UICanvasEmailShow).To<UICanvasEmailShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UICanvasEmailHide).To<UICanvasEmailHideCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_ShowCreditsView).To<UICanvasCreditsShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_HideCreditsView).To<UICanvasCreditsHideCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_HideInstructionDialogView).To<UICanvasInstructionsHideCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_ShowInstructionDialogView).To<UICanvasInstructionsShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_ShowParentGateView).To<UICanvasParentGateShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_HideParentGateView).To<UICanvasParentGateHideCommand>().Pooled();


		// Time-to-next-animation pop-up show and hide, each a single pooled command.
		commandBinder.Bind(EventGlobal.E_UITimeToNextAnimationPopUpShow).To<UITimeToNextAnimationPopUpShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UITimeToNextAnimationPopUpHide).To<UITimeToNextAnimationPopUpHideCommand>().Pooled();
		
		// The cartoon-already-open and VuMark-already-open pop-ups follow the same
		// one-event-per-action pattern.
		commandBinder.Bind(EventGlobal.E_UICanvasCartoonAlreadyOpenPopUpShow).To<UICanvasCartoonAlreadyOpenPopUpShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UICanvasCartoonAlreadyOpenPopUpHide).To<UICanvasCartoonAlreadyOpenPopUpHideCommand>().Pooled();
		
		commandBinder.Bind(EventGlobal.E_UICanvasVumarkAlreadyOpenPopUpShow).To<UICanvasVumarkAlreadyOpenPopUpShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UICanvasVumarkAlreadyOpenPopUpHide).To<UICanvasVumarkAlreadyOpenPopUpHideCommand>().Pooled();

		// ZalvolioHiAnimationShow and ZalvolioHiAnimationHide are bound directly, without a
		// Command suffix, as they stand.
		commandBinder.Bind(EventGlobal.E_ZalvolioHiAnimationShow).To<ZalvolioHiAnimationShow>().Pooled();
		commandBinder.Bind(EventGlobal.E_ZalvolioHiAnimationHide).To<ZalvolioHiAnimationHide>().Pooled();
		
		commandBinder.Bind(EventGlobal.E_UICanvasFindVumarkPopUpShow).To<UICanvasFindVumarkPopUpShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UICanvasFindVumarkPopUpHide).To<UICanvasFindVumarkPopUpHideCommand>().Pooled();
		
		
		// Cooking screen show and hide; the cross-screen switches below reuse these same two
		// commands.
		commandBinder.Bind(EventGlobal.E_UICanvasCookingScreenShow).To<UICanvasCookingShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UICanvasCookingScreenHide).To<UICanvasCookingHideCommand>().Pooled();
		
		// Feeding, cooking, adding sun energy and playing the animation are independent pooled
		// commands, each started directly by its event.
		commandBinder.Bind(EventGlobal.E_FeedZalvolio).To<CookingFeedZalvolioCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_Cook).To<CookingCookCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_AddSunEnergy).To<CookingAddSunEnergyCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_PlayZalvolioAnimation).To<CookingPelviNexAnimationCommand>().Pooled();

		// Cooking-type switching, removing an ingredient and refreshing the cooking view are
		// separate commands, so a view refresh must be dispatched on its own after a state change.
		commandBinder.Bind(EventGlobal.E_SwitchCookingType).To<CookingSwitchCookingTypeCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_RemoveIngredientToInventory).To<CookingRemoveItemToInventoryCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UpdateCookingView).To<CookingUpdateCookViewCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_CookingShowResultSweet).To<CookingShowResultSweetCommand>().Pooled();
		// A recipe unlock runs in order: the unlock command, then the unlocked-recipe pop-up, then
		// the recipe book.
		commandBinder.Bind(EventGlobal.E_RecipeUnlocked)
			.To<CookingRecipeUnlockedCommand>()
			.To<UIUnlockedRecipePopUpShowCommand>()
			.To<UIRecipeBookShowCommand>()
			.InSequence().Pooled();

		// The recipe book can also be shown directly, outside the unlock sequence.
		commandBinder.Bind(EventGlobal.E_UIRecipeBookShow).To<UIRecipeBookShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UIRecipeBookHide).To<UIRecipeBookHideCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UpdateRecipeBookView).To<UpdateRecipeBookViewCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UIRecipeShow).To<UIRecipeShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UIRecipeHide).To<UIRecipeHideCommand>().Pooled();
		// Filling a recipe into the cooking view is a separate event from showing the recipe.
		commandBinder.Bind(EventGlobal.E_CookingFillRecipe).To<CookingFillRecipeCommand>().Pooled();

		// The recipe-book and cook models are shared singletons, so every cooking command reads
		// and changes the same state.
		injectionBinder.Bind<RecipeBookModel>().ToSingleton();
		injectionBinder.Bind<CookModel>().ToSingleton();
		
		// Growing-trees screen commands; cell actions, view refreshes and unlocks are separate
		// events.
		commandBinder.Bind(EventGlobal.E_UIGrowingTreesScreenHide).To<UICanvasGrowingTreesHideCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UIGrowingTreesScreenShow).To<UICanvasGrowingTreesShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_MakeActionToCell).To<MakeActionToTreeCellCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_InitiateGrowingTreesViewUpdating).To<GrowingTreesUpdateViewCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UnlockCell).To<UnlockCellComand>().Pooled();

		// One SweetTreeField instance holds the tree grid state for all commands and mediators.
		injectionBinder.Bind<SweetTreeField>().ToSingleton();

		// Ingredient and seed inventories use the same command pattern: show, hide, next,
		// previous, select and update view.
		commandBinder.Bind(EventGlobal.E_UIIngredientsInventoryHide).To<UIIngredientsInventoryHideCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UIIngredientsInventoryShow).To<UIIngredientsInventoryShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_IngredientsInventoryNext).To<IngredientsInventoryNextCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_IngredientsInventoryPrevious).To<IngredientsInventoryPreviousCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_IngredientsInventoryItemSelected).To<IngredientsInventorySelectItemCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_IngredientsInventoryUpdateView).To<InventoryUpdateViewCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UISeedsInventoryHide).To<UISeedsInventoryHideCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UISeedsInventoryShow).To<UISeedsInventoryShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_SeedsInventoryNext).To<SeedsInventoryNextCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_SeedsInventoryPrevious).To<SeedsInventoryPreviousCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_SeedsInventoryUpdateView).To<SeedsInventoryUpdateViewCommand>().Pooled();
		// Planting a seed has its own command, separate from the seed inventory paging commands.
		commandBinder.Bind(EventGlobal.E_PlantSeed).To<PlantSeedCommand>().Pooled();
		// Adding items to either inventory goes through its own event, so other features can fill
		// the inventories without touching their views.
		commandBinder.Bind(EventGlobal.E_InventoryAddIngredients).To<IngredientsInventoryAddItemsCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_InventoryAddSeeds).To<SeedsInventoryAddItemsCommand>().Pooled();

		// Showing the bonus pop-up also disables VuMarks in the same sequence; hiding it does not
		// re-enable them.
		commandBinder.Bind(EventGlobal.E_UIBonusPopUpShow).To<UICanvasBonusPopUpShowCommand>().To<VuMarkDisableCommand>().InSequence().Pooled();
		commandBinder.Bind(EventGlobal.E_UIBonusPopUpHide).To<UICanvasBonusPopUpHideCommand>().InSequence().Pooled();
		
		// Inventory models and their prototype managers are all singletons, so inventory contents
		// are shared across screens.
		injectionBinder.Bind<SeedsInventoryModel>().ToSingleton();
		injectionBinder.Bind<SweetTreePrototypeManager>().ToSingleton();
		
		injectionBinder.Bind<IngredientsInventoryModel>().ToSingleton();
		injectionBinder.Bind<IngredientsPrototypeManager>().ToSingleton();
		
		
		// Chest open, show, hide, view update, model update and upgrade are each separate single
		// commands.
		commandBinder.Bind(EventGlobal.E_ChestOpen).To<ChestOpenCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UIChestHide).To<UIChestHideCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UIChestShow).To<UIChestShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UpdateChestView).To<ChestViewUpdateCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UpdateChestModel).To<ChestModelUpdateCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_ChestUpgrade).To<ChestUpgradeCommand>().Pooled();


		// One ChestModel instance holds the chest state used by all the chest commands.
		injectionBinder.Bind<ChestModel>().ToSingleton();

		// Sun-energy view and model updates are separate events, so changing the model does not by
		// itself refresh the view.
		commandBinder.Bind(EventGlobal.E_UISunEnergyShow).To<UISunEnergyShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UISunEnergyHide).To<UISunEnergyHideCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UpdateSunEnergyView).To<SunEnergyUpdateViewCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UpdateSunEnergyModel).To<UpdateSunEnergyModelCommand>().Pooled();

		// Using sun energy is its own command, with its not-enough pop-up bound as a separate show
		// and hide pair.
		commandBinder.Bind(EventGlobal.E_UseSunEnergy).To<UseSunEnergyCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UISunEnergyNotEnoughPopUpShow).To<UISunEnergyNotEnoughPopUpShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UISunEnergyNotEnoughPopUpHide).To<UISunEnergyNotEnoughPopUpHideCommand>().Pooled();


		// A single SunEnergyModel is shared by the cooking, trees and sun-energy commands.
		injectionBinder.Bind<SunEnergyModel>().ToSingleton();
		
		// Coin view show, hide and refresh commands; the balance itself is kept in
		// ZalvolioCoinsModel.
		commandBinder.Bind(EventGlobal.E_UIZalvolioCoinsShow).To<UIZalvolioCoinsShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UIZalvolioCoinsHide).To<UIZalvolioCoinsHideCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UpdateZalvolioCoinsView).To<ZalvolioCoinsUpdateViewCommand>().Pooled();


		// Purchase runs in order: the amount check, then the buy pop-up, then the buy command; a
		// Fail from the check stops the sequence before the pop-up.
		commandBinder.Bind(EventGlobal.E_ZalvolioCoinsBuy).To<ZalvolioCoinsCheckAmountCommand>().To<UIZalvolioCoinsBuyPopUpShowCommand>().To<ZalvolioCoinsBuyCommand>().InSequence().Pooled();
		// Adding coins is a single command, outside the buy sequence.
		commandBinder.Bind(EventGlobal.E_ZalvolioCoinsAdd).To<ZalvolioCoinsAddCommand>().Pooled();

		commandBinder.Bind(EventGlobal.E_ZalvolioCoinsBuyPopUpHide).To<UIZalvolioCoinsBuyPopUpHideCommand>().Pooled();

		commandBinder.Bind(EventGlobal.E_UINotEnoughCoinsPopUpShow).To<UINotEnoughCoinsPopUpShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UINotEnoughCoinsPopUpHide).To<UINotEnoughCoinsPopUpHideCommand>().Pooled();

		// One ZalvolioCoinsModel instance holds the coin balance for every command and mediator
		// that injects it.
		injectionBinder.Bind<ZalvolioCoinsModel>().ToSingleton();

		// Advice pop-up show and hide are plain commands; the advice service is bound as a
		// singleton just below.
		commandBinder.Bind(EventGlobal.E_UIZalvolioAdviceShow).To<UIZalvolioAdviceShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UIZalvolioAdviceHide).To<UIZalvolioAdviceHideCommand>().Pooled();
		
		// The same instance is used by the startup StartZalvolioAdviceServiceCommand.
		injectionBinder.Bind<ZalvolioAdviceService>().ToSingleton();


		// Heroic-stories commands: show, hide, open, select a quest option, select a type,
		// deselect and update the model.
		commandBinder.Bind(EventGlobal.E_HeroicStoriesShow).To<HeroicStoriesShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_HeroicStoriesHide).To<HeroicStoriesHideCommand>().Pooled();

		commandBinder.Bind(EventGlobal.E_HeroicStoriesOpenStory).To<HeroicStoriesOpenStoryCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_HeroicStoriesQuestOptionSelect).To<HeroicStoriesSelectQuestOptionCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_HeroicStoriesTypeSelect).To<HeroicStoriesSelectTypeCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_HeroicStoriesDeselectStory).To<HeroicStoriesDeselectStoryCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_HeroicStoriesUpdateModel).To<HeroicStoriesUpdateModel>().Pooled();

		// One HeroicStories instance holds the stories state for all the commands above.
		injectionBinder.Bind<HeroicStories>().ToSingleton();

		// Once removes this binding after its first dispatch, so later E_AttentionUpdate events
		// run nothing here; the startup chain already runs AttentionUpdateCommand by its own
		// binding.
		commandBinder.Bind (EventGlobal.E_AttentionUpdate).To<AttentionUpdateCommand>().
			Once().InSequence().Pooled();

		// Hiding the mini-games menu also stops the mini-game timer, so a timer started by the
		// show chains is always paired with this stop.
		commandBinder.Bind(EventGlobal.E_UIMiniGamesSwitchMenuHide).To<UIMiniGamesSwitchMenuHideCommand>().To<StopMiniGameTimerCommand>().InSequence().Pooled();
		// Start menu to mini-games: the same steps as the HUD version, except the start menu is
		// hidden instead of the HUD.
		commandBinder.Bind (EventGlobal.E_UIMiniGamesSwitchMenuShow)
			.To<UIChangeScreenShowCommand> ()
			.To<UICanvasStartMenuHideCommand>()
			.To<UIMiniGamesSwitchMenuShowCommand>()
			.To<UICanvasGrowingTreesShowCommand>()
			.To<UIChangeScreenHideCommand> ()
			.To<StartMiniGameTimerCommand> ()
			.InSequence ().Pooled ();

		// Each switch between cooking, growing trees and heroic stories shows the target screen
		// before hiding the current one, so there is no frame with neither screen visible.
		commandBinder.Bind(EventGlobal.E_UICookingHideGrowingTreesShow)
			.To<UICanvasGrowingTreesShowCommand>().To<UICanvasCookingHideCommand>()
			.InSequence().Pooled();

		commandBinder.Bind(EventGlobal.E_UICookingHideHeroicStoriesShow)
			.To<HeroicStoriesShowCommand>().To<UICanvasCookingHideCommand>().
			InSequence().Pooled();


		commandBinder.Bind(EventGlobal.E_UIGrowingTreesHideCookingShow)
			.To<UICanvasCookingShowCommand>().To<UICanvasGrowingTreesHideCommand>()
			.InSequence().Pooled();


		commandBinder.Bind(EventGlobal.E_UIGrowingTreesHideHeroicStoriesShow)
			.To<HeroicStoriesShowCommand>().To<UICanvasGrowingTreesHideCommand>()
			.InSequence().Pooled();

		// Same show-first pattern when leaving heroic stories for cooking or growing trees.
		commandBinder.Bind(EventGlobal.E_UIHeroicStoriesHideCookingShow)
			.To<UICanvasCookingShowCommand>().To<HeroicStoriesHideCommand>()
			.InSequence().Pooled();


		commandBinder.Bind(EventGlobal.E_UIHeroicStoriesHideGrowingTreesShow)
			.To<UICanvasGrowingTreesShowCommand>().To<HeroicStoriesHideCommand>()
			.InSequence().Pooled();
		
		// The splash screen is only the change-screen overlay shown and then hidden, with no
		// screen swap between.
		commandBinder.Bind(EventGlobal.E_ShowSplashScreen)
			.To<UIChangeScreenShowCommand>().To<UIChangeScreenHideCommand>()
			.InSequence().Pooled();

		
		// The timer and leaderboard models are shared singletons; the leaderboard model is what
		// the startup chain's LeaderBoardLoadDataCommand loads into.
		injectionBinder.Bind<MiniGameTimerModel>().ToSingleton();
		injectionBinder.Bind<LeaderBoardModel>().ToSingleton();


		// Leaderboard data is built and saved before it is sent, so the send step works on the
		// freshly constructed data.
		commandBinder.Bind(EventGlobal.E_UpdateLeaderBoard)
			.To<ConstructAndSaveLeaderBoardDataCommand>().To<SendLeaderBoardDataCommand>().InSequence().Pooled();
		
		// The server-time event drives TimeInitCommand, separate from the GetUnixTimeCommand
		// network event further down.
		commandBinder.Bind(EventGlobal.E_ServerTime).To<TimeInitCommand>().Pooled();
		
		// Debug menu
		mediationBinder.BindView<UIDebugCanvasView>().ToMediator<UIDebugCanvasMediator>();

		// Debug commands that change saved state: discarding story saves, locking fields, clearing
		// and filling the inventories.
		commandBinder.Bind(EventGlobal.E_Debug_DiscardHeroicStoriesSaves).To<DebugDiscardHeroicStoriesSavesCommand>().Pooled();

		// Debug canvas show and hide; the debug view has its own mediator bound just above.
		commandBinder.Bind(EventGlobal.E_UICanvasDebugShow).To<UICanvasDebugShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UICanvasDebugHide).To<UICanvasDebugHideCommand>().Pooled();

		commandBinder.Bind(EventGlobal.E_Debug_LockFields).To<DebugLockFieldsCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_Debug_CleanIngredientsInventory).To<DebugCleanIngredientsInventoryCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_Debug_CleanSeedsInventory).To<DebugCleanSeedsInventoryCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_Debug_AddIngredients).To<DebugAddIngredients>().Pooled();
		commandBinder.Bind(EventGlobal.E_Debug_AddSeeds).To<DebugAddSeeds>().Pooled();
		
		commandBinder.Bind(EventGlobal.E_OtherBooksShow).To<UICanvasOtherBooksShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_OtherBooksHide).To<UICanvasOtherBooksHideCommand>().Pooled();
		
		// Check-then-show pair: the show command runs only if the check command does not fail the
		// sequence.
		commandBinder.Bind(EventGlobal.E_UICanvasCheckRatePopUp).To<UICanvasCheckRatePopUpCommand>().To<UICanvasRatePopUpShowCommand>().InSequence().Pooled();
		
		// The rate pop-up can also be shown directly, skipping the check.
		commandBinder.Bind(EventGlobal.E_UICanvasRatePopUpShow).To<UICanvasRatePopUpShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UICanvasRatePopUpHide).To<UICanvasRatePopUpHideCommand>().Pooled();

		//Loading cartoon screen
		commandBinder.Bind(EventGlobal.E_UICanvasLoadingScreenShow).To<UICanvasLoadingScreenShowCommand>().Pooled();
		// Without InSequence both commands start at once, so the start menu is shown and the
		// loading screen hidden without either waiting on the other.
		commandBinder.Bind(EventGlobal.E_UICanvasLoadingScreenHide).To<UICanvasStartMenuShowCommand>().To<UICanvasLoadingScreenHideCommand>().Pooled();

		commandBinder.Bind(EventGlobal.E_UICanvasPopUpShow).To<UICanvasPopUpShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UICanvasPopUpHide).To<UICanvasPopUpHideCommand>().Pooled();
		
		commandBinder.Bind(EventGlobal.E_UICanvasHUDShow).To<UICanvasHUDShowCommand>().Pooled();
		// Start menu to HUD: like the map-to-HUD chain, but it hides the start menu, loads no
		// content and ends by enabling VuMarks instead of disabling them.
		commandBinder.Bind(EventGlobal.E_UICanvasHUDShowWithTransition).To<UIChangeScreenShowCommand>()
			.To<UICanvasStartMenuHideCommand>()
			.To<VuforiaAddARCameraCommand>()
			.To<AddScreenshotViewCommand>()
			.To<UICanvasHUDShowCommand>()
			.To<UIChangeScreenHideCommand>()
			.To<VuMarkEnableCommand>()
			.InSequence().Pooled();
		// HUD hide on its own, with no overlay, unlike the chains that hide the HUD as part of a
		// transition.
		commandBinder.Bind(EventGlobal.E_UICanvasHUDHide).To<UICanvasHUDHideCommand>()
			.InSequence().Pooled();

		// Help, connection-lost, under-construction and congrats pop-ups each map their show and
		// hide events to single commands.
		commandBinder.Bind(EventGlobal.E_UICanvasHelpPopUpShow).To<UICanvasHelpPopUpShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UICanvasHelpPopUpHide).To<UICanvasHelpPopUpHideCommand>().Pooled();
		
		commandBinder.Bind(EventGlobal.E_UICanvasConnectionLostPopUpShow).To<UICanvasConnectionLostPopUpShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UICanvasConnectionLostPopUpHide).To<UICanvasConnectionLostPopUpHideCommand>().Pooled();

		commandBinder.Bind(EventGlobal.E_UICanvasAppIsUnderConstractionPopUpShow).To<UICanvasAppIsUnderConstractionPopUpShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UICanvasAppIsUnderConstractionPopUpHide).To<UICanvasAppIsUnderConstractionPopUpHideCommand>().Pooled();

		commandBinder.Bind(EventGlobal.E_UICanvasCongratsPopUpShowCommand).To<UICanvasCongratsPopUpShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UICanvasCongratsPopUpHideCommand).To<UICanvasCongratsPopUpHideCommand>().Pooled();


		// Opening the clear-cache confirmation hides the settings screen, and closing it shows
		// settings again, so exactly one of the two is visible.
		commandBinder.Bind(EventGlobal.E_UIConfirmClearCachePopUpShow).To<UIConfirmClearCachePopUpShowCommand>().To<UICanvasSettingsHideCommand>().InSequence().Pooled();
		commandBinder.Bind(EventGlobal.E_UIConfirmClearCachePopUpHide).To<UIConfirmClearCachePopUpHideCommand>().To<UICanvasSettingsShowCommand>().InSequence().Pooled();

		// Storage-full pop-up show and hide, each a single command.
		commandBinder.Bind(EventGlobal.E_UIStorageFullPopUpShow).To<UIStorageFullPopUpShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UIStorageFullPopUpHide).To<UIStorageFullPopUpHideCommand>().Pooled();


		// Asset write errors are routed to OnSaveAseetFailedCommand through their own event.
		commandBinder.Bind(EventGlobal.E_ErrorInWritingAsset).To<OnSaveAseetFailedCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UIAnimanionImageRectUI).To<AnimanionImageRectUICommand>().Pooled();

		
		// VFX add and remove bindings are independent pairs, each one command per event.
		commandBinder.Bind(EventGlobal.E_VFXCloudsAdd).To<VFXCloudsAddCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_VFXCloudsDell).To<VFXCloudsDellCommand>().Pooled();

		commandBinder.Bind(EventGlobal.E_VFXMagicHiericaneAdd).To<VFXMagicHeiricaneAddCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_VFXMagicHiericaneDell).To<VFXMagicHeiricaneDellCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_VFXScene4SmokeAdd).To<VFXScene4SmokeAddCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_VFXScene4SmokeDell).To<VFXScene4SmokeDellCommand>().Pooled();

		// This scene-3 cloud effect has only an add event, with no matching remove binding.
		commandBinder.Bind(EventGlobal.E_VFXCloudeScene3Add).To<VFXCloudeScene3Command>().Pooled();

		commandBinder.Bind(EventGlobal.E_VFXCameraEffect).To<VFXCameraEffectAddCommand>().Pooled();

		// These generic pop-up events are separate from the E_UICanvasPopUpShow and
		// E_UICanvasPopUpHide bindings above and run different commands.
		commandBinder.Bind(EventGlobal.E_UIPopUpShow).To<UIPopUpShowCommand>().Pooled();
		commandBinder.Bind(EventGlobal.E_UIPopUpHide).To<UIPopUpHideCommand>().Pooled();


		// Warnings only have a show binding; hiding is left to whatever the warning command or its
		// mediator does.
		commandBinder.Bind(EventGlobal.E_ShowWarning).To<UIWarningShowCommand>().Pooled();


		// Every tutorial step has a show and a hide event, each bound to its own command.
		commandBinder.Bind (EventGlobal.E_StartMenuTutorialShow).To<UIStartMenuTutorialShowCommand> ().Pooled ();
		commandBinder.Bind (EventGlobal.E_StartMenuTutorialHide).To<UIStartMenuTutorialHideCommand> ().Pooled ();

		commandBinder.Bind (EventGlobal.E_HUDTutorialShow).To<UIHUDTutorialShowCommand> ().Pooled ();
		commandBinder.Bind (EventGlobal.E_HUDTutorialHide).To<UIHUDTutorialHideCommand> ().Pooled ();

		commandBinder.Bind (EventGlobal.E_TreesTutorialShow).To<UITreesTutorialShowCommand> ().Pooled ();
		commandBinder.Bind (EventGlobal.E_TreesTutorialHide).To<UITreesTutorialHideCommand> ().Pooled ();

		commandBinder.Bind (EventGlobal.E_CookingStartTutorialShow).To<UICookingTutorialShowCommand> ().Pooled ();
		commandBinder.Bind (EventGlobal.E_CookingStartTutorialHide).To<UICookingTutorialHideCommand> ().Pooled ();

		commandBinder.Bind (EventGlobal.E_CookingFeedTutorialShow).To<UICookingFeedTutorialShowCommand> ().Pooled ();
		commandBinder.Bind (EventGlobal.E_CookingFeedTutorialHide).To<UICookingFeedTutorialHideCommand> ().Pooled ();

		commandBinder.Bind (EventGlobal.E_StoriesTutorialShow).To<UIStoriesTutorialShowCommand> ().Pooled ();
		commandBinder.Bind (EventGlobal.E_StoriesTutorialHide).To<UIStoriesTutorialHideCommand> ().Pooled ();
		
		commandBinder.Bind (EventGlobal.E_StoryTutorialShow).To<UIStoryTutorialShowCommand> ().Pooled ();
		commandBinder.Bind (EventGlobal.E_StoryTutorialHide).To<UIStoryTutorialHideCommand> ().Pooled ();

		// Deleting tutorial keys goes through one command, separate from every tutorial show and
		// hide.
		commandBinder.Bind (EventGlobal.E_TutorialDeleteKeys).To<DeleteTutorialsKeysCommand> ().Pooled ();
		
		// Test window
		
		mediationBinder.BindView<TestWindowView>().ToMediator<TestWindowMediator>();
		// Test window show and hide; the test view has its own mediator bound just above.
		commandBinder.Bind (EventGlobal.E_UITestWindowShow).To<UITestWindowShowCommand>().Pooled();
		commandBinder.Bind (EventGlobal.E_UITestWindowHide).To<UITestWindowHideCommand>().Pooled();
		
		
		
		// Video capture start and stop, camera switching and flash mode are independent pooled
		// commands.
		commandBinder.Bind (EventGlobal.E_StartVideoCapture).To<StartVideoCaptureAndroidCommand>().Pooled();
		commandBinder.Bind (EventGlobal.E_StopVideoCapture).To<StopVideoCaptureAndroidCommand>().Pooled();
		commandBinder.Bind (EventGlobal.E_SwitchCamera).To<SwitchCameraCommand>().Pooled();

		commandBinder.Bind (EventGlobal.E_Flash).To<SetFlashModeCommand>().Pooled();

		// Sending email is a single command.
		commandBinder.Bind (EventGlobal.E_SendEmail).To<SendEmailCommand>().Pooled();
		
		// Generic REST request and Unix-time fetch commands, each reached through its own network
		// event.
		commandBinder.Bind (EventGlobal.E_NetworkWWWREST).To<NetworkWWWRESTCommand> ().Pooled ();
		commandBinder.Bind (EventGlobal.E_NetworkGetUnixTime).To<GetUnixTimeCommand> ().Pooled ();
		
		// The share event is bound to the Android share command only.
		commandBinder.Bind (EventGlobal.E_DoShare).To<ShareAndroidCommand>().Pooled();
		
		
		
		
		
		// Spawning and deleting the share object are separate commands, so each spawn needs its
		// own matching delete event.
		commandBinder.Bind (EventGlobal.E_ShareSpawn).To<SpawnShareObjectCommand> ().Pooled();
		commandBinder.Bind (EventGlobal.E_ShareDelete).To<DeleteShareObjectCommand> ().Pooled();
		
		
		
	}

}
