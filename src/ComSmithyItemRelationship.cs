/*
 * Shows a chain of related items as icons joined by arrows, and reports taps on an icon by its
 * position. Awake hides every icon and arrow and attaches a tap handler to each icon. Refresh then
 * shows one icon per list entry and one arrow between each neighbouring pair.
 */
using UnityEngine;
using System.Collections.Generic;

public class ComSmithyItemRelationship : MonoBehaviour {
	
	public delegate void TapRelationship( int index );
	
	#region MemberVariables
	
	[SerializeField]
	private Libra.Unity.UI.ComIcon[] m_Icons;
	
	[SerializeField]
	private GameObject[] m_GoArrows;
	
	
	/// <summary>
	/// The default empty delegate lets taps fire before any listener is attached.
	/// </summary>
	public TapRelationship onTapRelationship = delegate(int a) {};
	
	#endregion
	
	#region Methods
	
	// Public
	public void Refresh( List<BaseTxtItemData> list )
	{
		int iconCount = list.Count;
		// For example, three items light three icons and two arrows. An empty list gives -1, which
		// hides every arrow.
		int arrowCount = list.Count-1;
		for( int i=0; i<m_Icons.Length; ++i )
		{
			if( i < iconCount )
			{
				m_Icons[i].gameObject.SetActive( true );
				m_Icons[i].SetupIcon( LegendItemIcon.Create(list[i], false) );
			}
			else
			{
				m_Icons[i].gameObject.SetActive( false );
			}
		}
		
		for( int i=0; i<m_GoArrows.Length; ++i )
		{
			m_GoArrows[i].gameObject.SetActive( i < arrowCount );
		}
	}
	
	// Initialize
	void Awake()
	{
		foreach( var icon in m_Icons )
		{
			icon.gameObject.SetActive( false );
			// The shared handler finds the tapped icon's index by comparing GameObjects against
			// the array.
			ComTapObject.SetupTouch( icon.gameObject, true ).onTap = delegate(GameObject go ) 
			{
				int max = m_Icons.Length;
				for( int i=0; i<max; ++i )
				{
					if( m_Icons[i].gameObject.Equals( go ) )
					{
						onTapRelationship( i );
						break;
					}
				}
			};
		}
		
		foreach( var go in m_GoArrows )
		{
			go.SetActive( false );
		}
	}
	#endregion
}
