/*
 * Builds one revenge-list row from an NGUI template and fills it from a Mission. UIRevengeListData
 * holds the row's widgets together with IDs and elder and brother-object details, which SetUIData
 * copies in through AllSetting. The UIRevengeList constructor clones the template with every
 * status marker hidden. SetUIData then shows the ended marker with a success or failure icon, or
 * sets the battle/help sprite for missions that are still open.
 */
using UnityEngine;
using System;
using System.Text;

public class UIRevengeListData : MonoBehaviour
{
    public UILabel m_Label_Level;
    public UILabel m_Label_RevengeText;

    public GameObject m_pSelected;
    public GameObject m_pEnded;

    public GameObject m_pIcon_Success;
    public GameObject m_pIcon_Failed;

    public UInt32 m_dwID;
    public UInt32 m_dwObjectID;
    public UInt16 m_wMissionID;

    public string m_szElderAchivement = string.Empty;
    public string m_szElderName = string.Empty;
    public string m_szSisterName = string.Empty;
    public string m_szGuildName = string.Empty;

    public UInt16 m_wElderLevel;
    public UInt16 m_wSisterLevel;
    public UInt16 m_wRemainMinute;

    public UInt32 m_dwTotalRank;
    public UInt16 m_wNotoriousRank;
    public UInt16 m_wFameRank;

    public UInt16 m_wAP;

    public UInt32 m_dwExp;
    public UInt32 m_dwGold;

    /// <summary>
    /// The mission shown on this row, set by SetUIData.
    /// </summary>
    public Mission m_pMission;

    public UISprite m_SpriteBattle_Help;
}

public class UIRevengeList
{
    public UIRevengeListData m_uiData;
    public GameObject m_pSelf;

    public UIRevengeList(GameObject objParent, GameObject objTemplate)
    {
        m_pSelf = NGUITools.AddChild(objParent, objTemplate);
        m_uiData = m_pSelf.GetComponent<UIRevengeListData>();

        // Every status marker starts hidden; SetUIData reveals the ones that apply.
        NGUITools.SetActive(m_uiData.m_pSelected.gameObject, false);
        NGUITools.SetActive(m_uiData.m_pEnded.gameObject, false);

        NGUITools.SetActive(m_uiData.m_pIcon_Success.gameObject, false);
        NGUITools.SetActive(m_uiData.m_pIcon_Failed.gameObject, false);

        if (m_uiData == null)
            Debug.Log("m_uiData == null");
    }

    #region SETTER
    public void SetUIData(UInt32 dwID, UInt32 dwObjectID, UInt16 wMissionID, string szName, UInt16 wLevel, Mission pMission)
    {
        m_uiData.m_dwID = dwID;
        m_uiData.m_dwObjectID = dwObjectID;
        m_uiData.m_wMissionID = wMissionID;

        StringBuilder szTemp = new StringBuilder();

        // The level label is "Lv" followed by the number; level 15 reads "Lv15".
        m_uiData.m_Label_Level.text = szTemp.AppendFormat("Lv{0}", wLevel.ToString() ).ToString();

        // Setting Length to 0 empties the builder so the next string can reuse it.
        szTemp.Length = 0;
        // The format string from StringData receives szName as its first argument.
        m_uiData.m_Label_RevengeText.text = szTemp.AppendFormat( StringData.GetStringData(StringData.UIMission_7), szName ).ToString();
        
        m_uiData.m_pMission = pMission;

        // Copies details from the mission's m_pElderObject and m_pBrotherObject into the row.
        AllSetting(pMission.m_pElderObject, pMission.m_pBrotherObject);

        // Completed and failed missions show the ended marker, hide the battle/help sprite and add
        // the success or failure icon. IN_PROGRESS sets the "request" sprite, and any other status
        // sets "battle".
        if (pMission.m_bStatus == (byte)eMISSION_STATE.eMISSION_STATE_FAILED || pMission.m_bStatus == (byte)eMISSION_STATE.eMISSION_STATE_COMPLETED)
        {
            NGUITools.SetActive(m_uiData.m_pEnded.gameObject, true);
            NGUITools.SetActive(m_uiData.m_SpriteBattle_Help.gameObject, false);

            if (pMission.m_bStatus == (byte)eMISSION_STATE.eMISSION_STATE_COMPLETED)            
                NGUITools.SetActive(m_uiData.m_pIcon_Success.gameObject, true);            
            else if (pMission.m_bStatus == (byte)eMISSION_STATE.eMISSION_STATE_FAILED)            
                NGUITools.SetActive(m_uiData.m_pIcon_Failed.gameObject, true);
        }
        else if (pMission.m_bStatus == (byte)eMISSION_STATE.eMISSION_STATE_IN_PROGRESS)
            m_uiData.m_SpriteBattle_Help.spriteName = "request";
        else
            m_uiData.m_SpriteBattle_Help.spriteName = "battle";
    }

    private void AllSetting(
        GameObjectInfo _pElderObject,
        BrotherObjectInfo _pBrotherObject)
    {
        // The achievement title comes from the brother object's title ID; if no template is found,
        // the previous m_szElderAchivement is kept.
        AchievementTemplate pAchievementData = GlobalData.GetAchievementTemplate(_pBrotherObject.m_wTitleID);
        if (pAchievementData != null)
        {
            m_uiData.m_szElderAchivement = pAchievementData.m_szTitleName; //업적
        }

        m_uiData.m_szElderName = _pElderObject.m_szName; //이름
        m_uiData.m_wElderLevel = _pElderObject.m_wLevel; //레벨
        m_uiData.m_dwTotalRank = _pElderObject.m_dwRank; //명예도
        m_uiData.m_wNotoriousRank = _pElderObject.m_wNotorious; //악명도
        m_uiData.m_wFameRank = _pElderObject.m_wFame; //명성도


        StringBuilder sz = new StringBuilder();
        // The guild name is wrapped in angle brackets, so Dawn becomes "<Dawn>"; a null name
        // leaves the field unchanged.
        if (_pElderObject.m_szGuildName != null)
        {
            m_uiData.m_szGuildName = sz.AppendFormat( "<{0}>", _pElderObject.m_szGuildName ).ToString();
        }
        m_uiData.m_szSisterName = _pBrotherObject.m_szName; //이름
        m_uiData.m_wSisterLevel = _pBrotherObject.m_wLevel; //레벨

        sz.Length = 0;

    }
    #endregion

    /// <summary>
    /// Destroys only the UIRevengeListData component, not m_pSelf, and nulls the field so repeated
    /// calls do nothing.
    /// </summary>
    public void Release()
    {
        if (m_uiData != null)
        {
            GameObject.Destroy(m_uiData);
            m_uiData = null;
        }
    }
}
