/// <summary>
/// One of the beginner's tasks and its state.
/// </summary>
public class StartTaskData
{
	private ConstantQuestState m_State;

	public StartTaskData(ConstantQuestState state)
	{
		m_State = state;
	}

	public ConstantQuestState GetQuestState()
	{
		return m_State;
	}
}
