using Libra.Unity.UI;

/// <summary>
/// The formation screen, from the city or before a battle (minimal: opens its prefab; later issues fill it out).
/// </summary>
public class LogicFormationCompiled : LIBUnityUIObj<BaseUGUI>
{
	private bool m_FromCity;

	public LogicFormationCompiled(bool fromCity)
	{
		m_FromCity = fromCity;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Formation/UIFormationCompiled", string.Empty);
	}
}
