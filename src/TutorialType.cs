/// <summary>
/// The tutorials by their ids, in the order the player meets them; BaseTutorial's skip rules fix
/// ids 4 to 8.
/// </summary>
public enum TutorialType : byte
{
	DemoBattle = 1,
	StoryTutorial2HuangGong = 2,
	StoryTutorial3JiaoXueGuan = 3,
	DrawCard = 4,
	FirstBattle = 6,
	CharacterEDU1 = 9,
	Blacksmith = 10,
	Dungon = 11,
	EnterDungon = 12,
	Equipment = 13
}
