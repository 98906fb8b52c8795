/*
 * Option sets for status bar handling, click errors and level kinds; level kinds number from one.
 */
namespace ChartboostSDK {
	public enum CBStatusBarBehavior
	{
		Ignore,
		RespectButtons,
		Respect
	}

	public enum CBClickError
	{
		UriInvalid,
		UriUnrecognized,
		AgeGateFailure,
		Internal
	}

	public enum CBLevelType
	{
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA,
		CHARACTER_LEVEL,
		OTHER_SEQUENTIAL,
		OTHER_NONSEQUENTIAL
	}
}
