/// <summary>
/// The infinity tower scene (minimal: loads its level; later issues fill it out).
/// </summary>
public class LogicInfinityScene : ComLevelObj
{
	protected override void OnCreate()
	{
		base.OnCreate();
		LoadLevelByAssetbundle(ConstantData.LEVEL_INFINITY);
	}
}
