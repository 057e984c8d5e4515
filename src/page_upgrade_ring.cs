/*
 * Drives the ring upgrade screen. Init must run before any other call: it finds the child widgets
 * by name and clones one list icon per entry of the shared ring list. Open either shows the
 * slot-unlock popup or shows the main popup with the ring equipped in that slot selected.
 * RefreshFocus rebuilds the detail panel and buttons for the selected entry. The equip handlers
 * edit the shared ring list in place and then redraw page_main, the icons and the panel.
 */
using UnityEngine;

public class page_upgrade_ring : MonoBehaviour {
	
	/// <summary>
	/// Index into the shared ring list of the selected entry; a negative value means nothing is
	/// selected and the empty text is shown.
	/// </summary>
	int m_Focus;

	public pop_alert m_POPAlert;

	page_main m_PageMain;
	
	pop_motion m_UIPOP;
	
	page_sell_ring m_PageSellRing;
	UISprite m_PageSellRingBack; 
	
	page_make_ring m_PageMakeRing;
	UISprite m_PageMakeRingBack;
	
	pop_open_ring_slot m_POPOpenSlot;

	UILabel m_EmptyText;

	UISprite m_FocusIcon;
	UISprite m_FocusIconBack;
	UILabel m_FocusIconName;
	UILabel m_FocusIconText;

	UISprite m_UIButton_Sell;
	UISprite m_UIButton_Make;
	UISprite m_UIButton_SetOn;
	UISprite m_UIButton_SetOff;
	
	UIScrollView m_UIScroll;
	UIGrid m_UIGrid;
		
	/// <summary>
	/// One icon per entry in the ring list, sized when the component is created and filled by Init;
	/// icon i stands for list entry i.
	/// </summary>
	scroll_icon_hava_ring[] m_UIRing = new scroll_icon_hava_ring[DEF_Balancing_Ring.GetListRing().Length];
	
	System.Text.StringBuilder m_TempStr = new System.Text.StringBuilder();

	public void Open( int nSlot )
	{
		gameObject.SetActive( true );
		
		// The selection is the list index of the ring that GetFocusRingIndex reports as equipped
		// in this slot.
		int focus = DEF_Balancing_Ring.GetFocusRingIndex( nSlot );
		
		// For slots at or beyond DEF.Slot the unlock popup replaces the main popup, and neither
		// the list nor the focus is refreshed.
		if ( nSlot >= DEF.Slot )
		{
			m_POPOpenSlot.Open();
			
			m_UIPOP.gameObject.SetActive( false );
		}
		else
		{
			m_POPOpenSlot.Close();
			
			m_UIPOP.gameObject.SetActive( true );
			m_UIPOP.Play();
			
			RefreshHaveRingList();
			RefreshFocus( focus );
		}
	}
	
	public void RefreshFocus( int nFocus )
	{
		// All optional widgets are hidden first, so each branch below only turns on what it needs.
		m_EmptyText.gameObject.SetActive( false );
		
		m_UIButton_Sell.gameObject.SetActive( false );
		m_UIButton_Make.gameObject.SetActive( false );
		m_UIButton_SetOn.gameObject.SetActive( false );
		m_UIButton_SetOff.gameObject.SetActive( false );
		
		m_Focus = nFocus;
		
		for ( int i = 0; i < m_UIRing.Length; i++ )
			m_UIRing[i].SetFocus( nFocus );
		
		if ( nFocus >= 0 )
		{
			// nFocus must be a valid list index here; an entry holding a negative value is shown
			// the same way as no selection.
			int nRing = DEF_Balancing_Ring.GetListRing()[nFocus];
			
			if ( nRing >= 0 )
			{
				m_FocusIconBack.gameObject.SetActive( true );
				
				m_FocusIcon.spriteName = DEF_Balancing_Ring.getIconSprite( nRing );
				m_FocusIconBack.spriteName = DEF_Balancing_Ring.getIconBackSprite( nRing );
				m_FocusIconName.text = DEF_Balancing_Ring.getName( nRing, 2 );
				m_FocusIconText.text = DEF_Balancing_Ring.getText( nRing );

				// Equipping adds FocusValue*(slot index + 1), so entries at or above FocusValue
				// count as equipped. Such a ring only offers unequip, and page_main receives its
				// getFocus value.
				if ( nRing >= DEF_Balancing_Ring.FocusValue )
				{
					m_UIButton_SetOff.gameObject.SetActive( true );

					m_PageMain.RefreshFocusRing( DEF_Balancing_Ring.getFocus( nRing ) );
				}
				else
				{
					m_UIButton_Sell.gameObject.SetActive( true );
					m_UIButton_Make.gameObject.SetActive( true );
					m_UIButton_SetOn.gameObject.SetActive( true );
				}
			}
			else
			{
				m_FocusIconBack.gameObject.SetActive( false );
				
				m_EmptyText.gameObject.SetActive( true );
			}
		}
		else
		{
			m_FocusIconBack.gameObject.SetActive( false );
			
			m_EmptyText.gameObject.SetActive( true );
		}
	}
  
	public void Close()
	{
		gameObject.SetActive( false );
	}	

	public void RefreshHaveRingList()
	{
		for ( int i = 0; i < m_UIRing.Length; i++ )
			m_UIRing[i].Refresh();
		
		// Lays the grid out again after every icon has refreshed.
		m_UIGrid.Reposition();
	}

	public void RefreshFocusToSlotRing()
	{
		int nIndex = m_PageMain.getRingSlotIndex ();

		if (nIndex >= 0)
		{
			m_PageMain.RefreshSettingRing ();

			// Reselects whatever ring is now equipped in page_main's current slot; nothing happens
			// when page_main reports no slot.
			int focus = DEF_Balancing_Ring.GetFocusRingIndex( nIndex );
			
			RefreshFocus( focus );
		}
	}

	public void OnClick_SetOn()
	{
		int nIndex = m_PageMain.getRingSlotIndex();
		
		if ( nIndex >= 0 )
		{
			int old_focus = DEF_Balancing_Ring.GetFocusRingIndex( nIndex );
			
			// A ring rejected by the duplicate check for this slot raises an alert and leaves the
			// list unchanged.
			if ( DEF_Balancing_Ring.CheckDuplicate( nIndex, DEF_Balancing_Ring.GetListRing()[m_Focus] ) )
			{
				DEF.DEBUG( "Can't set duplicate" );
				
				m_POPAlert.Open( RootGlobal.GetString( RootGlobal.TAG.ALERT_DUPLICATE_RING ) );
				
				return;
			}
			
			// The slot's share is first removed from the ring previously equipped there. With slot
			// index 1 that share is 2*FocusValue, so the slot moves from the old ring to the new
			// one.
			if ( old_focus >= 0 )
				DEF_Balancing_Ring.GetListRing()[old_focus] = DEF_Balancing_Ring.GetListRing()[old_focus] - DEF_Balancing_Ring.FocusValue*(nIndex+1);
				
			// Adds the same share to the selected entry, lifting it to FocusValue or above so
			// RefreshFocus shows the unequip button.
			DEF_Balancing_Ring.GetListRing()[m_Focus] = DEF_Balancing_Ring.GetListRing()[m_Focus] + DEF_Balancing_Ring.FocusValue*(nIndex+1);
				
			// The list is shared, so page_main, the icons and the detail panel are each redrawn
			// from it after the edit.
			m_PageMain.RefreshSettingRing();
			
			RefreshHaveRingList();			
			RefreshFocus( m_Focus );
		}
		else
		{
			DEF.DEBUG( "Error Slot Index" );	
		}
	}
	
	public void OnClick_SetOff()
	{
		int nIndex = m_PageMain.getRingSlotIndex();
		
		if ( nIndex >= 0 )
		{
			// Removes the share OnClick_SetOn added for page_main's current slot index, returning
			// the entry to its unequipped value.
			DEF_Balancing_Ring.GetListRing()[m_Focus] = DEF_Balancing_Ring.GetListRing()[m_Focus] - DEF_Balancing_Ring.FocusValue*(nIndex+1);
				
			m_PageMain.RefreshSettingRing();
			
			RefreshHaveRingList();			
			RefreshFocus( m_Focus );
		}
		else
		{
			DEF.DEBUG( "Error Slot Index" );	
		}
	}

	public void OnClick_Sell()
	{
		// The sell subpage works on the selected list index; its backdrop stays shown until
		// OnClick_CloseSell hides both.
		m_PageSellRing.Open( m_Focus );
	
		m_PageSellRingBack.gameObject.SetActive( true );
	}
	
	public void OnClick_CloseSell()
	{
		m_PageSellRing.Close();
		
		m_PageSellRingBack.gameObject.SetActive( false );
	}
	
	public void OnClick_Make()
	{
		m_PageMakeRing.Open( m_Focus );
		
		m_PageMakeRingBack.gameObject.SetActive( true );
	}
	
	public void OnClick_CloseMake()
	{
		m_PageMakeRing.Close();

		m_PageMakeRingBack.gameObject.SetActive( false );
	}

	public void OpenPOPGetRing( int nMakeRing, bool nJustResult )
	{
		// Passes straight through to page_main, so subpages initialised with this page can show
		// the ring result popup.
		m_PageMain.OpenPOPGetRing( nMakeRing, nJustResult );
	}
	
	public void Init( page_main nPageMain )
	{
		m_PageMain = nPageMain;
	
		// Lookups use exact child names, so renaming a scene object breaks them; most widgets sit
		// under the "pop" child.
		m_UIPOP = transform.Find( "pop" ).GetComponent<pop_motion>();
		
		m_POPOpenSlot = transform.Find( "pop_open_ring_slot" ).GetComponent<pop_open_ring_slot>();
		m_POPOpenSlot.Init( m_PageMain );
		
		m_PageSellRing = m_UIPOP.transform.Find( "page_sell_ring" ).GetComponent<page_sell_ring>();
		m_PageSellRing.Init( this );

		m_PageSellRingBack = m_UIPOP.transform.Find( "page_sell_ring_back" ).GetComponent<UISprite>();
		
		m_PageMakeRing = m_UIPOP.transform.Find( "page_make_ring" ).GetComponent<page_make_ring>();
		m_PageMakeRing.Init( this );
		
		m_PageMakeRingBack = m_UIPOP.transform.Find( "page_make_ring_back" ).GetComponent<UISprite>();
		
		m_EmptyText = m_UIPOP.transform.Find( "empty_text" ).GetComponent<UILabel>();
		
		m_FocusIconBack = m_UIPOP.transform.Find( "focus_icon" ).GetComponent<UISprite>();
		m_FocusIcon = m_FocusIconBack.transform.Find( "icon" ).GetComponent<UISprite>();
		m_FocusIconName = m_FocusIconBack.transform.Find( "name" ).GetComponent<UILabel>();
		m_FocusIconText = m_FocusIconBack.transform.Find( "text" ).GetComponent<UILabel>();

		m_UIButton_Sell = m_UIPOP.transform.Find( "button_sell" ).GetComponent<UISprite>();
		m_UIButton_Make = m_UIPOP.transform.Find( "button_make" ).GetComponent<UISprite>();
		m_UIButton_SetOn = m_UIPOP.transform.Find( "button_seton" ).GetComponent<UISprite>();
		m_UIButton_SetOff = m_UIPOP.transform.Find( "button_setoff" ).GetComponent<UISprite>();
		
		m_UIScroll = m_UIPOP.transform.Find( "Scroll View" ).GetComponent<UIScrollView>();
		m_UIGrid = m_UIScroll.transform.Find( "Grid" ).GetComponent<UIGrid>();

		// The template icon in the grid is cloned once per list entry and then hidden, so only the
		// clones are laid out.
		scroll_icon_hava_ring obr = m_UIGrid.transform.Find("scroll_icon_hava_ring").GetComponent<scroll_icon_hava_ring>();

		for ( int i = 0; i < m_UIRing.Length; i++ )
		{
			m_UIRing[i] = (scroll_icon_hava_ring) Instantiate( obr, obr.transform.position, Quaternion.identity );
			m_UIRing[i].transform.parent = obr.transform.parent;
			// Scale is reset to one after reparenting, and Init gives each clone its list index.
			m_UIRing[i].transform.localScale = new Vector3(1f,1f,1f);
			
			m_UIRing[i].gameObject.SetActive( true );

			m_UIRing[i].Init( this, i );
		}

		obr.gameObject.SetActive( false );
	}
}
