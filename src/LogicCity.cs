/// <summary>
/// The city scene (minimal: loads its level; later issues fill it out).
/// </summary>
public class LogicCity : ComLevelObj
{
	protected override void OnCreate()
	{
		base.OnCreate();
		LoadLevelByAssetbundle(ConstantData.LEVEL_CITY);
	}
}
