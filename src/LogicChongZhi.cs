using Libra.Unity.UI;
using UnityEngine.UI;

/// <summary>
/// The point-card top-up: the amount starts at the points asked for; the preset buttons set it.
/// </summary>
public class LogicChongZhi : LIBUnityUIObj<UIChongZhi>
{
	private int m_Points;

	public void SetPoints(int points)
	{
		m_Points = points;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Shop/UIChongZhi", string.Empty);
		UIScript.SetPoints(m_Points);
		UIScript.onEscBtn = Finish;
		Preset(UIScript.btn100, 100);
		Preset(UIScript.btn600, 600);
		Preset(UIScript.btn3000, 3000);
		Preset(UIScript.btn10000, 10000);
		Preset(UIScript.btn60000, 60000);
	}

	private void Preset(Button button, int points)
	{
		button.onClick.AddListener(() => UIScript.SetPoints(points));
	}

	protected override bool GetPop()
	{
		return true;
	}
}
