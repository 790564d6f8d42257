/*
 * Holds the client-side state of one brother character: the data read from packets, its managers
 * for inventory, missions, schedules, events, escorts, positive effects and blocks, and the scene
 * BrotherObject that displays it. OnShowBrotherObject either reuses a body that is already built
 * or loads the character template, instantiates and equips a new body, and then sets m_bStatus to
 * 1. Each show places the body through OnSetBrotherPosition and clears the IsBrotherInInvenWindow
 * flag. The mission, event and schedule add and remove methods update their manager first and then
 * refresh the matching UI list.
 */
using System.Collections;

public class Brother
{
    public BrotherObjectInfo  m_BrotherInfo                 = null;
    public InventoryMgr       m_InventoryMgr                = null;
    public CharTemplate       m_pCharTemplate               = null;
    public BrotherObject      m_pBrotherObject              = null;
    /// <summary>
    /// SetBrotherObject resets this to 0, and only the full build in OnShowBrotherObject sets it to
    /// 1; while it is 1 and a body exists, a show only re-equips and repositions that body.
    /// </summary>
    public byte               m_bStatus                     = 0;        // 0:    캐릭터가 만들어지지 않음, 1:    만들어져 있음
    public MissionMgr         m_MissionMgr                  = null;
    public ScheduleMgr        m_ScheduleMgr                 = null;
    public EventMgr           m_EventMgr                    = null;
    public EscortMgr          m_RecvEscortMgr               = null;
    public bool					      m_flagLoading                 = false;    // 아바타 착용 아이템 로딩이 되었는 지 아닌 지
    public ScheduleMgr        m_TempScheduleMgr             = null;     // 서버에서 새로운 스케줄 정보를 받아 옴
    public PositiveEffectMgr  m_PositiveEffectMgr           = null;     // 긍정효과 관리
    public BlockRelationMgr   m_BlockRelationMgr            = null;     // 차단 관리

    /// <summary>
    /// Acts as a one-shot flag: OnShowBrotherObject reads it to pick the my-room layout over the
    /// lobby layout and then sets it back to false, so each set affects only the next show.
    /// </summary>
    private bool              m_bIsBrotherInInvenWindow     = false;

    // 브라더의 무기가 뽑혀있는 상태인지 구분. lobby에서 보여지는 브라더의 무기 장착 상태 자동 동기화
    public bool m_flagEquipWeapon = false;
	
    public enum eBrotherPosition
    {
        eBP_None,
        eBP_Lobby,
        eBP_MyRoom
    }

    /// <summary>
    /// The template and body stay null until OnShowBrotherObject builds them; every manager starts
    /// empty here.
    /// </summary>
    public Brother(UnityEngine.GameObject pGameObject)
    {
        m_BrotherInfo          = new BrotherObjectInfo();
        m_pCharTemplate        = null;
        m_InventoryMgr         = new InventoryMgr();
        m_pBrotherObject       = null;
        m_bStatus              = 0;
        m_MissionMgr           = new MissionMgr();
        m_ScheduleMgr          = new ScheduleMgr();
        m_TempScheduleMgr      = new ScheduleMgr();
        m_EventMgr             = new EventMgr();
        m_RecvEscortMgr        = new EscortMgr();
        m_PositiveEffectMgr    = new PositiveEffectMgr();
        m_BlockRelationMgr     = new BlockRelationMgr();

    }
    
    public bool IsBrotherInInvenWindow
    {
        get { return m_bIsBrotherInInvenWindow; }
        set { m_bIsBrotherInInvenWindow = value; }
    }
    
    /// <summary>
    /// Only fills in managers that are null, so existing managers keep their contents; m_EventMgr
    /// and m_RecvEscortMgr are not on this list and are left as they are.
    /// </summary>
    public void OnInitData()
    {
        if (m_BrotherInfo == null) m_BrotherInfo = new BrotherObjectInfo();
        if (m_InventoryMgr == null) m_InventoryMgr = new InventoryMgr();
        if (m_MissionMgr == null) m_MissionMgr = new MissionMgr();
        if (m_ScheduleMgr == null) m_ScheduleMgr = new ScheduleMgr();
        if (m_TempScheduleMgr == null) m_TempScheduleMgr = new ScheduleMgr();
        if (m_PositiveEffectMgr == null) m_PositiveEffectMgr = new PositiveEffectMgr();
        if (m_BlockRelationMgr == null) m_BlockRelationMgr = new BlockRelationMgr();
    }
    
    /// <summary>
    /// Delegates parsing to m_BrotherInfo, whose m_wStatus GetCurrentSchedule later checks.
    /// </summary>
    public void GetInfoPacket(Packet packet)
    {
        m_BrotherInfo.GetInfoPacket(packet);
    }
    
    // 브라더 오브젝트를 세팅한다.
    public void SetBrotherObject(BrotherObject pBrotherObject)
    {
        // Resetting the status means the next OnShowBrotherObject skips the fast path; with a body
        // already set it only repositions it, without equip setup, and the status stays 0.
        m_pBrotherObject = pBrotherObject;
        m_bStatus = 0;
    }

    public void OnSetBrotherPosition(Brother.eBrotherPosition eBP)
    {
        // eBP_None leaves the body where it is; the lobby places it at the origin with the lobby
        // rotation, the my-room layout shifts it along x with the inventory rotation. Nothing
        // happens when no body exists.
        switch (eBP)
        {
            case eBrotherPosition.eBP_None:
                break;
            case eBrotherPosition.eBP_Lobby:
                if (m_pBrotherObject != null)
                {
                    m_pBrotherObject.SetPosition(new UnityEngine.Vector3(0, 0, 0));
                    m_pBrotherObject.SetRotate(BrotherObject.QtLobbyRotation);
                }
                break;
            case eBrotherPosition.eBP_MyRoom:
                if (m_pBrotherObject != null)
                {
                    m_pBrotherObject.SetPosition(new UnityEngine.Vector3(-0.3275736f, 0, 0));
                    m_pBrotherObject.SetRotate(BrotherObject.QtInvenRotation);
                }
                break;
        }
    }

    //브라더의 무기 착용 상태에 따른 몸체 재생성 (새로운 몸체를 재생성하기 때문에 애니메이션 동기화됨)
    public void OnShowBrotherObject(bool flagEquipWeapon)
    {
        // Stored before any branch, so even when the method returns early the requested weapon
        // state is used by the next full build; OnGainItemFromBrother is called on every show.
        m_flagEquipWeapon = flagEquipWeapon;
        SingleTon.MyChar.OnGainItemFromBrother();
        // Fast path for a body that is already built: refresh the weapon state, restore the
        // rotation saved at build time, turn the renderers back on and stand it up.
        if (m_bStatus == 1 && m_pBrotherObject != null)
        {
			if (m_flagEquipWeapon)
				m_pBrotherObject.OnEquipWeapon();
			else
				m_pBrotherObject.OnUnEquip(1);

			m_pBrotherObject.gameObject.transform.rotation = m_pBrotherObject.m_qRot;

			// 렌더러 끈 오브젝트 다시 켜줌
            m_pBrotherObject.setVisibleExistedBrother(true);

            m_pBrotherObject.OnStand();

            if (IsBrotherInInvenWindow)
            {
                OnSetBrotherPosition(Brother.eBrotherPosition.eBP_MyRoom);
                IsBrotherInInvenWindow = false;
            }
            else
            {
                OnSetBrotherPosition(Brother.eBrotherPosition.eBP_Lobby);
            }

            return;
        }

        // The template is loaded once and cached; if loading fails the method returns with no body
        // and the status unchanged.
        if (m_pCharTemplate == null) m_pCharTemplate = GlobalData.LoadCharTemplate(1, StringData.GetStringData(StringData.GlobalData_7));
        if (m_pCharTemplate == null) return;

        // Reached when a body was supplied from outside while the status is still 0.
        if (m_pBrotherObject != null)
        {
            if (IsBrotherInInvenWindow)
            {
                OnSetBrotherPosition(Brother.eBrotherPosition.eBP_MyRoom);
                IsBrotherInInvenWindow = false;
            }
            else
            {
                OnSetBrotherPosition(Brother.eBrotherPosition.eBP_Lobby);
            }
           
            return;
        }

        // Instantiates the template prefab and keeps its BrotherObject component as the new body.
        m_pBrotherObject      = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(m_pCharTemplate.m_Prefab)).GetComponent<BrotherObject>();
        m_pBrotherObject.name = "BrotherObject";
        m_pBrotherObject.gameObject.layer = UnityEngine.LayerMask.NameToLayer("OBJECT");
        m_pBrotherObject.OnMyBrother();

        if (IsBrotherInInvenWindow)
        {
            OnSetBrotherPosition(Brother.eBrotherPosition.eBP_MyRoom);
            IsBrotherInInvenWindow = false;
        }
        else
        {
            OnSetBrotherPosition(Brother.eBrotherPosition.eBP_Lobby);
        }

		// Saved after positioning, so it holds the lobby or my-room rotation; the fast path
		// restores this value.
		m_pBrotherObject.m_qRot = m_pBrotherObject.gameObject.transform.rotation;
        // Base equipment is set up first, then the weapon state, then the event outfits, so the
        // later steps apply on top of the base set.
        m_pBrotherObject.OnSetupEquipItem(null);

        if (m_flagEquipWeapon)
            m_pBrotherObject.OnEquipWeapon();
        else
            m_pBrotherObject.OnUnEquip(1);        

        //크리스마스 착용
        if (SingleTon.Brother.m_PositiveEffectMgr.IsPossitiveEffectAbled(PositiveEffectMgr.ePositiveEffectType.ePEType_SantaCloth))
            m_pBrotherObject.OnEquipEventItem(16);

        //한복 착용
        if (SingleTon.Brother.m_PositiveEffectMgr.IsPossitiveEffectAbled(PositiveEffectMgr.ePositiveEffectType.ePEType_Hanbok))
            m_pBrotherObject.OnEquipEventItem(17);

        // Set last, only after the full build, so a failed template load never marks the brother
        // as built.
        m_bStatus = 1;
    }

    public void OnHideBrotherObject()
    {
        // Only the renderers are turned off; the body and m_bStatus stay, so the next show takes
        // the fast path and turns them back on.
        if (m_pBrotherObject == null) return;
        // 브라더의 렌더러만 끈다.
        m_pBrotherObject.setVisibleExistedBrother(false);
    }

    public bool IsHaveBrotherObject()
    {
        if (m_pBrotherObject == null) return false;
        return true;
    }
    // 브라더 오브젝트에 띠운 채팅 풍성을 닫는다.
    public void OnCloseSelfChatting()
    {
        if (m_pBrotherObject != null) m_pBrotherObject.OnCloseSelfChatting();
    }
    // 현재 진행 중인 스케줄을 반환한다.
    public Schedule GetCurrentSchedule()
    {
        // With m_wStatus 0 no schedule counts as current; otherwise the first schedule in list
        // order whose status is 1 is returned.
        if (m_BrotherInfo.m_wStatus == 0) return null;
        
        ArrayList vector = m_ScheduleMgr.GetList();
        for (int i = 0; i < vector.Count; i++)
        {
            Schedule pSchedule = (Schedule)vector[i];
            if (pSchedule.m_bStatus == 1) return pSchedule;
        }
        return null;
        
    }

    public void InitScheduleStatus(uint nScheduleID, byte bStatus)
    {
        ArrayList vector = m_ScheduleMgr.GetList();

        // For this schedule id only the first entry with that id is updated. It is forced to 2 once
        // its progress reaches 100 percent.
        if (nScheduleID == 329000u)
        {
            for (int i = 0; i < vector.Count; i++)
            {
                Schedule pSchedule = (Schedule)vector[i];
                if (pSchedule.m_dwID != nScheduleID)
                    continue;
                byte Percentage = 0;

                // Integer arithmetic: with m_wMinute 6 the divisor is 60, so m_wRemainSecond 30
                // gives 100 - 3000/60 = 50 and keeps bStatus, while 0 gives 100 and forces status
                // 2.
                Percentage = (byte)(100 - pSchedule.m_wRemainSecond * 100 / (pSchedule.m_pScheduleTemplate.m_wMinute * 10));

                pSchedule.m_bStatus = bStatus;

                if (Percentage == 100)
                    pSchedule.m_bStatus = 2;
                break;
            }
        }
        else
        {
            // Every schedule before the one with this id gets 2; that one gets bStatus and the loop
            // stops there, so the later schedules keep their status.
            for (int i = 0; i < vector.Count; i++)
            {
                // If no entry has this id, the loop runs to the end and every schedule is set to
                // 2.
                Schedule pSchedule = (Schedule)vector[i];
                if (pSchedule.m_dwID == nScheduleID)
                {
                    pSchedule.m_bStatus = bStatus;
                    break;
                }
                else
                    pSchedule.m_bStatus = 2;
            }
        }
    }

    /// <summary>
    /// The whole rebuild runs only while the mission UI exists; the manager is never changed here,
    /// so a later call shows the current list.
    /// </summary>
    public void OnViewMissionList()
    {
        if (UIManager.m_UIMission != null)
        {
            // 미션 정보 저장
            GuiMissionData pCur = UIManager.m_UIMission.m_pCurGuiMissionData;
            // 미션 정보 삭제
            UIManager.m_UIMission.RemoveAllMission();
            // 미션 정보 원복
            UIManager.m_UIMission.m_pCurGuiMissionData = pCur;
            
            ArrayList vector = m_MissionMgr.GetList();
            for (int i = 0; i < vector.Count; i++)
            {
                UIManager.m_UIMission.AddMission((Mission)vector[i]);
            }
            
            UIManager.m_UIMission.OnSetCompletedMissionCount();
            UIManager.m_UIMission.SetAllMissionRewardDisplay();
            UIManager.m_UIMission.SetScrollView();
        }
    }
    
    public void OnViewEventList()
    {
                // Refreshes the event list only when the schedule UI is present.
                FCNGUIBase myCurScheduleUIBase = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Schedule);;

                if (myCurScheduleUIBase != null)
                {
                    FCNGUISchedule scheduleZenrotroGUI = myCurScheduleUIBase.GetComponent<FCNGUISchedule>();
                    scheduleZenrotroGUI.CreateEventListIEnumerator();
                }
    }
    
    public void OnViewScheduleList()
    {
        ArrayList vector = m_ScheduleMgr.GetList();

        // 스케줄 정보 출력하기   
        if (UIManager.m_UISchedule != null)
        {
            UIManager.m_UISchedule.SetUI();
        }
    }

    public void OnAddMission(Mission pMission)
    {
        m_MissionMgr.AddMission(pMission);
        OnViewMissionList();

    }

    /// <summary>
    /// Only the first event linked to this mission copies its status, and the event list is
    /// refreshed only when such an event is found.
    /// </summary>
    public void OnChangeStatusMission(Mission pMission)
    {
        ArrayList vector = m_EventMgr.GetList();
        for (int i = 0; i < vector.Count; i++)
        {
            Event pEvent = (Event)vector[i];
            if (pEvent.m_dwMissionID == pMission.m_dwID)
            {
                pEvent.m_bStatus = pMission.m_bStatus;
                OnViewEventList();
                return;
            }
        }

    }

    /// <summary>
    /// The mission leaves the manager and the rebuilt list first, then its linked event is removed,
    /// and finally RemoveMission is called on the mission UI.
    /// </summary>
    public void OnRemoveMission(uint dwMissionID)
    {
        m_MissionMgr.RemoveMission(dwMissionID);
        OnViewMissionList();

        OnRemoveEventInMission(dwMissionID);
        UIManager.m_UIMission.RemoveMission(dwMissionID);
    }

    /// <summary>
    /// Removes only the first event linked to the mission and refreshes the event list only when
    /// one was found.
    /// </summary>
    public void OnRemoveEventInMission(uint dwMissionID)
    {
        ArrayList vector = m_EventMgr.GetList();
        for (int i = 0; i < vector.Count; i++)
        {
            Event pEvent = (Event)vector[i];
            if (pEvent.m_dwMissionID == dwMissionID)
            {
                m_EventMgr.RemoveEvent(pEvent.m_dwID);
                OnViewEventList();
                return;
            }
        }
    }

    public void OnAddEvent(Event pEvent)
    {
        m_EventMgr.AddEvent(pEvent);
        OnViewEventList();
    }

    public void OnAddSchedule(Schedule pSchedule)
    {
        m_ScheduleMgr.AddSchedule(pSchedule);
        OnViewScheduleList();
    }
    
    // 브라더를 세팅한다.
    public void SetPosition(UnityEngine.Vector3 vPos)
    {
        // Does nothing until a body exists.
        if (m_pBrotherObject != null) m_pBrotherObject.SetPosition(vPos);
    }
 
    // 긍정 감정 중인 감정인 가
    public bool IsPositiveEmotion()
    {
        return m_BrotherInfo.IsPositiveEmotion();
    }

    /// <summary>
    /// Only drops the reference; the scene object and m_bStatus are left as they are, and because
    /// the fast path needs a body, the next show builds a new one.
    /// </summary>
    public void DeleteBrotherObject()
    {
        if (m_pBrotherObject != null)
        {
            m_pBrotherObject = null;
        }
    }
}
