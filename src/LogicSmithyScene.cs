/*
 * Loads the smithy level from its asset bundle, then opens the smithy UI once loading completes.
 */
using UnityEngine;
using UnityEngine.Events;
using Libra.Unity.UI;

public class LogicSmithyScene : ComLevelObj
{
	#region Override
	protected override void OnCreate ()
	{
		base.OnCreate ();
		LoadLevelByAssetbundle( "Level_duanzaotai" );
	}
	
	protected override void OnLevelLoadFinish ()
	{
		base.OnLevelLoadFinish ();
		// LogicSmithy is only created after the level has loaded.
		LegendRoot.GetInstance().ActiveObj( new LogicSmithy() );
	}
	#endregion

}
