using com.tellaren.legend.net.protocol;

/// <summary>
/// Pushed when a raid boss appears: its table id. The pop-up that tells it opens on arrival.
/// </summary>
public class RaidBossAppearResponse : GResponse
{
	public int txtId
	{
		get
		{
			return GetInt(1);
		}
	}

	protected override void OnReceive()
	{
		if (LegendRoot.GetInstance() != null)
		{
			LegendRoot.GetInstance().ActiveObj(new LogicRaidBossAppear(txtId));
		}
	}
}
