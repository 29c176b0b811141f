using UnityEngine;

/// <summary>
/// The town scene: loads its level, lets the main camera pan along the town, then opens the town's
/// screen.
/// </summary>
public class LogicCity : ComLevelObj
{
	protected override void OnCreate()
	{
		base.OnCreate();
		LoadLevelByAssetbundle(ConstantData.LEVEL_CITY);
	}

	protected override void OnLevelLoadFinish()
	{
		base.OnLevelLoadFinish();
		Time.timeScale = 1;
		if (Camera.main.GetComponent<MouseCameraScript>() == null)
		{
			Camera.main.gameObject.AddComponent<MouseCameraScript>();
		}
		LegendRoot.GetInstance().ActiveObj(new LogicHUDCity());
		AudioManager.GetInstance().PlayMusic("Audio/BGM/City");
	}
}
