/*
 * Displays the result of a forge for one piece of equipment. The data comes from the constructor
 * and is pushed into the UI in OnCreate; escape closes the screen.
 */
using UnityEngine;
using UnityEngine.Events;
using Libra.Unity;
using Libra.Unity.UI;
using com.tellaren.legend.net.protocol;

public class LogicSmithyFinish : LIBUnityUIObj<UISmithyFinish> {
	
	private EquipmentData m_EquipmentData;
	
	#region Constructor
	public LogicSmithyFinish( EquipmentData data ) : base()
	{
		m_EquipmentData = data;
	}
	#endregion
	
	#region Override
	protected override void OnCreate ()
	{
		base.OnCreate ();
		SetPrefab( "UI/Smithy/UISmithyFinish", string.Empty );
		UIScript.onTapEsc = Finish;
		UIScript.Refresh( m_EquipmentData );
	}
	
	protected override bool GetPop ()
	{
		return true;
	}
	#endregion
}
