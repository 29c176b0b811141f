/// <summary>
/// The scene where the main character is chosen (minimal, until LogicSelectScene.cs comes into the
/// build with LogicSelectMainCharacter: loads its level; later issues fill it out).
/// </summary>
public class LogicSelectScene : ComLevelObj
{
	protected override void OnCreate()
	{
		base.OnCreate();
		LoadLevelByAssetbundle(ConstantData.LEVEL_SELECTMAINCHARACTER);
	}
}
