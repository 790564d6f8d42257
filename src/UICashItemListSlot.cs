/*
 * Builds one row of the cash item list. UICashItemListSlotUIData holds the row's widget references
 * and values. The slot wrapper instantiates a template under a parent and fills those fields
 * through SetUIData, and Release detaches the data component.
 */
using UnityEngine;

public class UICashItemListSlotUIData : MonoBehaviour
{
	public ushort m_wRefID; // template index
	public uint m_dwCost;
	public UISprite m_imgItemIcon;
	public UILabel m_labelItemCost;
	public UILabel m_labelItemDesc;
	public UILabel m_labelItemName;
	public UISprite m_imgSelected;
}

public class UICashItemListSlot
{
	UICashItemListSlotUIData m_uiData;
	public GameObject m_pSelf;
	public UICashItemListSlot(GameObject objParent, GameObject objTemplate)
	{
		m_pSelf = NGUITools.AddChild(objParent, objTemplate);
		m_uiData = m_pSelf.GetComponent<UICashItemListSlotUIData>();
		if (m_uiData == null) 
		{
			Debug.Log("m_uiData == null");
		}
	}
	
	/// <summary>
	/// SHOP and NARAMLIST fill the same fields and differ only in the format string used for the
	/// cost; any other type leaves the row unchanged.
	/// </summary>
	public void SetUIData(UICashItemList.eType bType, ushort wRefID, string strIconName, 
		string strItemName, uint dwCost, string strItemDesc)
	{
		if (bType == UICashItemList.eType.SHOP)
		{
			m_uiData.m_dwCost = dwCost;
			m_uiData.m_wRefID = wRefID;
			m_uiData.m_imgItemIcon.spriteName = strIconName;
			// The cost goes through CalGoldComma before it is put into the format string.
			m_uiData.m_labelItemCost.text = StringData.GetStringData(StringData.UIShop_0, GlobalData.CalGoldComma(dwCost));
			m_uiData.m_labelItemDesc.text = strItemDesc;
			m_uiData.m_labelItemName.text = strItemName;
		}
		else if(bType == UICashItemList.eType.NARAMLIST)
		{
			m_uiData.m_dwCost = dwCost;
			m_uiData.m_wRefID = wRefID;
			m_uiData.m_imgItemIcon.spriteName = strIconName;
			m_uiData.m_labelItemCost.text = StringData.GetStringData(StringData.UICashItemListSlotUIData_0, GlobalData.CalGoldComma(dwCost));
			m_uiData.m_labelItemDesc.text = strItemDesc;
			m_uiData.m_labelItemName.text = strItemName;
		
		}
    }
	
	/// <summary>
	/// Destroys only the data component; the row's GameObject in m_pSelf stays in the scene.
	/// </summary>
	public void Release()
	{
		if(null != m_uiData)
		{
			Object.Destroy(m_uiData);
			m_uiData = null;
		}
	}
}
