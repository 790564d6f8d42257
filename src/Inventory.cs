/*
 * Keeps the contents of each item container and a manager that holds all containers by ID. An
 * Inventory reads its header with GetInfoPacket and its items with GetFullItemInfoPacket, which
 * feeds each item through AddItem. AddItem, RemoveItem and RemoveAll keep the slot map and the
 * three healing lists in step, and every change sets m_bIsDirty, which nothing here clears.
 * InventoryMgr stores containers by m_dwID and also caches the equipment, sack and warehouse
 * containers by type.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public partial class Inventory
{
	/// <summary>
	/// Filter modes for GetListByILT.
	/// </summary>
	public enum eItemListType
	{
		eILT_None = 0,
		eILT_CanPost = 1,
	};
	
	public byte m_bType;		// 物品栏的类型
	public byte m_bKind;		// 物品栏的种类
	public uint m_dwID;			// 物品栏的ID
	public byte m_bWidth;		// 物品栏宽
	public byte m_bHiehgt;		// 物品栏高
	/// <summary>
	/// Written only by GetInfoPacket.
	/// </summary>
	public byte m_bStatus;		
	/// <summary>
	/// The product is truncated to a byte, so 6x6 gives 36 but 16x16 gives 0, and then every slot
	/// scan below sees no slots.
	/// </summary>
	public byte m_bTotalSize;	// m_bWidth * m_bHiehgt;	
	
	/// <summary>
	/// Set only in GetInfoPacket and read only by IsBrotherInventory.
	/// </summary>
	private byte m_bOwnerType;						// 背包的主人是谁？ 0表示角色，1表示副角色
	private uint m_dwData1;
	/// <summary>
	/// Maps slot position to item; AddItem refuses a slot that is already taken, so each slot holds
	/// at most one item.
	/// </summary>
	private SerializableDictionary<byte, Item> m_mapData;
	/// <summary>
	/// These three lists are kept sorted by m_wAmount, smallest first, and contain only items that
	/// are also in m_mapData.
	/// </summary>
	private List<Item> _List_CashHealing;
	private List<Item> _List_GoldHealing;
	private List<Item> _List_APHealing;

    public bool m_bIsDirty = true;//是否在包裹窗口中显示（出自优化封包考虑的机制，没有什么别的含义）

    /// <summary>
    /// Type, kind, ID and size stay zero, so m_bTotalSize is 0 and the slot scans find nothing
    /// until SetSize or GetInfoPacket runs.
    /// </summary>
    public Inventory()
    {
        m_bIsDirty = true;
        m_bOwnerType = 0;
        m_dwData1 = 0;
        m_mapData = new SerializableDictionary<byte, Item>();
        _List_CashHealing = new List<Item>();
        _List_GoldHealing = new List<Item>();
        _List_APHealing = new List<Item>();
    }
    
	public Inventory( byte bType, byte bKind, uint dwID )
	{
        m_bIsDirty = true;
		m_bType			= bType;
		m_bKind			= bKind;
		m_dwID			= dwID;
		m_dwData1		= 0;
		m_mapData		= new SerializableDictionary<byte, Item>();
        _List_CashHealing = new List<Item>();
        _List_GoldHealing = new List<Item>();
        _List_APHealing = new List<Item>();
		
		// New containers default to 6x6, giving 36 slots (0 to 35).
		m_bWidth		= (byte)6;
		m_bHiehgt		= (byte)6;
		m_bTotalSize	= (byte)(m_bWidth*m_bHiehgt);
	}
	
	/// <summary>
	/// The fields are read in this fixed order, two dwords around five bytes, so the order must
	/// match the packet layout exactly.
	/// </summary>
	public void GetInfoPacket(Packet packet)
	{
		m_dwID			= packet.ReadDWord();
		m_bType			= packet.ReadByte();
		m_bKind			= packet.ReadByte();
		m_bWidth		= packet.ReadByte();
		m_bHiehgt		= packet.ReadByte();
		m_bStatus		= packet.ReadByte();
		m_dwData1		= packet.ReadDWord();
		m_bTotalSize	= (byte)(m_bWidth*m_bHiehgt);		
		
		// A warehouse always counts as belonging to the main character, whatever m_dwData1 holds;
		// any other type counts as the secondary character's only when m_dwData1 is nonzero.
		if( m_bType == (byte)InventoryMgr.eType.WAREHOUSE_INVENTORY )
		{
			m_bOwnerType = 0;		
		}
		else if( m_dwData1 != 0 )
		{
			m_bOwnerType = 1;
		}
		else
		{
			m_bOwnerType = 0;
		}
	}

	/// <summary>
	/// Items are added on top of what is already stored; nothing is cleared first.
	/// </summary>
	public void GetFullItemInfoPacket( Packet packet )
	{
		// 更新物品栏的物品
		ushort wItemCount	= packet.ReadWord();
		for( ushort i = 0; i < wItemCount; i++ )
		{
			byte bPos		= packet.ReadByte();
			// A 0xFF entry carries only the position byte, so the loop skips to the next entry
			// without reading more.
			if( bPos == 0xFF )	// 无效的物品栏位置
			{
				continue;
			}
			
			ushort wRefID	= packet.ReadWord();
			
			ItemTemplate pTemplate = GlobalData.g_ItemTemplateMgr.GetItemTemplate( wRefID );
			if( pTemplate == null )	// 物品的模板必须有
			{
				// An unknown template ends the whole read; items added before it stay, and the
				// rest of the entries are left unread in the packet.
				return;
			}
			
			Item pItem		= new Item( pTemplate );
			pItem.GetInfoPacket( packet );		
			if( pTemplate != null )
			{
				// If the slot is already taken, AddItem returns false and this item is dropped.
				AddItem( bPos, pItem );
			}
		}
	}
	
	/// <summary>
	/// Items are not moved or removed; those past the new size stay in the map and in GetCount and
	/// GetList, but the slot scans no longer reach them.
	/// </summary>
	public void SetSize( byte bWidth, byte bHeight )
	{
		m_bWidth	= bWidth;
		m_bHiehgt	= bHeight;
		m_bTotalSize = (byte)(m_bWidth*m_bHiehgt);
	}
	
	public uint GetData1()
	{
		return m_dwData1;
	}
	
	public void SetData1( uint dwData1 )
	{
		m_dwData1	= dwData1;
	}
	
	// 背包是否属于副角
	public bool IsBrotherInventory()
	{
		if( m_bOwnerType == 1 )
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// The healing lists are cleared together with the map so they never refer to removed items.
	/// </summary>
	public void RemoveAll()
	{
        m_bIsDirty = true;
		m_mapData.Clear();
        _List_CashHealing.Clear();
        _List_GoldHealing.Clear();
        _List_APHealing.Clear();
	}
	
	public int GetCount()
	{
		return m_mapData.Count;
	}
	
	public ArrayList GetList()
	{
		int nSize	= GetCount();
		ArrayList list	= new ArrayList();
		list.Capacity	= nSize;
		
		// Items come in the map's enumeration order, not sorted by slot.
		foreach( KeyValuePair<byte, Item> pair in m_mapData )
		{
			list.Add( pair.Value );
		}
		
		return list;	
	}
	
	//根据物品列表类型获取物品列表
	public ArrayList GetListByILT( eItemListType eType)
	{
		int nSize	= GetCount();
		ArrayList list	= new ArrayList();
		list.Capacity	= nSize;
		
		foreach( KeyValuePair<byte, Item> pair in m_mapData )
		{  	
			Item it=pair.Value; 
			// Items with no template are skipped in every mode, so even eILT_None can return fewer
			// items than GetList.
			if (it!=null )
			{
				ItemTemplate template=it.m_pItemTemplate;
				if (template!=null)
				{
					switch( eType )
					{
						case eItemListType.eILT_None:
						{
							list.Add( pair.Value );
						}
						break;
						case eItemListType.eILT_CanPost:
						{
							if (template.m_bCanPost==1)
								list.Add( pair.Value );
						}
						break;
						default:
						{
							list.Add( pair.Value );
						}
						break;
					}
				}
			}			 
		}		
		return list;	
	}

    /// <summary>
    /// Returns the inner list itself, not a copy; a caller that changes it would put it out of step
    /// with the slot map. Any type without a list gives null.
    /// </summary>
    public List<Item> GetSpecialItems(Item.eSpecialUsedType eType)
    {
        List<Item> result = null;
        switch (eType)
        {
            case Item.eSpecialUsedType.eSUT_CashGuildWarHealing:
                result = _List_CashHealing;
                break;
            case Item.eSpecialUsedType.eSUT_GoldHealing:
                result = _List_GoldHealing;
                break;
            case Item.eSpecialUsedType.eSUT_APCure:
                result = _List_APHealing;
                break;
            default: result = null;
                break;
        }
        return result;
    }


    /// <summary>
    /// Because the lists are sorted smallest first, this returns the healing item with the smallest
    /// m_wAmount, or null when that list is empty.
    /// </summary>
    public Item GetSpecialFirstItem(Item.eSpecialUsedType eType)
    {
        Item it = null;
        switch (eType)
        {
            case Item.eSpecialUsedType.eSUT_None:
                break;
            case Item.eSpecialUsedType.eSUT_CashGuildWarHealing:
                if (_List_CashHealing != null && _List_CashHealing.Count > 0) it = _List_CashHealing[0];
                break;
            case Item.eSpecialUsedType.eSUT_GoldHealing:
                if (_List_GoldHealing != null && _List_GoldHealing.Count > 0) it = _List_GoldHealing[0];
                break;
            case Item.eSpecialUsedType.eSUT_APCure:
                if (_List_APHealing != null && _List_APHealing.Count > 0) it = _List_APHealing[0];
                break;
        }
        return it;
    }

	public Item GetItem( byte bPos )
	{
		if( !m_mapData.ContainsKey( bPos ) )
		{
			return null;
		}
		else
		{
			return m_mapData[ bPos ];
		}
	}
	
	//从背包前面查到后
	public Item GetFirstItem()
	{
		Item pItem = null;
	
		// Scans slots 0 to m_bTotalSize-1 in order, so the lowest occupied slot wins.
		for( byte bPos = 0; bPos < m_bTotalSize; ++bPos )
		{
			pItem = GetItem( bPos );
			if( pItem != null )
			{
				return pItem;
			}
		}
		
		return null;
	}
	
	public Item GetFirstItem( byte bType, byte bKind )
	{
		Item pItem = null;
		
		for( byte bPos = 0; bPos < m_bTotalSize; ++bPos )
		{
			pItem = GetItem( bPos );
			if( pItem != null )
			{
				if( pItem.GetItemType() == bType && pItem.GetKind() == bKind )
				{
					return pItem;
				}
			}
		}
		return null;
	}
	
	public Item GetFirstItem(ushort RefID)
	{
		Item pItem = null;
		
		for( byte bPos = 0; bPos < m_bTotalSize; ++bPos )
		{
			pItem = GetItem( bPos );
			if( pItem != null )
			{
				if( pItem.GetRefID() == RefID )
				{
					return pItem;
				}
			}
		}
		return null;
		
	}
	
	/// <summary>
	/// Counts matching items, not their amounts: two stacks of 10 give 2.
	/// </summary>
	public int GetCountItem( ushort RefID )
	{
		int nCount = 0;
		Item pItem = null;
		for( byte bPos = 0; bPos < m_bTotalSize; ++bPos )
		{
			pItem = GetItem( bPos );
			if( pItem != null )
			{
				if( pItem.GetRefID() == RefID )
				{
					nCount++;
				}
			}
		}
		
		return nCount;
	}
	
	public int GetCountItem( byte bType, byte bKind )
	{
		int nCount = 0;
		Item pItem = null;
		for( byte bPos = 0; bPos < m_bTotalSize; ++bPos )
		{
			pItem = GetItem( bPos );
			if( pItem != null )
			{
				if( pItem.GetItemType() == bType && pItem.GetKind() == bKind )
				{
					nCount++;
				}
			}
		}
		
		return nCount;
	}

	//----背包中取得物体
	public Item GetItem( uint dwItemID )
	{
		Item pItem = null;
		
		// Searches the whole map, including slots past m_bTotalSize, unlike the slot scans; items
		// in the map are never null because AddItem reads the item before storing it.
		foreach( KeyValuePair<byte, Item> pair in m_mapData )
		{
			pItem = pair.Value;
			if( pItem.m_dwID == dwItemID )
			{
				return pItem;
			}
		}
		
		return null;
	}

    /// <summary>
    /// Orders by m_wAmount ascending; if either item is null the two count as equal.
    /// </summary>
    private int SpecialItemHealingListComparer(Item lft_item, Item rht_item)
    {
        if (lft_item != null && rht_item != null)
        {
            return lft_item.m_wAmount.CompareTo(rht_item.m_wAmount);
        }
        return 0;
    }

	public bool AddItem( byte bPos, Item pItem )
	{
		if( m_mapData.ContainsKey( bPos ) )
		{
			return false;
		}
		m_bIsDirty = true;
		// Stores the slot on the item itself as well, so the item knows its position.
		pItem.BInventoryPos	= bPos;
		m_mapData.Add( bPos, pItem );

        // Items of a healing type also join their list, and the list is sorted again after each
        // add so index 0 stays the smallest amount.
        switch (pItem.ESUP)
        {
            case Item.eSpecialUsedType.eSUT_None:
                break;
            case Item.eSpecialUsedType.eSUT_CashGuildWarHealing:
                _List_CashHealing.Add(pItem);
                _List_CashHealing.Sort(SpecialItemHealingListComparer);
                break;
            case Item.eSpecialUsedType.eSUT_GoldHealing:
                _List_GoldHealing.Add(pItem);
                _List_GoldHealing.Sort(SpecialItemHealingListComparer);
                break;
            case Item.eSpecialUsedType.eSUT_APCure:
                _List_APHealing.Add(pItem);
                _List_APHealing.Sort(SpecialItemHealingListComparer);
                break;
        }
		return true;
	}
	
	public Item RemoveItem( byte bPos )
	{		
		Item pItem = GetItem( bPos );
		if( pItem != null )
		{
            // Removal is by reference, which matches the instance that AddItem put into the list.
            switch (pItem.ESUP)
            {
                case Item.eSpecialUsedType.eSUT_None:
                    break;
                case Item.eSpecialUsedType.eSUT_CashGuildWarHealing:
                    _List_CashHealing.Remove(pItem);                    
                    break;
                case Item.eSpecialUsedType.eSUT_GoldHealing:
                    _List_GoldHealing.Remove(pItem);
                    break;
                case Item.eSpecialUsedType.eSUT_APCure:
                    _List_APHealing.Remove(pItem);
                    break;
            }
			m_bIsDirty = true;
			m_mapData.Remove( bPos );
		}
		return pItem;
	}
	
	public Item RemoveItem( uint dwItemID )
	{
		// 0xFF marks "not found"; an item stored at slot 255 has the same key, so it cannot be
		// removed through this overload.
		byte bPos	= (byte) 0xFF;	// 物品栏的位置
		
		Item pItem = null;
		
		foreach( KeyValuePair<byte, Item> pair in m_mapData )
		{
			pItem	= pair.Value;
			if( pItem.m_dwID == dwItemID )
			{
				bPos	= pair.Key;			// 物品栏的位置
				break;
			}
		}
		
		if( bPos == 0xFF )	// 如果物品栏的位置为0xFF
		{
			return null;	// 则不存在
		}
		m_bIsDirty = true;
		return RemoveItem( bPos );
	}
	
	/// <summary>
	/// Returns the lowest free slot, or 0xFF when all m_bTotalSize slots are taken.
	/// </summary>
	public byte GetEmptyPos()
	{
		Item pItem = null;
		for( byte bPos = 0; bPos < m_bTotalSize; ++bPos )
		{
			pItem = GetItem( bPos );
			if( pItem == null )	// 如果这个位置没有物品
			{
				return bPos;
			}
		}
		return 0xFF;
	}
	
	public byte GetItemPos( uint dwItemID )
	{
		Item pItem = null;
		for( byte bPos = 0; bPos < m_bTotalSize; ++bPos )
		{
			pItem = GetItem( bPos );
			if( pItem != null && pItem.m_dwID == dwItemID )
			{
				return bPos;
			}
		}
		
		return 0xFF;
	}
	
	public byte GetInventoryType()
	{
		return m_bType;
	}
	
	/// <summary>
	/// Counts only slots below m_bTotalSize; with a size of 36 and 30 items it returns 6.
	/// </summary>
	public byte GetEmptyPosCount()
	{
		byte bEmptyCount = 0;
		
		for( byte bPos = 0; bPos < m_bTotalSize; ++bPos )
		{
			Item item = GetItem( bPos );
			if( item == null )
			{
				bEmptyCount++;
			}
		}
		
		return bEmptyCount;
	}
}

public class InventoryMgr
{
	public enum eType
	{
		EQUIP_INVENTORY		= 1,
		SACK_INVENTORY		= 2,
		WAREHOUSE_INVENTORY	= 3,
	}	

	/// <summary>
	/// Containers keyed by their m_dwID.
	/// </summary>
	private SerializableDictionary<uint, Inventory> m_mapData;
	/// <summary>
	/// Shortcuts set by AddInventory; RemoveAll and RemoveInventory leave them unchanged.
	/// </summary>
	public Inventory m_pEquipInventory	= null;
	public Inventory m_pSackInventory	= null;
	public Inventory m_pWareHouseInventory	= null;
	
	public InventoryMgr()
	{
		m_mapData = new SerializableDictionary<uint, Inventory>();
		m_pEquipInventory = null;
		m_pSackInventory = null;
		m_pWareHouseInventory = null;
	}
	
	public void RemoveAll()
	{
		m_mapData.Clear();
	}
	
	public int GetCount()
	{
		return m_mapData.Count;
	}
	
	public ArrayList GetList()
	{
		int nSize	= GetCount();
		ArrayList list	= new ArrayList();
		list.Capacity	= nSize;
		
		foreach( KeyValuePair<uint, Inventory> pair in m_mapData )
		{
			list.Add( pair.Value );
		}
		
		return list;	
	}
	//-----得到背包栏Inventory
	public Inventory GetInventory( uint dwID )
	{
		if( !m_mapData.ContainsKey( dwID ))
		{
			return null;
		}
		else
		{
			return m_mapData[ dwID ];
		}
	}
	
	/// <summary>
	/// Returns the first match in the map's enumeration order.
	/// </summary>
	public Inventory GetInventory( byte bType, byte bKind )
	{
		Inventory pInventory	= null;
		foreach( KeyValuePair<uint, Inventory> pair in m_mapData )
		{
			pInventory	= pair.Value;
			if( pInventory.m_bType == bType && pInventory.m_bKind == bKind )
			{
				return pInventory;
			}
		}
		
		return null;	
	}
	
	public bool AddInventory( Inventory pInventory )
	{
		// A duplicate ID is refused, and neither the map nor the cached shortcuts change.
		if( m_mapData.ContainsKey( pInventory.m_dwID ))
		{
			return false;
		}
		
		m_mapData.Add( pInventory.m_dwID, pInventory );
		
		// Types 1, 2 and 3 match eType; a later container of the same type replaces the cached
		// reference.
		if( pInventory.GetInventoryType() == 1 )
		{
			m_pEquipInventory = pInventory;
		}
		
		if( pInventory.GetInventoryType() == 2 )
		{
			m_pSackInventory = pInventory;
		}
		
		if( pInventory.GetInventoryType() == 3 )
		{
			m_pWareHouseInventory = pInventory;
		}
		return true;
	}
	
	public Inventory RemoveInventory( uint dwID )
	{
		Inventory pInventory = GetInventory( dwID );
		if( pInventory != null )
		{
			m_mapData.Remove( dwID );
		}
		return pInventory;	
	}
}
