/*
 * The row starts three slots past the side's first, so charID 8 gives 9 to 11.
 */
namespace legend.battle.logic
{
	public class AlliesBackRowSelect : AlliesFrontRowSelect
	{
		public override TargetChooseType GetTargetChooseType()
		{
			return TargetChooseType.AlliesBackRow;
		}

		protected override int GetRowStart(int charID)
		{
			return charID / 6 * 6 + 3;
		}
	}
}
