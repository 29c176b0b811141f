using Libra.Unity;

/// <summary>
/// The entry flow (minimal, until LogicEnterGame.cs comes into the build with the login, server
/// list and update classes it needs): loads the title scene, whose UITips plays the title animation.
/// </summary>
public class LogicEnterGame : ComLevelObj
{
	private bool m_SkipDownLoad;

	public void SkipDownLoadRes()
	{
		m_SkipDownLoad = true;
	}

	public void CancleSelectServer()
	{
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		TimeUtil.ClearTimeTask();
		LoadLevelByAssetbundle(ConstantData.LoginScene);
	}
}
