/*
 * Shows a popup for picking a material for a piece of equipment. The chosen material is passed to
 * onSelectMaterial and the popup closes.
 */
using UnityEngine;
using UnityEngine.Events;
using Libra.Unity.UI;

public class LogicSmithySelectMaterial : Libra.Unity.UI.LIBUnityUIObj<UISmithySelectMaterial> {
	
	private EquipmentData m_EquipmentData;
	
	/// <summary>
	/// The empty default lets a selection be made even if the caller attaches no listener.
	/// </summary>
	public UISmithySelectMaterial.SelectMaterial onSelectMaterial = delegate( EquipmentData a ) {};
	
	#region Constructor
	public LogicSmithySelectMaterial( EquipmentData data ) : base()
	{
		m_EquipmentData = data;
	}
	#endregion
	
	#region Override
	protected override void OnCreate ()
	{
		base.OnCreate ();
		SetPrefab( "UI/Smithy/UISmithySelectMaterial", string.Empty );
		UIScript.onTapEsc = Finish;
		// The listener runs before Finish, so it receives the choice while this popup is still
		// active.
		UIScript.onSelectMaterial = delegate( EquipmentData data ) {
			onSelectMaterial( data );
			Finish();
		};
		UIScript.Refresh( m_EquipmentData );
	}
	
	protected override bool GetPop ()
	{
		return true;
	}
	#endregion
}
