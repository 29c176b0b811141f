using UnityEngine;
using System.Collections;
using com.tellaren.legend.net.protocol;
using legend.battle.logic;

/// <summary>
/// The formation board of the formation screen (minimal: what a tutorial sets and hears while it
/// leads the taps; issue 12 fills it out).
/// </summary>
public class FormationScript : MonoBehaviour
{
	public delegate void CheckIndex(int index);

	public static bool EnableTutorialTapCharacter;

	public static bool EnableTutorialBlock;

	public CheckIndex onCheckCharacter;
	public bool isCharLoading;

	public void ShowCharacters(PCharacter[] characters)
	{
		StopAllCoroutines();
		StartCoroutine(LoadCharacters(characters));
	}

	private IEnumerator LoadCharacters(PCharacter[] characters)
	{
		isCharLoading = true;
		for (int i = 0; i < characters.Length; i++)
		{
			Transform place = transform.Find("Place" + i);
			foreach (Transform model in place)
			{
				Destroy(model.gameObject);
			}
			if (characters[i] != null)
			{
				GameObject model = Util3D.CreatePrefabGameObject("Character/" + CharacterReader.GetInstance().GetTable(characters[i].characterId).name);
				model.transform.SetParent(place, false);
				yield return null;
			}
		}
		isCharLoading = false;
	}
}
