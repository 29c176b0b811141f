/// <summary>
/// What the smithy uses up to make an item: up to four materials, each with the count needed.
/// </summary>
public class MakeUpData
{
	public BaseTxtItemData material1;
	public BaseTxtItemData material2;
	public BaseTxtItemData material3;
	public BaseTxtItemData material4;
	public int material1Need;
	public int material2Need;
	public int material3Need;
	public int material4Need;

	public bool isMaterialEnough
	{
		get { return Enough(material1, material1Need) && Enough(material2, material2Need) && Enough(material3, material3Need) && Enough(material4, material4Need); }
	}

	private static bool Enough(BaseTxtItemData material, int need)
	{
		return material == null || GameData.GetInstance().GetItemTotalByTemplateId(material.itemid) >= need;
	}
}
