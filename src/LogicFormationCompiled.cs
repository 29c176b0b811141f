using Libra.Unity;

/// <summary>
/// The formation screen, from the city (save and leave) or before a battle (save, then send the
/// battle start through sendBattleRequestHandle); the start's reply takes the player into the
/// battle.
/// </summary>
public class LogicFormationCompiled : UIChooseArmyController
{
	private bool m_FromCity;

	public LogicFormationCompiled(bool fromCity)
	{
		m_FromCity = fromCity;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		if (m_FromCity)
		{
			UIScript.GetComponentInChildren<UIChooseArmy>().battleBtn.SetActive(false);
		}
		foreach (int code in GoBattleHelper.START_REPLY_CODES)
		{
			NetworkManager.GetHandler().RegisterResponseReceiver(code, OnStartBattle);
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		foreach (int code in GoBattleHelper.START_REPLY_CODES)
		{
			NetworkManager.GetHandler().CancelResponseReceiver(code, OnStartBattle);
		}
	}

	private void OnStartBattle(LResponse response)
	{
		GoBattleHelper.EnterBattle((com.tellaren.legend.net.protocol.GResponse)response);
	}
}
