namespace legend.battle.logic
{
	public class OrderAIFactory
	{
		private static OrderAIFactory m_Instance = new OrderAIFactory();

		public static OrderAIFactory GetInstance()
		{
			return m_Instance;
		}

		/// <summary>
		/// Type 2 picks at random among the skills it can use; any other type prefers the
		/// highest slot.
		/// </summary>
		public IOrderAI CreateOrderAI(int aiType)
		{
			if (aiType == 2)
			{
				return new RandomSkillOrderAI();
			}
			return new SkillPriorityOrderAI();
		}
	}
}
