using com.tellaren.legend.net.protocol;
using legend.battle.logic;
using Libra.Unity.UI;
using UnityEngine.UI;

/// <summary>
/// A character card of the formation screen (obj: the PCharacter), or an empty place (obj null);
/// a companion's card says whose it is.
/// </summary>
public class FormationIcon : IconView
{
	public FormationIcon(PCharacter character)
	{
		obj = character;
	}

	public override void OnView()
	{
		PCharacter character = obj as PCharacter;
		string label = string.Empty;
		if (character != null)
		{
			label = CharacterReader.GetInstance().GetTable(character.characterId).name + " Lv" + character.lv;
			if (!string.IsNullOrEmpty(character.playerName))
			{
				label += " (" + character.playerName + ")";
			}
		}
		comIcon.transform.Find("Name").GetComponent<Text>().text = label;
	}
}
