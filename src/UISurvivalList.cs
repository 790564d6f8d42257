/*
 * Builds one row of a survival ranking list. UISurvivalListData holds the row's three labels;
 * UISurvivalList clones a template under a parent, fills the labels and later destroys the clone.
 */
using UnityEngine;

public class UISurvivalListData : MonoBehaviour
{
    public UILabel       m_pLabelRanking;
    public UILabel       m_pLabelName;
    public UILabel       m_pLabelWinCount;

}

/// <summary>
/// One survival-ranking row cloned from a template. Release destroys the data component and
/// m_pSelf.
/// </summary>
public class UISurvivalList
{
    public UISurvivalListData m_uiData = null;
	public GameObject		m_pSelf		= null;
	
	// 생성
	public UISurvivalList(GameObject objParent, GameObject objTemplate)
	{
		m_pSelf = NGUITools.AddChild(objParent, objTemplate);
		m_uiData = m_pSelf.GetComponent<UISurvivalListData>();
		// A template without UISurvivalListData only logs here, but SetUIData needs m_uiData to be
		// set.
		if(m_uiData == null)
		{
			Debug.Log("m_uiData == null");
		}
	}

    public void SetUIData(uint dwRanking, string szName, uint dwWinCount)
    {
        // Rank and win count are formatted through the string table; the name gets a "| " prefix.
        m_uiData.m_pLabelRanking.text = StringData.GetStringData(StringData.UISurvivalListData_0, dwRanking.ToString());
        m_uiData.m_pLabelName.text = "| " + szName;
        m_uiData.m_pLabelWinCount.text = StringData.GetStringData(StringData.UISurvivalListData_1, dwWinCount.ToString());
    }

    public void Release()
    {
        if (null != m_uiData)
        {
            UnityEngine.Object.Destroy(m_uiData);
            m_uiData = null;
        }
        if (null != m_pSelf)
        {
            UnityEngine.Object.Destroy(m_pSelf);
            m_pSelf = null;
        }
    }
}
