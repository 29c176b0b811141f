using System.Collections;
using com.tellaren.legend.net.protocol;
using legend.battle.logic;
using UnityEngine;

/// <summary>
/// The formation's stage: the model of the character on each of the six places, under the place
/// objects Place0-Place5; isCharLoading is set while they load.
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
