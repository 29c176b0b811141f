using Libra;

/// <summary>
/// The server choice: the server-list plug-in lists the servers for this account and reports the
/// player's choice to the handler; closing this closes the list.
/// </summary>
public class LogicSelectServerRegion : LIBObj
{
	private readonly ISelectServerRegionHandler m_Handler;

	public LogicSelectServerRegion(ISelectServerRegionHandler handler)
	{
		m_Handler = handler;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		FrServerListHelper.Init();
		FrServerListHelper.Launch(ConstantData.VERSION, ConstantData.GameID.ToString(), ConstantData.UID, ConstantData.DeviceId, m_Handler);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		FrServerListHelper.Clear();
	}
}
