using Libra.Unity.UI;

/// <summary>
/// The HUD of a scene whose one way out leads back to the town.
/// </summary>
public class LogicSceneHUD : LIBUnityUIObj<UIEscOnly>
{
	private string m_Prefab;

	public LogicSceneHUD(string prefab)
	{
		m_Prefab = prefab;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab(m_Prefab, string.Empty);
		UIScript.onTapEsc = LegendRoot.GetInstance().GotoCity;
	}
}
