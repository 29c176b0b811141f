/*
 * Displays one forgeable item in the smithy list as a styled icon. SetItem builds an inner item
 * icon with a count badge and the item name, then reads the item's makeUpData. If the materials
 * are sufficient, it shows the active frame and a rarity diamond. If not, it adds a mask and the
 * inactive frame and hides the diamond.
 */
using UnityEngine;
using Libra.Unity.UI;

public class ComSmithyItem : ComIcon {
	
	#region MemberVariables
	
	[SerializeField]
	private ComIcon m_IcomItem;
	[SerializeField]
	private UnityEngine.UI.Image m_ImgBG;
	[SerializeField]
	private UnityEngine.UI.Image m_ImgQualityDiamond;
	[SerializeField]
	private UnityEngine.UI.Image m_ImgNameFrame;
	[SerializeField]
	private UnityEngine.UI.Text m_TxtName;
	
	#endregion
	
	#region Methods
	
	public void SetItem( BaseTxtItemData itemData )
	{
		LegendItemIcon iconItem = (LegendItemIcon)LegendItemIcon.Create( itemData, true );
		// Long-press detail is switched off here, presumably so a long press on the inner icon
		// does not open an item detail view.
		iconItem.enableLongTouchForDetail = false;
		
		m_IcomItem.SetupIcon( iconItem );
		m_IcomItem.AddSubView( "num", new LegendSubNumIcon(itemData.GetCount(), "FFFFFFFF") );
		m_TxtName.text = itemData.name;
		// When makeUpData is null, none of the frame, name background, mask or diamond images are
		// touched, so they keep whatever look an earlier SetItem call left on this reused view.
		if (itemData.makeUpData != null)
		{
			if(itemData.makeUpData.isMaterialEnough)
			{
				// Removing "Mask" undoes the overlay that the insufficient branch adds, so a view
				// that switches between the two states shows the correct look each time.
				m_IcomItem.RemoveSubView( "Mask" );
				
				PNGs.SetImage( m_ImgBG, "frame_active", true );
				PNGs.SetImage( m_ImgNameFrame, "equipname_bg", true );
				
				m_ImgQualityDiamond.gameObject.SetActive( true );
				// A rarity outside these four cases leaves the diamond visible with whatever
				// sprite it already had.
				switch( itemData.rare )
				{
				case ConstantItemRare.Good:
					PNGs.SetImage( m_ImgQualityDiamond, "diamond_green", true );
					break;
				case ConstantItemRare.Excellent:
					PNGs.SetImage( m_ImgQualityDiamond, "diamond_blue", true );
					break;
				case ConstantItemRare.Epic:
					PNGs.SetImage( m_ImgQualityDiamond, "diamond_purple", true );
					break;
				case ConstantItemRare.Legend:
					PNGs.SetImage( m_ImgQualityDiamond, "diamond_orange", true );
					break;
				}
			}
			else
			{
				m_IcomItem.AddSubView( "Mask", new LegendSubMaskIcon() );

				PNGs.SetImage( m_ImgBG, "frame_unactive", true );
				PNGs.SetImage( m_ImgNameFrame, "equipname_bg2", true );
				
				m_ImgQualityDiamond.gameObject.SetActive( false );
			}
		}
	}
	
	#endregion
}
