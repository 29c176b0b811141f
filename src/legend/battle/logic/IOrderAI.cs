namespace legend.battle.logic
{
	/// <summary>
	/// Chooses a character's order when the player gives none.
	/// </summary>
	public interface IOrderAI
	{
		void Init(int aiId);

		Order CreateOrder(Character c, BattleManager bm);
	}
}
