/// <summary>
/// The dungeon event scene, in the dungeon's level with the dungeon's HUD.
/// </summary>
public class InDungeonActivityController : InDungeonController
{
}
