using Libra.Unity.UI;

/// <summary>
/// Where a material drops: the levels its item row names.
/// </summary>
public class LogicSearchMaterial : LIBUnityUIObj<UISearchMaterial>
{
	private BaseTxtItemData m_ItemData;

	public LogicSearchMaterial(BaseTxtItemData itemData)
	{
		m_ItemData = itemData;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Smithy/UISearchMaterial", string.Empty);
		UIScript.onTapEsc = Finish;
		UIScript.Refresh(m_ItemData);
	}

	protected override bool GetPop()
	{
		return true;
	}
}
