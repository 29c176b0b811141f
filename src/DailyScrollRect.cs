/*
 * Passes drags on to ScrollRect only while the isCouldDrag callback is set and returns true.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyScrollRect : ScrollRect
{
	
	public IsCouldDrag isCouldDrag;
	public override void OnDrag (UnityEngine.EventSystems.PointerEventData eventData)
	{
		if( isCouldDrag != null && isCouldDrag() )
		{
			base.OnDrag (eventData);
		}
		
	}
	
	public delegate bool IsCouldDrag();
}
