using Libra.Unity.UI;
using SimpleFramework;

/// <summary>
/// Starts the Lua framework that the login and server-list plug-ins run on, showing its progress;
/// a player who has not yet accepted the terms is asked to, then the handler goes on to the login.
/// </summary>
public class LogicLuaFramwork : LIBUnityUIObj<UILogin>
{
	private readonly IUpdateHandler m_Handler;
	private bool m_Finished;

	public LogicLuaFramwork(IUpdateHandler handler)
	{
		m_Handler = handler;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Login/UILogin", string.Empty);
		m_Finished = false;
		GlobalGenerator.Build();
	}

	protected override void OnUpdate()
	{
		base.OnUpdate();
		if (m_Finished || !GlobalGenerator.IsLuaInitialized())
		{
			return;
		}
		m_Finished = true;
		UIScript.NotifyToInitFinish();
		if (UserData.GetInstance().isAlreadyPopRule)
		{
			m_Handler.OnUpdateResourceFinish();
		}
		else
		{
			LogicRuleInLogin rule = new LogicRuleInLogin();
			rule.OnStartGame = m_Handler.OnUpdateResourceFinish;
			LegendRoot.GetInstance().ActiveObj(rule);
		}
	}

	public interface IUpdateHandler
	{
		void OnUpdateResourceFinish();
	}
}
