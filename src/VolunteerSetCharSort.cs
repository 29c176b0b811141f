/// <summary>
/// The volunteer (the hero lent to friends) is picked by strength: battle point first.
/// </summary>
public class VolunteerSetCharSort : CharSort
{
	public VolunteerSetCharSort()
	{
		sortType = SortType.BattlePoint;
	}
}
