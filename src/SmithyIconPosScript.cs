/*
 * Holds inspector-assigned references to the material icon slots and the target equipment icon; it
 * contains no logic.
 */
using UnityEngine;

public class SmithyIconPosScript : MonoBehaviour {
	
	#region MemberVariables
	
	public Libra.Unity.UI.ComIcon[] materialList;
	public Libra.Unity.UI.ComIcon targetEquipment;
	
	#endregion
}
