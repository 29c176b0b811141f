using System;

/// <summary>
/// Sign-in to the device's social platform (Game Center), which the login plug-in offers as another
/// way in. The callback gets 0 and the player id, or a non-zero result.
/// </summary>
public static class SocialHelper
{
	/// <summary>
	/// Game Center exists on iOS only; this Android build has no social platform, so it reports failure.
	/// </summary>
	public static void AuthenticateSocialPlatform(Action<int, string> callback)
	{
		callback(1, string.Empty);
	}
}
