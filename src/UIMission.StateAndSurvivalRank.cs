/*
 * Tracks the mission UI's popup flags and keeps a list of survival rank entries that can be
 * appended to, sorted by ascending rank and cleared. OnInit and OnPopUpMessageClose both clear
 * popup flags, re-enable the GUI and move the popup area above the screen. The rank list is
 * created on the first add, so sorting and clearing do nothing before then.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class UIMission
{
    public SurvivalRankData MySurvivalRankInfo
    {
        get
        {
            // The getter creates an entry on demand, so reads never return null, even after null
            // is assigned.
            if (_MySurvivalRankInfo == null)
                _MySurvivalRankInfo = new SurvivalRankData();

            return _MySurvivalRankInfo;
        }

        set
        {
            _MySurvivalRankInfo = value;
        }
    }


    public void SetShowList(ref int nStartList, ref int nEndList, Vector2 vecPos, int nV1, int nV2, int nV3, float fValue, bool flagHeight)
    {
        int nAccount;

        // nAccount is the number of whole item steps in the scroll offset. For example, y = 250
        // with a scaled item height of 50 gives 5; with nV1 = 2 the start is 3, and with nV2 = 1
        // and nV3 = 4 the end is 9.
        if (flagHeight)
            nAccount = (int)(vecPos.y  / GlobalData.CalScreenHeight(fValue));
        else
            nAccount = (int)(vecPos.x / GlobalData.CalScreenWidth(fValue));

        nStartList = nAccount - nV1;

        // Only the start is clamped at zero; the end is not limited here.
        if (nStartList < 0)
            nStartList = 0;

        nEndList = nAccount * nV2 + nV3;
    }

    //------------------------------------------------------------------------
    //메시지 창 닫음...
    public void OnPopUpMessageClose()
    {
        m_flagProcPop = false;
        m_flagGiveupPop = false;
        m_flagPersuadePop = false;
        m_flagThreatPop = false;
        GlobalData.g_flagGUIEnabled = true;

        m_flagDirectResultPop = false;

        // A scaled offset of -480 places the popup area above the visible screen.
        m_RectPopupArea.y = GlobalData.CalScreenHeight(-480.0f);
    }

    
    public bool IsPersuadeMode()
    {
        return m_flagPersuade;
    }

    public bool IsThreatMode()
    {
        return m_flagThreat;
    }

    public bool IsDirectResultPop()
    {
        return m_flagDirectResultPop;
    }

    //------------------------------------------------------------------------
    private void SetUI()
    {
        OnInit();
    }

    public void SetPopupStatus()
    {
        m_nPopupStatus = 2;
    }

    public void OnInit()
    {
        if (SingleTon.MyChar.m_pInfoMain != null)
            SingleTon.MyChar.m_pInfoMain.OnPopUpMessageClose();

        OnDestroyNpc();

        m_flagProcPop = false;
        m_flagGiveupPop = false;
        GlobalData.g_flagGUIEnabled = true;

        m_RectPopupArea.y = GlobalData.CalScreenHeight(-480.0f);
    }

	#region SurvivalRank

    public void SurvivalRankList_Add(SurvivalRankData data)
    {
        if (_vSurvivalRankList == null)
        {
            _vSurvivalRankList = new List<SurvivalRankData>();
        }

        _vSurvivalRankList.Add(data);
    }

    public int SurvivalRankList_Sort_Function(SurvivalRankData obj1, SurvivalRankData obj2)
    {
        long A = obj1.DwRank;
        long B = obj2.DwRank;
        // A negative result puts obj1 first, so lower DwRank values sort earlier.
        return (int)(A - B);
    }

    public void SurvivalRankList_Sort()
    {
        // A list with fewer than two entries is already in order.
        if (_vSurvivalRankList != null && _vSurvivalRankList.Count > 1)
        {
            _vSurvivalRankList.Sort(SurvivalRankList_Sort_Function);
        }
    }


    public void SurvivalRankList_Clear()
    {
        if (_vSurvivalRankList != null)
        {
            _vSurvivalRankList.Clear();
        }
    }

    private enum eSurvivalPopUp
    {
        eSPU_None = 0,
        eSPU_ReallyWantToPlaySurvival,
    }

	#endregion
}
