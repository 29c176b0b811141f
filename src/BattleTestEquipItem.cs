using UnityEngine;

/// <summary>
/// One equipment row of a local test position. LocalTestApp keeps no equipment (the battle reads
/// equipment from the player's items), so the row has nothing to store or reload.
/// </summary>
public class BattleTestEquipItem : MonoBehaviour
{
	public int eType;
	public int itemPos;
	public int pos;

	public void Init(int p)
	{
		pos = p;
	}

	public void SaveSliderDatas()
	{
	}

	public void ReadDataAndShow()
	{
	}
}
