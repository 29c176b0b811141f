using Libra.Unity.UI;

/// <summary>
/// A hero's tip, opened by a long press on its card.
/// </summary>
public class LogicTipsCharacter : LIBUnityUIObj<UITipsCharacter>
{
	private CharacterData m_CharData;

	public LogicTipsCharacter(CharacterData charData)
	{
		m_CharData = charData;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Tips/UITipsCharacter", string.Empty);
		UIScript.onTapEsc = Finish;
		UIScript.Refresh(m_CharData);
	}

	protected override bool GetPop()
	{
		return true;
	}
}
