/// <summary>
/// A hero's battle points over its icon.
/// </summary>
public class LegendSubBPIcon : LegendBaseIcon
{
	private CharacterData m_CharacterData;

	public LegendSubBPIcon(CharacterData characterData)
	{
		m_CharacterData = characterData;
	}

	public override void OnView()
	{
		SetText(m_CharacterData.battlePoint.ToString(), "FFFFFFFF");
	}
}
