/*
 * Builds rows of a wanted list. UIWantedListData sits on each row and holds its labels, plus
 * values the rest of the UI reads later: the bounty, remaining minutes, registrant list and names,
 * and elder and sister details. UIWantedList clones the template and fills the row with SetUIData,
 * stores extra details through GetInfo or SetAllData, and checks with CheckMyRegist whether the
 * local character is among the registrants. CheckMyRegist reads the list that SetUIData stores, so
 * SetUIData must be called first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class UIWantedListData : MonoBehaviour
{
    public uint                 m_dwID;
    public uint                 m_dwObjectID;
    public UILabel              m_LabelGold;
    public UILabel              m_LabelLevel;
    public UILabel              m_LabelName;

    public string               m_szElderAchivement = string.Empty;
    public string               m_szElderName       = string.Empty;
    public ushort               m_wElderLevel;
    public string               m_szSisterName      = string.Empty;
    public ushort               m_wSisterLevel;
    public uint                 m_dwTotalRank;
    public ushort               m_wNotoriousRank;
    public ushort               m_wRemainMinute;
    public uint                 m_dwGold;

    public UIWantedList         THIS_UIWANTEDLIST;

    public GameObject           m_pSelected;

    /// <summary>
    /// Each entry is cast to WantedRegister wherever the list is read.
    /// </summary>
    public ArrayList            m_pRegistList;

    // 상금 등록한 사람들 이름
    public string               m_szRegistName      = string.Empty;
}

public class UIWantedList
{
    public UIWantedListData    m_uiData = null;
    public GameObject          m_pSelf  = null;

    public UIWantedList(GameObject objParent, GameObject objTemplate)
    {
        m_pSelf = NGUITools.AddChild(objParent, objTemplate);
        m_uiData = m_pSelf.GetComponent<UIWantedListData>();
        // The selection highlight starts hidden on every new row.
        NGUITools.SetActive(m_uiData.m_pSelected.gameObject, false);
        if (m_uiData == null)
        {
            Debug.Log("m_uiData == null");
        }
    }

    /// <summary>
    /// 수배자 리스트 셋팅
    /// </summary>
    public void SetUIData(uint dwID, uint dwObjectID, ushort wLevel, string szName, uint dwMoney, ushort wRemainTime, ArrayList RegistList)
    {
        StringBuilder strBuilder = new StringBuilder();
        strBuilder.Length = 0;

        m_uiData.m_dwID = dwID;
        m_uiData.m_dwObjectID = dwObjectID;
        m_uiData.m_LabelLevel.text = strBuilder.AppendFormat("Lv{0}", wLevel.ToString()).ToString();
        m_uiData.m_LabelName.text = szName;
        m_uiData.m_dwGold = dwMoney;
        // The label shows the amount through GlobalData.CalGoldComma, while m_dwGold keeps the raw
        // number.
        m_uiData.m_LabelGold.text = GlobalData.CalGoldComma(dwMoney);
        m_uiData.m_wRemainMinute = wRemainTime;
        // The caller's ArrayList itself is stored, not a copy, so later changes to it show up in
        // CheckMyRegist.
        m_uiData.m_pRegistList = RegistList;


        // 같은 이름이면 없애
        List<string> szCheck = new List<string>();
        StringBuilder szRegist = new StringBuilder();
        szCheck.Clear();
        // Duplicates are dropped by removing an earlier copy and adding the name again at the end,
        // so names keep their last position. For example, registrants A, B, A give the list B, A.
        for (int i = 0; i < RegistList.Count; i++)
        {
            if (szCheck.Contains(((WantedRegister)RegistList[i]).m_szName))
                szCheck.Remove(((WantedRegister)RegistList[i]).m_szName);

            szCheck.Add(((WantedRegister)RegistList[i]).m_szName);
        }
        // The names are joined with ", " and no trailing separator; B, A becomes "B, A", and an
        // empty list gives an empty string.
        for (int i = 0; i < szCheck.Count; i++)
        {
            szRegist.Append(szCheck[i]);
            if (i == szCheck.Count - 1)
                break;
            szRegist.Append(", ");
        }

        m_uiData.m_szRegistName = szRegist.ToString();
    }

    /// <summary>
    /// Uses the title name for the brother's title ID, or an empty string when no template is
    /// found. It passes the elder's name, level, rank and notorious value, with the brother's name
    /// and level going into the sister fields.
    /// </summary>
    public void GetInfo(BrotherObjectInfo _brotherinfo, GameObjectInfo _elderinfo)
    {
        string szElderAchivement = string.Empty;
        AchievementTemplate temp = GlobalData.GetAchievementTemplate(_brotherinfo.m_wTitleID);
        if(temp != null)
        {
            szElderAchivement = temp.m_szTitleName;
        }

        SetAllData(szElderAchivement, _elderinfo.m_szName, _elderinfo.m_wLevel,
                _brotherinfo.m_szName, _brotherinfo.m_wLevel, _elderinfo.m_dwRank, _elderinfo.m_wNotorious);
    }
    /// <summary>
    /// 응징자 정보에서 받은 정보로 UI에서 동생정보를 셋팅하기 위해 값을 가지고 있는다.
    /// </summary>
    /// 
    /// <param name="szElderAchivement">형 직급 이름</param>
    /// <param name="szElderName">형 이름</param>
    /// <param name="wElderLevel">형 레벨</param>
    /// <param name="szSisterName">동생 이름</param>
    /// <param name="wSisterLevel">동생 레벨</param>
    /// <param name="dwTotalRank">순위</param>
    /// <param name="wNotoriousRank">명성</param>
    public void SetAllData(string szElderAchivement, string szElderName, ushort wElderLevel,
                            string szSisterName, ushort wSisterLevel, uint dwTotalRank, ushort wNotoriousRank)
    {
        // 들어온 값을 넣어준다.
        m_uiData.m_szElderAchivement = szElderAchivement;
        m_uiData.m_szElderName      = szElderName;
        m_uiData.m_wElderLevel      = wElderLevel;
        m_uiData.m_szSisterName     = szSisterName;
        m_uiData.m_wSisterLevel     = wSisterLevel;
        m_uiData.m_dwTotalRank      = dwTotalRank;
        m_uiData.m_wNotoriousRank   = wNotoriousRank;
    }

    public bool CheckMyRegist()
    {
        bool bRegistTrue = false;
        // Matches on object ID rather than name and stops at the first match; an empty list
        // returns false.
        for (int i = 0; i < m_uiData.m_pRegistList.Count; i++)
        {
            WantedRegister data = (WantedRegister)m_uiData.m_pRegistList[i];

            // 본인이 등록한 사람이라면 True 리턴
            if (data.m_dwObjectID == SingleTon.MyChar.m_dwObjectID)
            {
                bRegistTrue = true;
                break;
            }
        }

        return bRegistTrue;
    }

    public void Release()
    {
        // Destroying m_pSelf removes the row together with its data component; nothing is done
        // when m_uiData is already null.
        if (null != m_uiData)
        {
            UnityEngine.Object.Destroy(m_pSelf);
            m_pSelf = null;
            m_uiData = null;
        }
    }
}
