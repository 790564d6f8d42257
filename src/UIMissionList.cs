/*
 * Builds one mission-list row from an NGUI template and updates it as selection and status change.
 * The constructor clones the template under a parent. SetUIData then fills the row from a Mission
 * and its target NPC, and Selected, NoneSelected and MissionStatusChange restyle it afterwards.
 * All row state lives in the clone's UIMissionListData component, including the Mission, the NPC
 * and cost templates, and m_flagIsSelected, which MissionStatusChange reads to choose which
 * selection style to reapply. SetUIData has to run before the others because they read m_pMission.
 * The icon methods destroy the sprites they do not use, and those sprites are not recreated.
 */
using UnityEngine;
using System;
using System.Text;

public class UIMissionList
{
    /// <summary>
    /// Widget references and per-row state for this row; every method reads and writes through this
    /// component.
    /// </summary>
    public UIMissionListData m_uiData;
    public GameObject m_pSelf;

    /// <summary>
    /// Sprite names for the end-state overlay (completed, failed, given up); SetUIData and
    /// MissionStatusChange both pick from these three.
    /// </summary>
    string m_szComplete;
    string m_szFailed;
    string m_szGiveUp;

    public UIMissionList(GameObject objParent, GameObject objTemplate)
    {
        // NGUITools.AddChild instantiates the template as a child of objParent, so each row is its
        // own copy and the template object is left unchanged.
        m_pSelf = NGUITools.AddChild(objParent, objTemplate);
        m_uiData = m_pSelf.GetComponent<UIMissionListData>();
        // The parent is also recorded on the data component.
        m_uiData.m_pParentGameObject = objParent;

        m_szComplete = "frame_mission_complete"; //완료
        m_szFailed = "frame_mission_failed"; //실패
        m_szGiveUp = "frame_mission_giveup";

        if (m_uiData == null)
            Debug.Log("m_uiData == null");
    }

    /// <summary>
    /// Sets the star sprites from the level gap and keeps as many stars as _bType says. One sprite
    /// name is used for all kept stars: -2 or less gives misson_star1, -1 star2, 0 star3, 1 star4,
    /// 2 or more star5, so every int maps to exactly one name. For example, mission level 12
    /// against character level 10 gives a gap of 2 and misson_star5. _bType 1, 2 or 3 keeps that
    /// many stars and destroys the rest; any other value leaves all three sprites untouched.
    /// </summary>
    public void UIStarList( int _nLevelGap, byte _bType)
    {        
        StringBuilder szResourceIndex = new StringBuilder();
        
        if (_nLevelGap <= -2)
        {
            szResourceIndex.AppendFormat("misson_star1");
        }
        else if (_nLevelGap == -1)
        {
            szResourceIndex.AppendFormat("misson_star2");
        }
        else if (_nLevelGap == 0)
        {
            szResourceIndex.AppendFormat("misson_star3");
        }
        else if (_nLevelGap == 1)
        {
            szResourceIndex.AppendFormat("misson_star4");
        }
        else if (_nLevelGap >= 2)
        {
            szResourceIndex.AppendFormat("misson_star5");
        }
       
        // Vector3 is a struct, so tmp is a copy; the fixed 24 by 22 size only takes effect where
        // it is assigned back to a kept sprite's localScale.
        Vector3 tmp = m_uiData.m_Sprite_Star1.cachedTransform.localScale;
        tmp.x = 24f;
        tmp.y = 22f;
        tmp.z = 1f;

        
        switch (_bType)
        {
            case 1:
                {
                    m_uiData.m_Sprite_Star1.spriteName = szResourceIndex.ToString();
                    m_uiData.m_Sprite_Star1.cachedTransform.localScale = tmp;
                    
                    // Destroyed stars are not recreated. SetUIData calls this only when an NPC was
                    // found, and m_pNPC is then set, so later SetUIData calls return before
                    // reaching here.
                    GameObject.Destroy(m_uiData.m_Sprite_Star2.gameObject);
                    GameObject.Destroy(m_uiData.m_Sprite_Star3.gameObject);
                }
                break;
            case 2:
                {
                    m_uiData.m_Sprite_Star1.spriteName = szResourceIndex.ToString();
                    m_uiData.m_Sprite_Star1.cachedTransform.localScale = tmp;
                    m_uiData.m_Sprite_Star2.spriteName = szResourceIndex.ToString();
                    m_uiData.m_Sprite_Star2.cachedTransform.localScale = tmp;
                    
                    GameObject.Destroy(m_uiData.m_Sprite_Star3.gameObject);
                }
                break;
            case 3:
                {
                    m_uiData.m_Sprite_Star1.spriteName = szResourceIndex.ToString();
                    m_uiData.m_Sprite_Star1.cachedTransform.localScale = tmp;
                    m_uiData.m_Sprite_Star2.spriteName = szResourceIndex.ToString();
                    m_uiData.m_Sprite_Star2.cachedTransform.localScale = tmp;
                    m_uiData.m_Sprite_Star3.spriteName = szResourceIndex.ToString();
                    m_uiData.m_Sprite_Star3.cachedTransform.localScale = tmp;
                }
                break;
        }       
    }

    /// <summary>
    /// Fills the four event icon slots from left to right and destroys any trailing slots left
    /// over. Slot one shows "present" when the stored mission's m_wRefItemID is above zero.
    /// Battle-type icons come next: type 2 gives "battle_not", type 3 gives "peace" then "battle",
    /// and anything else gives "battle". Last comes the angel mark for _bAngleDevilType 1 or the
    /// devil mark for 2. Example: no item, battle type 3 and angel/devil type 2 fill "peace",
    /// "battle", "mark_devil_mission" and destroy slot four.
    /// </summary>
    public void UIEventIconList(UInt16 _RefID, byte _bBattleType, byte _bAngleDevilType)
    {
        
        // All four slots get the same 24 by 22 scale before any are destroyed, so the icons that
        // remain share one size.
        Vector3 tmp = m_uiData.m_Sprite_Event1.cachedTransform.localScale;
        tmp.x = 24f;
        tmp.y = 22f;
        tmp.z = 1f;

        m_uiData.m_Sprite_Event1.cachedTransform.localScale = tmp;
        m_uiData.m_Sprite_Event2.cachedTransform.localScale = tmp;
        m_uiData.m_Sprite_Event3.cachedTransform.localScale = tmp;
        m_uiData.m_Sprite_Event4.cachedTransform.localScale = tmp;

        //1.RefID
        //-아이템
        if (m_uiData.m_pMission.m_wRefItemID > 0)
        {
            // m_pMission has to be set already; SetUIData assigns it before calling this.
            m_uiData.m_Sprite_Event1.spriteName = "present";

            if (_bBattleType == 2)
            {
                m_uiData.m_Sprite_Event2.spriteName = "battle_not";

                if (_bAngleDevilType == 1)                 
                {                   
                    m_uiData.m_Sprite_Event3.spriteName = "mark_angel_mission";
                    GameObject.Destroy(m_uiData.m_Sprite_Event4.gameObject);
                }
                else if (_bAngleDevilType == 2)
                {
                    m_uiData.m_Sprite_Event3.spriteName = "mark_devil_mission";
                    GameObject.Destroy(m_uiData.m_Sprite_Event4.gameObject);
                }
                else
                {
                    GameObject.Destroy(m_uiData.m_Sprite_Event3.gameObject);
                    GameObject.Destroy(m_uiData.m_Sprite_Event4.gameObject);
                }
            }
            else if (_bBattleType == 3)
            {
                // Type 3 uses two slots, so with an item present the angel or devil mark lands in
                // slot four, the last one.
                m_uiData.m_Sprite_Event2.spriteName = "peace";
                m_uiData.m_Sprite_Event3.spriteName = "battle";

                if (_bAngleDevilType == 1)
                {
                    m_uiData.m_Sprite_Event4.spriteName = "mark_angel_mission";
                }
                else if (_bAngleDevilType == 2)
                {                    
                    m_uiData.m_Sprite_Event4.spriteName = "mark_devil_mission";
                }
                else
                {
                    GameObject.Destroy(m_uiData.m_Sprite_Event4.gameObject);
                }
            }
            else
            {
                m_uiData.m_Sprite_Event2.spriteName = "battle";

                if (_bAngleDevilType == 1)
                {
                    m_uiData.m_Sprite_Event3.spriteName = "mark_angel_mission";
                    GameObject.Destroy(m_uiData.m_Sprite_Event4.gameObject);
                }
                else if (_bAngleDevilType == 2)
                {
                    m_uiData.m_Sprite_Event3.spriteName = "mark_devil_mission";
                    GameObject.Destroy(m_uiData.m_Sprite_Event4.gameObject);
                }
                else
                {
                    GameObject.Destroy(m_uiData.m_Sprite_Event3.gameObject);
                    GameObject.Destroy(m_uiData.m_Sprite_Event4.gameObject);
                }
            }
        }
        else
        {
            // Without an item every icon shifts one slot left. In that case, battle type 2 or the
            // default type with no mark leaves only slot one.
            if (_bBattleType == 2)
            {                
                m_uiData.m_Sprite_Event1.spriteName = "battle_not";

                if (_bAngleDevilType == 1)                 
                {
                    m_uiData.m_Sprite_Event2.spriteName = "mark_angel_mission";
                    GameObject.Destroy(m_uiData.m_Sprite_Event3.gameObject);
                    GameObject.Destroy(m_uiData.m_Sprite_Event4.gameObject);
                }
                else if (_bAngleDevilType == 2)
                {
                    m_uiData.m_Sprite_Event2.spriteName = "mark_devil_mission";
                    GameObject.Destroy(m_uiData.m_Sprite_Event3.gameObject);
                    GameObject.Destroy(m_uiData.m_Sprite_Event4.gameObject);
                }
                else
                {
                    GameObject.Destroy(m_uiData.m_Sprite_Event2.gameObject);
                    GameObject.Destroy(m_uiData.m_Sprite_Event3.gameObject);
                    GameObject.Destroy(m_uiData.m_Sprite_Event4.gameObject);
                }
            }
            else if (_bBattleType == 3)
            {
                m_uiData.m_Sprite_Event1.spriteName = "peace";
                m_uiData.m_Sprite_Event2.spriteName = "battle";

                if (_bAngleDevilType == 1)                
                {
                    m_uiData.m_Sprite_Event3.spriteName = "mark_angel_mission";
                    GameObject.Destroy(m_uiData.m_Sprite_Event4.gameObject);
                }
                else if (_bAngleDevilType == 2)
                {
                    m_uiData.m_Sprite_Event3.spriteName = "mark_devil_mission";
                    GameObject.Destroy(m_uiData.m_Sprite_Event4.gameObject);
                }
                else
                {
                    GameObject.Destroy(m_uiData.m_Sprite_Event3.gameObject);
                    GameObject.Destroy(m_uiData.m_Sprite_Event4.gameObject);
                }
            }
            else
            {
                m_uiData.m_Sprite_Event1.spriteName = "battle";
                
                if (_bAngleDevilType == 1)                 
                {
                    m_uiData.m_Sprite_Event2.spriteName = "mark_angel_mission";
                    GameObject.Destroy(m_uiData.m_Sprite_Event3.gameObject);
                    GameObject.Destroy(m_uiData.m_Sprite_Event4.gameObject);
                }
                else if (_bAngleDevilType == 2)
                {
                    m_uiData.m_Sprite_Event2.spriteName = "mark_devil_mission";
                    GameObject.Destroy(m_uiData.m_Sprite_Event3.gameObject);
                    GameObject.Destroy(m_uiData.m_Sprite_Event4.gameObject);
                }
                else
                {
                    GameObject.Destroy(m_uiData.m_Sprite_Event2.gameObject);
                    GameObject.Destroy(m_uiData.m_Sprite_Event3.gameObject);
                    GameObject.Destroy(m_uiData.m_Sprite_Event4.gameObject);
                }
            }
        }                
    }

    /// <summary>
    /// Fills the row from a mission. It returns immediately once an NPC template is stored, so
    /// calls after a successful NPC lookup change nothing.
    /// </summary>
    public void SetUIData(Mission pMission)
    {
        if (m_uiData.m_pNPC != null)
            return;

        // The selection frame and the end-state overlay start hidden; the status checks at the
        // end, and Selected later, show them again where they apply.
        NGUITools.SetActive(m_uiData.m_pSelected.gameObject, false);
        NGUITools.SetActive(m_uiData.m_pComplete_Failed_GiveUp.gameObject, false);

        // AfterLoadXml runs on the mission template before its battle type and angel/devil type
        // are read for the event icons.
        pMission.m_pMissionTemplate.AfterLoadXml();
        m_uiData.m_pMission = pMission;

        // The new-mission icon stays visible only while the status is INITIALIZE; Selected moves
        // such missions on to IN_PROGRESS.
        if (pMission.m_bStatus != (byte)eMISSION_STATE.eMISSION_STATE_INITIALIZE)
            NGUITools.SetActive(m_uiData.m_pNewIcon.gameObject, false);       

        // The target ID is cast to UInt16 for the lookup, so only its low 16 bits count. A null
        // result leaves m_pNPC null, which lets a later call to SetUIData run in full again.
        NpcTemplate pNpcData = GlobalData.g_NpcTemplateMgr.GetNpcTemplate((UInt16)m_uiData.m_pMission.m_dwTargetID);
        m_uiData.m_pNPC = pNpcData;

        if(pNpcData != null)
        {
            // When the character's level is below the mission's, NPC type 3 gets the top
            // losing-mission cost and any other type gets the high losing-mission cost. Otherwise
            // the normal mission cost applies. With no NPC, m_pCostTemplate keeps its previous
            // value.
            if (SingleTon.MyChar.m_ObjectInfo.m_wLevel < pMission.m_wLevel)
            {
                if (pNpcData.m_bType == 3)  //마왕성의문지기
                    m_uiData.m_pCostTemplate = GlobalData.g_CostTemplateMgr.GetTemplate((int)eCOST_ID.E_COST_ID_TOP_LOSING_MISSION);
                else
                    m_uiData.m_pCostTemplate = GlobalData.g_CostTemplateMgr.GetTemplate((int)eCOST_ID.E_COST_ID_HIGH_LOSING_MISSION);

            }
            else
                m_uiData.m_pCostTemplate = GlobalData.g_CostTemplateMgr.GetTemplate((int)eCOST_ID.E_COST_ID_NORMAL_MISSION);
        }

        StringBuilder szNPCName = new StringBuilder();
        StringBuilder szResourceIndex = new StringBuilder();
        if (pNpcData != null)
        {
            // The label shows the name with the level in brackets; a level-12 mission against an
            // NPC named Orc reads "Orc[Lv12]".
            szNPCName.AppendFormat("{0}[Lv{1}]", pNpcData.m_szName, pMission.m_wLevel.ToString());
            szResourceIndex.AppendFormat("{0}", pNpcData.m_szResource);
        }
        else
        {
            // Append writes the braces literally here, and the icon falls back to a fixed sprite
            // name.
            szNPCName.Append("{}");
            szResourceIndex.AppendFormat("CT_P_GCCa2C");
        }
        
        m_uiData.m_Label_NPC_Name.text = szNPCName.ToString();
        m_uiData.m_Sprite_NPC_Icon.spriteName = szResourceIndex.ToString();

        // Both levels are promoted to int before the subtraction, so the gap can be negative:
        // mission level 8 with character level 10 gives -2.
        int nLevelGap = m_uiData.m_pMission.m_wLevel - SingleTon.MyChar.m_ObjectInfo.m_wLevel;

        // The NPC's m_bType, also used above to choose the cost, is passed as the number of stars
        // to keep.
        if (pNpcData!=null)
            UIStarList(nLevelGap, pNpcData.m_bType);       


        UIEventIconList(m_uiData.m_pMission.m_wRefItemID, m_uiData.m_pMission.m_pMissionTemplate.m_bBattleType, m_uiData.m_pMission.m_pMissionTemplate.m_bAngelDevilType);


        // Ended missions show the matching overlay and hide the X button; for other statuses the
        // overlay stays hidden as set above.
        if (m_uiData.m_pMission.m_bStatus == (byte)eMISSION_STATE.eMISSION_STATE_COMPLETED)
        {
            m_uiData.m_pComplete_Failed_GiveUp.spriteName = m_szComplete;
            NGUITools.SetActive(m_uiData.m_pComplete_Failed_GiveUp.gameObject, true);
            NGUITools.SetActive(m_uiData.m_pXButton.gameObject, false);
        }
        else if (m_uiData.m_pMission.m_bStatus == (byte)eMISSION_STATE.eMISSION_STATE_FAILED)
        {
            m_uiData.m_pComplete_Failed_GiveUp.spriteName = m_szFailed;
            NGUITools.SetActive(m_uiData.m_pComplete_Failed_GiveUp.gameObject, true);
            NGUITools.SetActive(m_uiData.m_pXButton.gameObject, false);
        }
        else if (m_uiData.m_pMission.m_bStatus == (byte)eMISSION_STATE.eMISSION_STATE_GIVE_UP)
        {
            m_uiData.m_pComplete_Failed_GiveUp.spriteName = m_szGiveUp;
            NGUITools.SetActive(m_uiData.m_pComplete_Failed_GiveUp.gameObject, true);
            NGUITools.SetActive(m_uiData.m_pXButton.gameObject, false);
        }
    }

    /// <summary>
    /// Destroys the UIMissionListData component (not m_pSelf's GameObject) and nulls the field, so
    /// a second call does nothing; the other methods dereference m_uiData and cannot run after
    /// this.
    /// </summary>
    public void Release()
    {
        if (m_uiData != null)
        {
            GameObject.Destroy(m_uiData);
            m_uiData = null;
        }
    }

    /// <summary>
    /// Restyles the row as selected: the NPC icon grows to 145 by 160, the selection frame shows,
    /// and the flag is set so MissionStatusChange can reapply this style.
    /// </summary>
    public void Selected()
    {
        Vector3 tmp = m_uiData.m_Sprite_NPC_Icon.cachedTransform.localScale;
        tmp.x = 145f;
        tmp.y = 160f;
        tmp.z = 1f;
        m_uiData.m_Sprite_NPC_Icon.cachedTransform.localScale = tmp;

        NGUITools.SetActive(m_uiData.m_pSelected.gameObject, true);

        // Selecting an unseen mission changes the status on the shared Mission object itself to
        // IN_PROGRESS.
        if (m_uiData.m_pMission.m_bStatus == (byte)eMISSION_STATE.eMISSION_STATE_INITIALIZE)
            m_uiData.m_pMission.m_bStatus = (byte)eMISSION_STATE.eMISSION_STATE_IN_PROGRESS;


        NGUITools.SetActive(m_uiData.m_pNewIcon.gameObject, false);           

        // The X button and VS icon are hidden first and shown again only for statuses numerically
        // below FAILED, so other statuses keep them hidden.
        NGUITools.SetActive(m_uiData.m_pXButton.gameObject, false);
        NGUITools.SetActive(m_uiData.m_pVSIcon.gameObject, false);
        m_uiData.m_flagIsSelected = true;

        if (m_uiData.m_pMission.m_bStatus < (byte)eMISSION_STATE.eMISSION_STATE_FAILED)
        {
            // Selected rows use the "_ef" cancel sprite; NoneSelected switches back to the plain
            // one.
            m_uiData.m_pXButton.normalSprite = "frame_cancelbt_ef";

            NGUITools.SetActive(m_uiData.m_pXButton.gameObject, true);
            NGUITools.SetActive(m_uiData.m_pComplete_Failed_GiveUp.gameObject, false);
            NGUITools.SetActive(m_uiData.m_pVSIcon.gameObject, true);
        }

        // Target ID 500 never shows the VS icon; this check runs last, so it overrides the branch
        // above.
        if (m_uiData.m_pMission.m_dwTargetID == 500)            
            NGUITools.SetActive(m_uiData.m_pVSIcon.gameObject, false);

    }

    /// <summary>
    /// Restores the unselected style with the NPC icon at 130 by 140 and clears the flag. Unlike
    /// Selected, it leaves the mission status, the new icon and the VS icon as they are.
    /// </summary>
    public void NoneSelected()
    {
        Vector3 tmp = m_uiData.m_Sprite_NPC_Icon.cachedTransform.localScale;
        tmp.x = 130f;
        tmp.y = 140f;
        tmp.z = 1f;
        m_uiData.m_Sprite_NPC_Icon.cachedTransform.localScale = tmp;

        NGUITools.SetActive(m_uiData.m_pSelected.gameObject, false);

        NGUITools.SetActive(m_uiData.m_pXButton.gameObject, false);
        m_uiData.m_flagIsSelected = false;

        // Same status rule as Selected: below FAILED the X button shows with the plain sprite and
        // the overlay is hidden.
        if (m_uiData.m_pMission.m_bStatus < (byte)eMISSION_STATE.eMISSION_STATE_FAILED)
        {
            m_uiData.m_pXButton.normalSprite = "frame_cancelbt";

            NGUITools.SetActive(m_uiData.m_pXButton.gameObject, true);
            NGUITools.SetActive(m_uiData.m_pComplete_Failed_GiveUp.gameObject, false);
        }
    }

    /// <summary>
    /// Shows the overlay for the status in bStatus, then reapplies the current selection style.
    /// bStatus is not written into the mission. The new-icon check here and the tests inside
    /// Selected and NoneSelected read m_pMission.m_bStatus. If that stored status is still below
    /// FAILED, they show the X button again and hide the overlay set here, so the stored status
    /// needs updating first for the overlay to stay.
    /// </summary>
    public void MissionStatusChange( byte bStatus)
    {
        if (m_uiData.m_pMission.m_bStatus != (byte)eMISSION_STATE.eMISSION_STATE_INITIALIZE)
            NGUITools.SetActive(m_uiData.m_pNewIcon.gameObject, false);

        if (bStatus == (byte)eMISSION_STATE.eMISSION_STATE_COMPLETED)
        {
            m_uiData.m_pComplete_Failed_GiveUp.spriteName = m_szComplete;
            NGUITools.SetActive(m_uiData.m_pComplete_Failed_GiveUp.gameObject, true);
            NGUITools.SetActive(m_uiData.m_pXButton.gameObject, false);
            if (!m_uiData.m_flagIsSelected)
                NoneSelected();
            else
                Selected();
        }
        else if (bStatus == (byte)eMISSION_STATE.eMISSION_STATE_FAILED)
        {
            m_uiData.m_pComplete_Failed_GiveUp.spriteName = m_szFailed;
            NGUITools.SetActive(m_uiData.m_pComplete_Failed_GiveUp.gameObject, true);
            NGUITools.SetActive(m_uiData.m_pXButton.gameObject, false);
            if (!m_uiData.m_flagIsSelected)
                NoneSelected();
            else
                Selected();
        }
        else if (bStatus == (byte)eMISSION_STATE.eMISSION_STATE_GIVE_UP)
        {
            m_uiData.m_pComplete_Failed_GiveUp.spriteName = m_szGiveUp;
            NGUITools.SetActive(m_uiData.m_pComplete_Failed_GiveUp.gameObject, true);
            NGUITools.SetActive(m_uiData.m_pXButton.gameObject, false);
            if (!m_uiData.m_flagIsSelected)
                NoneSelected();
            else
                Selected();
        }
        else
        {
            // Any other status hides the overlay, and the selection-style call then decides the X
            // button.
            NGUITools.SetActive(m_uiData.m_pComplete_Failed_GiveUp.gameObject, false);

            if (!m_uiData.m_flagIsSelected)
                NoneSelected();
            else
                Selected();
        }
    }

}
