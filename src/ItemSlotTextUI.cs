using UnityEngine;

/// <summary>
/// Lists the items set in the sockets of the selected item, in the rect "&lt;group&gt;_SlotText" of the
/// common layout.
/// </summary>
public class ItemSlotTextUI
{
	private CRect	m_pRectText;
	private string	m_szText;
	private Item	m_pItem;

	public Item Item
	{
		get { return m_pItem; }
		set
		{
			m_pItem = value;
			m_szText = null;
		}
	}

	/// <summary>
	/// 1 for the elder's items, 2 for the brother's.
	/// </summary>
	public int SelectedClass { get; set; }

	public ItemSlotTextUI(string szRectParent)
	{
		m_pRectText = UIManager.CommonUIRectManager.RegisterRect(szRectParent, szRectParent + "_SlotText", 0, 0, 0, 0);
	}

	/// <summary>
	/// Builds the text when the item changes; false when the item has nothing in its sockets.
	/// </summary>
	public bool MakeSlotItemInfo(Item pItem)
	{
		if (pItem != m_pItem || m_szText == null)
		{
			Item = pItem;
			m_szText = string.Empty;
			if (pItem != null && pItem.m_wSocketRefID != null)
			{
				for (int i = 0; i < pItem.m_bSocketCount && i < pItem.m_wSocketRefID.Length; ++i)
				{
					ItemTemplate pTemplate = GlobalData.GetItemTemplate(pItem.m_wSocketRefID[i]);
					if (pTemplate != null)
						m_szText += pTemplate.m_szName + "\n";
				}
			}
		}
		return m_szText.Length > 0;
	}

	public void OnOnGUI()
	{
		GUI.Label(m_pRectText.rect, m_szText, GlobalData.GetGUIStyle(eGUIStyle.Text20));
	}
}
