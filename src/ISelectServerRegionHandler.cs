using System.Collections.Generic;

/// <summary>
/// What the server-list plug-in reports: the server chosen (its addresses and id), a chosen server
/// under maintenance, or the way back to the login.
/// </summary>
public interface ISelectServerRegionHandler
{
	void OnDecideServerRegion(Dictionary<string, object> dic);

	void OnSelectedServerMaintenance(string maintenanceDuration);

	void OnBackToLogin();
}
