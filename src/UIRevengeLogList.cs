/*
 * Builds one row of the revenge log. The constructor clones a template under a parent and finds
 * its UIRevengeLogListData. SetUIData fills the name, type, result icon and date, and Release
 * destroys the data component.
 */
using UnityEngine;

public class UIRevengeLogList
{
    public UIRevengeLogListData	m_uiData = null;
	public GameObject		m_pSelf		= null;
	
	// 생성
	public UIRevengeLogList(GameObject objParent, GameObject objTemplate)
	{
		m_pSelf = NGUITools.AddChild(objParent, objTemplate);
		m_uiData = m_pSelf.GetComponent<UIRevengeLogListData>();
		// A template without UIRevengeLogListData only logs here, but SetUIData needs m_uiData to
		// be set.
		if(m_uiData == null)
		{
			Debug.Log("m_uiData == null");
		}
	}

    public void SetUIData(string szName, ushort wLevel, byte bRevengeType, byte m_bResultType, RSTime Date)
    {
        // Name and level read as "Name[Lv12]" for a level of 12.
        m_uiData.m_LabelNameLevel.text = szName + "[Lv" + wLevel.ToString() + "]";

        string szType = string.Empty;

        // Revenge, ambush and world-war revenge each take a string-table text; any other request
        // type shows "No Type".
        switch (bRevengeType)
        {
            case (byte)eREQUEST_TYPE.RQ_REVENGE:
                szType = StringData.GetStringData(StringData.UIMessage_6);
                break;
            case (byte)eREQUEST_TYPE.RQ_AMBUSH:
                szType = StringData.GetStringData(StringData.UICommunity_49);
                break;
			case (byte)eREQUEST_TYPE.RQ_REVENGEWORLDWAR:
				szType = StringData.GetStringData(StringData.UICommunity_18);
				break;
		default:
			szType = "No Type";
			break;
        }
        m_uiData.m_LabelType.text = szType;

        // Only the success and fail results toggle the icons; any other result leaves both icons
        // as they were.
        switch (m_bResultType)
        {
            case (byte)eCOMPLETE_TYPE.CT_SUCCESS:
                NGUITools.SetActive(m_uiData.m_SpriteIcon_Complete.gameObject, true);
                NGUITools.SetActive(m_uiData.m_SpriteIcon_Failed.gameObject, false);
                break;
            case (byte)eCOMPLETE_TYPE.CT_FAIL:
                NGUITools.SetActive(m_uiData.m_SpriteIcon_Complete.gameObject, false);
                NGUITools.SetActive(m_uiData.m_SpriteIcon_Failed.gameObject, true);
                break;
        }

        // The date is written as year.month.day with no zero padding.
        m_uiData.m_LabelDate.text = Date.m_wYear.ToString() + "." + Date.m_wMonth.ToString() + "." + Date.m_wDay.ToString();
    }

    public void Release()
    {
        // Only the data component is destroyed here; m_pSelf stays in place.
        if (m_uiData != null)
        {
            UnityEngine.Object.Destroy(m_uiData);
            m_uiData = null;
        }
    }
}
