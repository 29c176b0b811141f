using System.Collections.Generic;

/// <summary>
/// What the login plug-in asks of the game: the device and game it signs in for, the platform
/// sign-in it needs done, and the account it signed in.
/// </summary>
public interface IFrLoginListener
{
	void OnLoginSuccessfully(Dictionary<string, object> dic);

	int GetGameId();

	string GetModel();

	string GetOSVer();

	string GetDeviceId();

	string GetOSP();

	void OnLaunchOtherPlatform(string platformName);
}
