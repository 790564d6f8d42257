/*
 * Creates one course row from a template, labels its select button and sets the course name and
 * icon through SetUIData.
 */
using UnityEngine;
public class UICourseListData : MonoBehaviour
{
	public UILabel m_labelName;
	public UISprite m_spriteIcon1;
	public GameObject m_pSelectButton;
}

public class UICourseList
{
	public UICourseList(GameObject objParent, GameObject objTemplate)
	{
		m_pSelf = NGUITools.AddChild(objParent, objTemplate);
		m_uiData = m_pSelf.GetComponent<UICourseListData>();
		if (m_uiData == null) 
		{
			Debug.Log("m_uiData == null");
		}
        NGUITools.SetActive(m_uiData.m_pSelectButton.gameObject, true);
		// Expects the select button's second child (index 1) to carry the UILabel that receives
		// the button text.
		m_uiData.m_pSelectButton.transform.GetChild(1).GetComponent<UILabel>().text =
            StringData.GetStringData(StringData.UIBrotherDisplay_33);
    }
    
    public void SetUIData( string szCourseName, string szCourseIcon1)
	{
		m_uiData.m_labelName.text = szCourseName;
		m_uiData.m_spriteIcon1.spriteName = szCourseIcon1;
	}
	
	/// <summary>
	/// Destroys only the data component; the GameObject in m_pSelf remains.
	/// </summary>
	public void Release()
	{
		if(null != m_uiData)
		{
			Object.Destroy(m_uiData);
			m_uiData = null;
		}
	}
	
	public UICourseListData m_uiData;
	public GameObject m_pSelf;
}
