using Libra.Unity.UI;

/// <summary>
/// The update screen: how many packages are downloaded and how far the current one is, then the
/// unpacking. Opened on the stack, or on its own with Create and Close.
/// </summary>
public class LogicAssetsLoad : LIBUnityUIObj<UIAssetsLoad>
{
	public void Create()
	{
		if (!IsCreate())
		{
			DoCreate(null);
		}
	}

	public void Close()
	{
		if (IsCreate())
		{
			DoDestroy();
		}
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Login/UIAssetsLoad", string.Empty);
		UIScript.onUpdate = Refresh;
	}

	private void Refresh()
	{
		FileUpdateManager update = FileUpdateManager.GetInstance();
		if (update.GetIsUncompressing())
		{
			UIScript.SetProgress("解压资源中...", update.GetNowUncompressedSize(), update.GetNeedUncompressSize());
		}
		else if (update.GetNeedUploadNum() > 0)
		{
			UIScript.SetProgress("下载资源中 (" + update.GetNowDownedNum() + "/" + update.GetNeedUploadNum() + ")", update.GetNowDownSize(), update.GetNeedDownSize());
		}
	}
}
