/*
 * Creates one schedule row from a template and fills its count, name and time labels.
 */
using UnityEngine;
public class UIScheduleListData : MonoBehaviour
{
	public ushort m_wRefID; // template index
    public byte m_bType;
    public UILabel m_labelScheduleCount;
    public UILabel m_labelScheduleTime;
    public int m_nLimitTime;
	public UILabel m_labelScheduleName;
    public GameObject m_pCancleButton;
    public UILabel m_labelButtonText;
    public GameObject m_pCompleteImg;
}
public class UIScheduleList
{
	public UIScheduleList(GameObject objParent, GameObject objTemplate)
	{
		m_pSelf = NGUITools.AddChild(objParent, objTemplate);
		m_uiData = m_pSelf.GetComponent<UIScheduleListData>();
		if (m_uiData == null) 
		{
			Debug.Log("m_uiData == null");
		}
	}
	
    /// <summary>
    /// Hides the cancel button on every fill, so a row filled again starts with it hidden; the type
    /// and template index are stored on the data component.
    /// </summary>
    public void SetUIData(byte bType, ushort wRefID, string szScheduleCount, string szScheduleName, string szScheduleTime)
	{
		NGUITools.SetActive(m_uiData.m_pCancleButton.gameObject, false);
		m_uiData.m_bType = bType;
		m_uiData.m_wRefID = wRefID;
		m_uiData.m_labelScheduleCount.text = szScheduleCount;
		m_uiData.m_labelScheduleName.text = szScheduleName;
		m_uiData.m_labelScheduleTime.text = szScheduleTime;
    }
	
	public UIScheduleListData m_uiData;
	public GameObject m_pSelf;
}
