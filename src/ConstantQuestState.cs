/// <summary>
/// The state of a quest: under way, finished with its reward waiting, or its reward taken.
/// </summary>
public enum ConstantQuestState
{
	Doing,
	Finished,
	RewardGot
}
