/// <summary>
/// The tutorials, by the id the server records them under.
/// </summary>
public enum TutorialType : byte
{
	DemoBattle = 1,
	StoryTutorial2HuangGong = 2,
	StoryTutorial3JiaoXueGuan = 3,
	DrawCard = 4
}
