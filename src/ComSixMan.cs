using com.tellaren.legend.net.protocol;
using legend.battle.logic;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A companion's cell: the character, its level and its player.
/// </summary>
public class ComSixMan : ComIcon
{
	[SerializeField]
	private Text m_Name;
	[SerializeField]
	private Text m_Player;

	public void Show(PCharacter character)
	{
		m_Name.text = CharacterReader.GetInstance().GetTable(character.characterId).name + " Lv" + character.lv;
		m_Player.text = character.playerName + " Lv" + character.playerLv;
	}
}
