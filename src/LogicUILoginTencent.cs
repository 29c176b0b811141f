/*
 * Declares the logic class for UILoginTencent through the generic base, adding nothing.
 */
using Libra.Unity.UI;
using UnityEngine;

public class LogicUILoginTencent : LIBUnityUIObj<UILoginTencent>
{
	
}
