/*
 * Creates one place row from a template, shows and labels its select button, and fills the row
 * through SetUIData.
 */
using UnityEngine;
public class UIPlaceListData : MonoBehaviour
{
	public ushort m_wRefID; // template index
	public byte m_bType;
	public UISprite m_szPlaceIcon;
	public UILabel m_labelName;
	public UILabel m_labelArea;
	public UILabel m_labelTime;
	public GameObject m_pSelectButton;
	public UILabel m_labelSelectButton;
}
public class UIPlaceList
{
	public UIPlaceList(GameObject objParent, GameObject objTemplate)
	{
		m_pSelf = NGUITools.AddChild(objParent, objTemplate);
		m_uiData = m_pSelf.GetComponent<UIPlaceListData>();
		if (m_uiData == null) 
		{
			Debug.Log("m_uiData == null");
		}
		NGUITools.SetActive(m_uiData.m_pSelectButton.gameObject, true);
        m_uiData.m_labelSelectButton.text =
            StringData.GetStringData(StringData.UIBrotherDisplay_33);
	}
	
	/// <summary>
	/// Stores the type and template index on the data component next to the displayed texts; the
	/// icon sprite is taken from szPlaceIcon.
	/// </summary>
	public void SetUIData(
		byte bType, ushort wRefID, string szPlaceIcon, string szPlaceName , 
		string szPlaceArea ,string szPlaceTime )
	{
		m_uiData.m_bType = bType;
		m_uiData.m_wRefID = wRefID;
		m_uiData.m_szPlaceIcon.spriteName = szPlaceIcon;
		m_uiData.m_labelName.text = szPlaceName;
		m_uiData.m_labelArea.text = szPlaceArea;
        m_uiData.m_labelTime.text = szPlaceTime;
	}
	
	/// <summary>
	/// Destroys only the data component; the GameObject in m_pSelf stays.
	/// </summary>
	public void Release()
	{
		if(null != m_uiData)
		{
			Object.Destroy(m_uiData);
			m_uiData = null;
		}
	}
	
	public UIPlaceListData m_uiData;
	public GameObject m_pSelf;
}
