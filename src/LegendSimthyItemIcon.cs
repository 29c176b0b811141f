/*
 * Adapts an item data object into an icon view that renders through ComSmithyItem. CreateViewList
 * wraps each item of a list in this adapter.
 */
using System.Collections.Generic;
using Libra.Unity.UI;

public class LegendSimthyItemIcon : LegendBaseIcon
{
	#region Constructor
	public LegendSimthyItemIcon( BaseTxtItemData itemData ) : base()
	{
		obj = itemData;
	}
	#endregion

	#region Methods
	public override void OnView()
	{
		// The cast requires the bound comIcon to be a ComSmithyItem; any other component type
		// throws here.
		var smithyItem = (ComSmithyItem)comIcon;
		smithyItem.SetItem( (BaseTxtItemData)obj );
	}

	public static List<IconView> CreateViewList( List<BaseTxtItemData> itemList )
	{
		var resultList = new List<IconView>();
		foreach( var item in itemList )
		{
			resultList.Add( new LegendSimthyItemIcon( item ) );
		}
		return resultList;
	}
	#endregion
}
