/*
 * Builds one friend-list row by cloning a template under a parent with NGUITools.AddChild and
 * hiding the row's selection marker. SetUIData then fills the row's object ID, level label and
 * name label, and Release destroys the row's UIFriendListdata component.
 */
using UnityEngine;
using System.Text;

/// <summary>
/// Holds the label and selection-marker references that the row template exposes, plus the object
/// ID of the friend the row shows.
/// </summary>
public class UIFriendListdata : MonoBehaviour
{
    public UILabel m_LabelName;
    public UILabel m_LabelLevel;
    public uint m_dwObjectID = 0;
    public GameObject m_pSelected =null;
}

public class UIFriendList
{
    //==================================================================================
    // 변 수.
    //==================================================================================
    public UIFriendListdata m_uiData = null;
    public GameObject m_pSelf = null;

    //==================================================================================
    // 생성자 및 초기화 및 제거.
    //==================================================================================
    public UIFriendList(GameObject objParent, GameObject objTemplate)
    {
        m_pSelf = NGUITools.AddChild(objParent, objTemplate);
        m_uiData = m_pSelf.GetComponent<UIFriendListdata>();
        NGUITools.SetActive(m_uiData.m_pSelected.gameObject, false);

        if (m_uiData == null)
        {
            Debug.Log("m_uiData == null");
        }
    }

    public void SetUIData(uint dwObjectID, ushort wLevel, string szName)
    {
        m_uiData.m_dwObjectID = dwObjectID;

        StringBuilder tmpStr = new StringBuilder();
        // The level is shown as "Lv" followed by the number, so a level of 12 shows as Lv12.
        m_uiData.m_LabelLevel.text = tmpStr.AppendFormat("Lv{0}", wLevel.ToString()).ToString();
        m_uiData.m_LabelName.text = szName;
    }

    public void Release()
    {
        if (m_uiData != null)
        {
            GameObject.Destroy(m_uiData);
            m_uiData = null;
        }
    }
}
