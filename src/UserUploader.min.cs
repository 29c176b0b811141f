/// <summary>
/// Reports the role to the SDKs (minimal, until UserUploader.cs comes into the build with QuickSDK;
/// the exit report is empty there too).
/// </summary>
public class UserUploader
{
	public static void UploadUserInfoWhenExit()
	{
	}
}
