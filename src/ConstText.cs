/// <summary>
/// Names given to the objects that the show commands create and the hide commands find.
/// </summary>
public static class ConstText
{
	/// <summary>
	/// Canvas object names. Each value is spelled exactly like its constant, so the show and hide
	/// commands find an object only if both use the same constant.
	/// </summary>
	public static class UI
	{
		public const string UICanvasAndroidExitPopUp = "UICanvasAndroidExitPopUp";
		public const string UICanvasAppIsUnderConstractionPopUp = "UICanvasAppIsUnderConstractionPopUp";
		public const string UICanvasBackground = "UICanvasBackground";
		public const string UICanvasBonusPopUp = "UICanvasBonusPopUp";
		public const string UICanvasCartoonAlreadyOpenPopUp = "UICanvasCartoonAlreadyOpenPopUp";
		public const string UICanvasCongratsPopUp = "UICanvasCongratsPopUp";
		public const string UICanvasConnectionLostPopUp = "UICanvasConnectionLostPopUp";
		public const string UICanvasCookingScreen = "UICanvasCookingScreen";
		public const string UICanvasOtherBooks = "UICanvasOtherBooks";
		/// <summary>
		/// The last canvas name. There are ten UI constants in all.
		/// </summary>
		public const string UICanvasTestWindow = "UICanvasTestWindow";
	}

	/// <summary>
	/// Holds the single name of the greeting animation object, with the value again equal to the
	/// constant's name.
	/// </summary>
	public static class ZalvolioHiAnim
	{
		public const string ZalvolioHiAnimation = "ZalvolioHiAnimation";
	}
}
