using Libra.Unity.UI;

/// <summary>
/// The settlement of a dungeon battle (mode 1) or a dungeon event battle (mode 2): the three
/// gains and the result; back to the dungeon.
/// </summary>
public class UISettlementDungeonController : LIBUnityUIObj<UISettlement>
{
	public UISettlementController.NoParamFunc transPortHandle;

	private int[] m_Gains;
	private bool m_Result;
	private int m_Mode;

	public UISettlementDungeonController(int first, int second, int third, bool result, int mode)
	{
		m_Gains = new[] { first, second, third };
		m_Result = result;
		m_Mode = mode;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Settlement/UISettlement", string.Empty);
		UIScript.onBack = () => transPortHandle();
		string key = m_Mode == 1 ? "${UI_DUN_GAINS}" : "${UI_DUN_EVENT_GAINS}";
		UIScript.Show(m_Result, LocalizationManager.GetInstance().GetString(key, m_Gains[0], m_Gains[1], m_Gains[2]), string.Empty, string.Empty, false);
	}
}
