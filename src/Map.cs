/*
 * Holds the state of one battle map and runs the battle on it: its template info, loaded prefab
 * and background, the three combatants (elder, brother, mob), a spawn timer and the battle result.
 * CreateMapObject builds the combatants. RemoveMapObject records a win or loss when one of them is
 * removed and starts the spawn timer. OnUpdate then waits m_fSponTime seconds before showing the
 * success or fail popup for the current game mode, and it re-checks the snow background effect
 * every ten seconds. NumberTexture turns a number into an array of digit textures, lowest digit
 * first, and draws it. BackGround turns its object to face away from the main camera and swaps its
 * texture, falling back to a default place image.
 */
using UnityEngine;
using System;

/// <summary>
/// Object type codes are shared by AddMapObject, CreateMapObject and RemoveMapObject: 1 is the
/// elder, 2 the brother and 3 the mob.
/// </summary>
public class Map
{
	public GameObject m_pGameObject;				// 자기 자신의 게임오브젝트
    public byte m_bBattleResult;                    // 전투가 승리(2)/지원/막사(1)/진형파괴(3)
	public uint m_dwID;								// ID
	public MapTemplate m_pMapTemplate;				// 맵 템플릿
	public string m_szName;							// 이름
	public string m_szDescription;					// 설명
	public byte m_bLevel;							// 레벨
	public UnityEngine.Object m_Prefab;				// 불러온 프리팹
	/// <summary>
	/// Held weakly, so the sprite can be collected while the map still exists; it is read through
	/// _pGroundTexture.
	/// </summary>
	private WeakReference m_pGroundTexture;			// 불러온 땅 텍스쳐
	public GameObject m_pElderObject;				// 불러온 사제
	public GameObject m_pBrotherObject;				// 불러온 짝퉁
	public GameObject m_pMobObject;					// 불러온 적
	public BackGround m_pBackGround;				// BackGround 스크립트
    /// <summary>
    /// Delay, in seconds, between a battle result being set and its popup being shown in OnUpdate.
    /// </summary>
    public float m_fSponTime;						// 스폰 시간
    /// <summary>
    /// Counts up from zero while m_flagSpon is true and is reset to zero when the popup fires.
    /// </summary>
    public float m_fCurSponTime;					// 현재 스폰 시간
    /// <summary>
    /// Set by RemoveMapObject when a tracked combatant is removed; OnUpdate clears it once the
    /// popup has fired, so each result gives one popup.
    /// </summary>
    public bool m_flagSpon;							// 스폰플래그
    public bool m_flagElderSpon;					// 사제 스폰플래그
    public bool m_flagBrotherSpon;					// 짝퉁 스폰플래그
    /// <summary>
    /// Set whenever OnInstallMapObject runs.
    /// </summary>
    public bool m_flagSendPacket;					// 싱크 패킷 보냈냐
    public int m_nDieMobCount;						// 죽은 몹 카운트

	/// <summary>
	/// Period, in seconds, of the background effect re-check in OnUpdate.
	/// </summary>
	private const float m_pOftenUpdateConst = 10.0f;
	/// <summary>
	/// Accumulates frame deltas and is reset to zero after each re-check, so any time beyond the
	/// period is dropped.
	/// </summary>
	private float m_pOftenUpdateTime;
    /// <summary>
    /// Snow effect component, created lazily; it is non-null only while the background effect event
    /// is in its start state.
    /// </summary>
    private EffectPrefab m_pBackGroundEffect = null;

	public Map(GameObject pGameObject, uint dwID)
	{
		m_pGameObject = pGameObject;
        m_bBattleResult = 0;
		m_dwID = dwID;
		m_pMapTemplate = null;
		m_szName = string.Empty;
		m_szDescription = string.Empty;
		m_bLevel = 1;
		m_Prefab = null;
		// Going through the property wraps null in a WeakReference, so m_pGroundTexture itself is
		// never null and the getter can be read before LoadMapData runs.
		this._pGroundTexture = null;
		m_pElderObject = null;
		m_pBrotherObject = null;
		m_pMobObject = null;
		m_pBackGround = null;
        m_flagSpon = false;
        m_flagElderSpon = false;
        m_flagBrotherSpon = false;
        m_fSponTime = 3.0f;
        m_fCurSponTime = 0.0f;
        m_nDieMobCount = 0;
        m_flagSendPacket = false;
	}

	public VALRERENSprite _pGroundTexture
	{
		get
		{
			// Returns null both when nothing was set and when the sprite has been
			// garbage-collected.
			return this.m_pGroundTexture.Target as VALRERENSprite;
		}
		set
		{
			this.m_pGroundTexture = new WeakReference(value);
		}
	}

    // 전투가 승리(2)/지원/막사(1)/진형파괴(3)
    public void SetBattleResult(byte bResult)
    {
        // The value is read by the switch in OnUpdate; RemoveMapObject sets 3 when the elder is
        // removed and 2 when the brother or mob is removed.
        m_bBattleResult = bResult;
    }

	/// <summary>
	/// Must run before LoadMapData or OnLoadData, because both dereference m_pMapTemplate without a
	/// null check.
	/// </summary>
	public void SetUpInfo(MapTemplate pMapTemplate, string szName, string szDescription, byte bLevel)
	{
		m_pMapTemplate = pMapTemplate;
		m_szName = szName;
		m_szDescription = szDescription;
		m_bLevel = bLevel;

		// The background effect is evaluated once here, then again every ten seconds from
		// OnUpdate.
		CheckBackGroundEffect();
	}

	/// <summary>
	/// Applies the template's resources to the map prefab: it loads the prefab once, fetches the
	/// ground sprite, sets the "BackGround" child's image and the "Ground" child's material, then
	/// tells the number display to load its resources.
	/// </summary>
	public void LoadMapData()
	{
		// --- 연결되어 있는 리소스 로드
		if(m_Prefab == null)
		{
			// Cached, so repeated calls reuse the first loaded prefab even if the template changes
			// later.
			m_Prefab = AssetBundleModule.Load(m_pMapTemplate.m_szPrefabResource, typeof(GameObject));
		}

		// 땅 텍스쳐 아틀라스
		_pGroundTexture = VALRERENAtlasManager.Instance.getVALRERENSprite(m_pMapTemplate.m_szGroundTextureRes, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);

		// The children below are looked up on m_Prefab as loaded; no instance is created here.
		GameObject pGameObject = (GameObject)m_Prefab;

		// 배경
		Transform pBackGroundTr = pGameObject.transform.FindChild("BackGround");
		if(pBackGroundTr != null)
		{
			// The background name from the template is prefixed with "UI/Place/". If that sprite
			// is not found, the default "UI/Place/P0001" is used instead.
			VALRERENSprite pBGSprite = VALRERENAtlasManager.Instance.getVALRERENSprite("UI/Place/" + m_pMapTemplate.m_szBGTextureRes, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
			if (pBGSprite == null)
			{
				pBGSprite = VALRERENAtlasManager.Instance.getVALRERENSprite("UI/Place/P0001", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
			}
			
			// The child must carry a BackGround component; it is also cached in m_pBackGround.
			pBackGroundTr.GetComponent<BackGround>().OnChangeBG(pBGSprite);
			m_pBackGround = pBackGroundTr.GetComponent<BackGround>();
		}

		// 땅
		Transform pGroundTr = pGameObject.transform.FindChild("Ground");
		// Whether or not the renderer already has a shared material, the ground gets the atlas
		// sprite held in _pGroundTexture.
		if(pGroundTr != null)
		{
			if(pGroundTr.gameObject.renderer.sharedMaterial != null)
				SMRendererToGameObjectCopier.ChangeMaterialFromAtlas(pGroundTr.gameObject.renderer, this._pGroundTexture);
			else
				SMRendererToGameObjectCopier.ChangeMaterialFromAtlas(pGroundTr.gameObject.renderer, this._pGroundTexture);
		}

		SingleTon.MyChar.m_NumberCountDisplay.OnLoadResouce();
	}

	/// <summary>
	/// The snow effect plays only if all of these hold: optimisation is on, a background effect
	/// event exists, its first data value is 1 or 3, and its state is start. Every other path
	/// destroys any existing effect and nulls the field. Repeated calls in the start state just
	/// call Play again on the same component instead of adding another.
	/// </summary>
	public void CheckBackGroundEffect()
	{
		// 옵션수행
		if(GlobalData.g_flagOptimization == true)
		{
			SystemEvent pEvent = GlobalData.g_SystemEventMgr.getEventState(SystemEvent.eEventType.eEventType_BackGroundEffect);
			if(pEvent != null)
			{
				if(pEvent.m_dwData1 == 1 || pEvent.m_dwData1 == 3)
				{
					SystemEvent.eState eEventState = (SystemEvent.eState)pEvent.m_bState;
					switch (eEventState)
					{
					case SystemEvent.eState.eState_Start:
						if(m_pBackGroundEffect == null)
						{
							// The effect is attached to the common UI root, not to the map object,
							// so it outlives the map unless it is destroyed on one of the
							// non-start paths.
							m_pBackGroundEffect = UIManager.CommonUIRectRoot.gameObject.AddComponent<EffectPrefab>();
							m_pBackGroundEffect.setEffect("Effect_snow", false);
							m_pBackGroundEffect.Play();
						}
						else
						{
							m_pBackGroundEffect.Play();
						}
						break;
					default:
						if(m_pBackGroundEffect != null)
						{
							m_pBackGroundEffect.DestroyPrefab();
							m_pBackGroundEffect = null;
						}
						break;
					}
				}
				else
				{
					if(m_pBackGroundEffect != null)
					{
						m_pBackGroundEffect.DestroyPrefab();
						m_pBackGroundEffect = null;
					}
				}
			}
			else
			{
				if(m_pBackGroundEffect != null)
				{
					m_pBackGroundEffect.DestroyPrefab();
					m_pBackGroundEffect = null;
				}
			}
		}
		else
		{
			if(m_pBackGroundEffect != null)
			{
				m_pBackGroundEffect.DestroyPrefab();
				m_pBackGroundEffect = null;
			}
		}
	}

	/// <summary>
	/// Only codes 1 to 3 are stored; any other value is ignored.
	/// </summary>
	public void AddMapObject(byte bObjectType, GameObject pGameObject)
	{
		switch(bObjectType)
		{
		case 1:
			m_pElderObject = pGameObject;
			break;
		case 2:
			m_pBrotherObject = pGameObject;
			break;
		case 3:
			m_pMobObject = pGameObject;
			break;
		}
	}

	/// <summary>
	/// The battle map part is loaded only when the template reports that it is a battle map.
	/// </summary>
	public void OnLoadData()
	{
		m_pMapTemplate.LoadPrefab();
		if(m_pMapTemplate.IsBattleMap())
		{
			m_pMapTemplate.LoadBattleMap();
		}
	}

	/// <summary>
	/// Called every frame with that frame's delta. Results 0 and 1 do nothing. For 2 (win) and 3
	/// (loss), once m_flagSpon is set, it waits until more than m_fSponTime has passed and then
	/// shows the matching popup once.
	/// </summary>
	public void OnUpdate(float fDeltaTime)
	{

		m_pOftenUpdateTime += fDeltaTime;
		// The comparison is strict, so with the 10-second period the first re-check happens on the
		// first frame after more than 10 seconds have built up.
		if(m_pOftenUpdateConst < m_pOftenUpdateTime)
		{
			m_pOftenUpdateTime = 0.0f;
			CheckBackGroundEffect();
		}

        switch (m_bBattleResult)
        {
            case 0:
                break;
            case 1:
                break;
            case 2:
                // 스폰 플래그
                if (m_flagSpon)
                {
                    m_fCurSponTime += fDeltaTime;
                    // 클리어
                    if (m_fCurSponTime > m_fSponTime)
                    {
                        // The flag and timer are cleared before any popup logic, so the early
                        // returns below still end the wait and do not retry.
                        m_flagSpon = false;
                        m_fCurSponTime = 0.0f;
						// 가이드 미션체크
						CharacterObject.eGameMainType eGameType = SingleTon.MyChar.EGameMainType;
						GuideMissionUpdater pGuideMission = SingleTon.MyChar.m_pGuideMissionUpdater;
						if(pGuideMission != null)
						{
							GuideMissionTemplate pGuideMissionTemplate = pGuideMission.CurrentGuideMission;
							ushort wMissinoRefID = SingleTon.MyChar.m_wBattleRefID;
							switch(eGameType)
							{
							case CharacterObject.eGameMainType.eGMT_None:							// 일반
								break;
							case CharacterObject.eGameMainType.eGMT_Mission:						// 미션
								if(pGuideMissionTemplate != null && (int)pGuideMissionTemplate.m_wMissionClearType == (int)GuideMissionTemplate.eGuideMissinoClearType.eGMCT_Mission)
								{
									pGuideMission.setClearType(GuideMissionTemplate.eGuideMissinoClearType.eGMCT_Mission, wMissinoRefID);
								}
								break;
							case CharacterObject.eGameMainType.eGMT_Revenge:						// 복수
								if(pGuideMissionTemplate != null && (int)pGuideMissionTemplate.m_wMissionClearType == (int)GuideMissionTemplate.eGuideMissinoClearType.eGMCT_Revenge)
								{
									pGuideMission.setClearType(GuideMissionTemplate.eGuideMissinoClearType.eGMCT_Revenge, wMissinoRefID);
								}
								break;
							case CharacterObject.eGameMainType.eGMT_SurvivalSingleGame:						// 생존전
								if(pGuideMissionTemplate != null && (int)pGuideMissionTemplate.m_wMissionClearType == (int)GuideMissionTemplate.eGuideMissinoClearType.eGMCT_Survival)
								{
									pGuideMission.setClearType(GuideMissionTemplate.eGuideMissinoClearType.eGMCT_Survival, wMissinoRefID);
								}
								break;
							case CharacterObject.eGameMainType.eGMT_Wanted:							// 현상금
								break;
							}
						}
                        switch (eGameType)
                        {
                            case CharacterObject.eGameMainType.eGMT_None:
                                break;
                            case CharacterObject.eGameMainType.eGMT_Revenge:
                                SingleTon.MyChar.m_pGameMain.OnMissionSuccessPopUp(StringData.GetStringData(StringData.Map_2, SingleTon.MyChar.m_pHostile.m_pBrotherInfo.m_szName), true, SingleTon.MyChar.m_pHostile.m_dwExp, 0, null, null);
                                break;
                            case CharacterObject.eGameMainType.eGMT_Wanted:
                                    // The title is formatted with the wanted target's listed money
                                    // and exp.
                                    string pWantedTitle1 = StringData.GetStringData(StringData.Map_0, SingleTon.MyChar.m_pCurWanted.m_dwMoney.ToString(), SingleTon.MyChar.m_pCurWanted.m_dwExp.ToString());
									uint dwClearMoney = SingleTon.MyChar.m_dwWantedRewardMoney;
									uint dwClearExp = SingleTon.MyChar.m_dwWanredRewardExp;
									// A stored reward of zero falls back to the wanted's listed
									// value. For example, with a stored money of 0 and a listed
									// money of 500, the popup shows 500.
									if(dwClearMoney == 0)
									{
										dwClearMoney = SingleTon.MyChar.m_pCurWanted.m_dwMoney;
									}
									if(dwClearExp == 0)
									{
                                   		dwClearExp = SingleTon.MyChar.m_pCurWanted.m_dwExp;
									}
                                    SingleTon.MyChar.m_pGameMain.OnMissionSuccessPopUp(StringData.GetStringData(StringData.Map_1, SingleTon.MyChar.m_pHostile.m_pBrotherInfo.m_szName, pWantedTitle1), true, dwClearExp, dwClearMoney, null, null);
									// Both stored rewards are reset after use, so the next wanted
									// battle starts from zero.
									SingleTon.MyChar.m_dwWantedRewardMoney = 0;
									SingleTon.MyChar.m_dwWanredRewardExp = 0;
                                    break;
                            case CharacterObject.eGameMainType.eGMT_Mission:
                                    Mission pMission = SingleTon.MyChar.m_pCurrentMission;
                                    if (pMission == null)
                                        return;
                                    // With an event reward, the base title gets the Map_4 text
                                    // with exp and comma-formatted money, and the talk text is the
                                    // target NPC's name. Otherwise the raw exp number is appended
                                    // and the mission's target name is used.
                                    string pMissionTitle = StringData.GetStringData(StringData.Map_3);
                                    string pMissionTalk = "";
                                    EventTemplate pEventTemplate = SingleTon.MyChar.m_pCurrentMission.m_pMissionTemplate.m_pEventTemplate;
                                    if (pEventTemplate != null && pEventTemplate.m_pEventRewardTemplate != null)
                                    {
                                        uint dwExp = SingleTon.MyChar.m_pCurrentMission.m_dwExp;
                                        uint dwMoney = SingleTon.MyChar.m_pCurrentMission.m_dwMoney;

                                        string pExp = dwExp.ToString();
                                        string pMoney = GlobalData.CalGoldComma(dwMoney);

                                        pMissionTitle += StringData.GetStringData(StringData.Map_4, pExp, pMoney);

                                        NpcTemplate pNpcTemplate = GlobalData.GetNpcTemplate((ushort)SingleTon.MyChar.m_pCurrentMission.m_dwTargetID);
                                        if (pNpcTemplate != null)
                                        {
                                            pMissionTalk = pNpcTemplate.m_szName;
                                        }
                                    }
                                    else
                                    {
                                        uint dwExp = SingleTon.MyChar.m_pCurrentMission.m_dwExp;

                                        pMissionTitle += dwExp;
                                        pMissionTalk = SingleTon.MyChar.m_pCurrentMission.m_szTargetName;
                                    }

                                    // If no item template is found for the mission's reward item,
                                    // the popup gets a null icon and item.
                                    ItemTemplate pItemTemplate = GlobalData.g_ItemTemplateMgr.GetItemTemplate(SingleTon.MyChar.m_pCurrentMission.m_wRefItemID);
                                    string _Icon = null;
                                    if (pItemTemplate != null)
                                    {
                                        _Icon = pItemTemplate.m_szIconName;
                                    }

                                    SingleTon.MyChar.m_pGameMain.OnMissionSuccessPopUp(StringData.GetStringData(StringData.Map_5, pMissionTalk, pMissionTitle), true, SingleTon.MyChar.m_pCurrentMission.m_dwExp, SingleTon.MyChar.m_pCurrentMission.m_dwMoney, _Icon, pItemTemplate);
                                break;
                            case CharacterObject.eGameMainType.eGMT_GuildMission:
                                GuildMission pGuildMission = SingleTon.MyChar.m_pCurrentGuildMission;
                                if (pGuildMission == null)
                                    return;
                                // The guild mission title appends the raw exp to the Map_3 text,
                                // and the elder name is used as the talk text.
                                string pGuildMissionTitle = StringData.GetStringData(StringData.Map_3);
                                string pGuildMissionTalk = "";

                                uint dwExp2 = SingleTon.MyChar.m_pCurrentGuildMission.m_dwExp;

                                pGuildMissionTitle += dwExp2;
                                pGuildMissionTalk = SingleTon.MyChar.m_pCurrentGuildMission.m_szElderName;

                                ItemTemplate pItemTemplate2 = GlobalData.g_ItemTemplateMgr.GetItemTemplate(SingleTon.MyChar.m_pCurrentGuildMission.m_wRefItemID);
                                string _Icon2 = null;
                                if (pItemTemplate2 != null)
                                {
                                    _Icon2 = pItemTemplate2.m_szIconName;
                                }

                                SingleTon.MyChar.m_pGameMain.OnMissionSuccessPopUp(StringData.GetStringData(StringData.Map_6, pGuildMissionTalk, pGuildMissionTitle), true, SingleTon.MyChar.m_pCurrentGuildMission.m_dwExp, SingleTon.MyChar.m_pCurrentGuildMission.m_dwMoney, _Icon2, pItemTemplate2);
                                break;
                            case CharacterObject.eGameMainType.eGMT_GuildChallenge:
                                GuildChallenge pGuildChallenge = SingleTon.MyChar.m_pCurrentGuildChallenge;
                                if (pGuildChallenge == null)
                                    return;
                                string pGuildChallengeTitle = StringData.GetStringData(StringData.Map_3);
                                string pGuildChallengeTalk = "";

                                uint dwExp3 = SingleTon.MyChar.m_pCurrentGuildChallenge.m_dwExp;

                                pGuildChallengeTitle += dwExp3;
                                // If the NPC template is missing, the Map_7 string is used as the
                                // talk text.
                                NpcTemplate pNpcTemplate2 = GlobalData.g_NpcTemplateMgr.GetNpcTemplate(SingleTon.MyChar.m_pCurrentGuildChallenge.m_wNpcTemplateID);
                                if (pNpcTemplate2 != null)
                                {
                                    pGuildChallengeTalk = pNpcTemplate2.m_szName;
                                }
                                else
                                {
                                    pGuildChallengeTalk = StringData.GetStringData(StringData.Map_7);
                                }

                                // This stays null, so the guild challenge popup is always shown
                                // with no icon or item.
                                ItemTemplate pItemTemplate3 = null;
                                string _Icon3 = null;
                                if (pItemTemplate3 != null)
                                {
                                    _Icon3 = pItemTemplate3.m_szIconName;
                                }

                                SingleTon.MyChar.m_pGameMain.OnMissionSuccessPopUp(StringData.GetStringData(StringData.Map_8, pGuildChallengeTitle), true, SingleTon.MyChar.m_pCurrentGuildChallenge.m_dwExp, SingleTon.MyChar.m_pCurrentGuildChallenge.m_dwMoney, _Icon3, pItemTemplate3);
                                break;
                            case CharacterObject.eGameMainType.eGMT_GuildBattleMember:
                                // The guild battle popup shows only the brother's name, with zero
                                // exp and money, and is skipped when no battle brother is set.
                                BrotherObjectInfo pBattleBrother = SingleTon.MyChar.m_pBattleBrother;
                                if (pBattleBrother != null)
                                {
                                    SingleTon.MyChar.m_pGameMain.OnMissionSuccessPopUp(StringData.GetStringData(StringData.Map_5, pBattleBrother.m_szName, ""), true, 0, 0, null, null);
                                }
                                break;
                            case CharacterObject.eGameMainType.eGMT_SurvivalSingleGame:
                                if(SingleTon.MyChar.m_pCurrentSurvivalSinglePlay != null)
                                {
                                    SingleTon.MyChar.m_pGameMain.OnSuvivalWinPopUp(SingleTon.MyChar.m_pCurrentSurvivalSinglePlay.wCurStage);
                                }
                                break;
                        }

                    }
                }
                break;
            case 3:
                // 스폰 플래그
                if (m_flagSpon)
                {
                    m_fCurSponTime += fDeltaTime;
                    // 클리어
                    if (m_fCurSponTime > m_fSponTime)
                    {
                        m_flagSpon = false;
                        m_fCurSponTime = 0.0f;
                        // A hostile present means a fight against another brother. Otherwise the
                        // loss comes from a mob fight or survival mode.
                        if (SingleTon.MyChar.m_pHostile != null)
                        {
                            // The runaway flag is consumed here, so only the first loss after a
                            // runaway shows the Map_9 text.
                            if (SingleTon.MyChar.m_flagOtherBrotherRunaway)
                            {
                                SingleTon.MyChar.m_flagOtherBrotherRunaway = false;
                                SingleTon.MyChar.m_pGameMain.OnMissionFailPopUp(StringData.GetStringData(StringData.Map_9, SingleTon.MyChar.m_ObjectInfo.m_szName), true);
                            }
                            else
                            {
                                SingleTon.MyChar.m_pGameMain.OnMissionFailPopUp(StringData.GetStringData(StringData.Map_10, SingleTon.MyChar.m_pHostile.m_pBrotherInfo.m_szName), true);
                            }

                            // 주인공 체력 반영
                            SingleTon.MyChar.m_pBattleBrother.m_wHp = m_pBrotherObject.GetComponent<BrotherObject>().m_wHp;
                        }
                        else
                        {
							// 생존전
							switch(SingleTon.MyChar.EGameMainType)
							{
							case CharacterObject.eGameMainType.eGMT_SurvivalSingleGame:			// 생존전
								// Survival mode shows its own lose popup with the current stage
								// number, instead of the generic fail popup.
								SingleTon.MyChar.m_pGameMain.OnSuvibalLosePopUp(SingleTon.MyChar.m_pCurrentSurvivalSinglePlay.wCurStage);
								break;
							default:
								SingleTon.MyChar.m_pGameMain.OnMissionFailPopUp(StringData.GetStringData(StringData.Map_9, SingleTon.MyChar.m_ObjectInfo.m_szName), true);
								break;
							}
						
						}
                    }
                }
                break;
        }
	}

	/// <summary>
	/// Only the level is used; mode type and reference ID are ignored, and the elder is always
	/// created with ID 0.
	/// </summary>
	public void OnInstallElderObject(byte bBattleModeType, ushort wRefID, ushort wLevel)
	{
		CreateMapObject(1, 0, wLevel);
	}

	/// <summary>
	/// In PvP (mode 1) a brother is created from character template 1 and the mob reference is
	/// cleared. In any other mode a mob is created from wRefID and the brother reference is
	/// cleared, so only one opponent is tracked at a time.
	/// </summary>
	public void OnInstallMapObject(byte bBattleModeType, ushort wRefID, ushort wLevel)
	{
		m_flagSendPacket = true;
		if (bBattleModeType == 1)
		{// PVP
			CreateMapObject(2, 1, wLevel);
			m_pMobObject = null;
		}
		else
		{// PVE
			CreateMapObject(3, wRefID, wLevel);
			m_pBrotherObject = null;
		}
	}

	/// <summary>
	/// Instantiates the combatant for the type code, stores it in the matching field and returns
	/// it. It returns null for an unknown code or when the NPC template for a mob is missing.
	/// </summary>
	public GameObject CreateMapObject(byte bObjectType, ushort wID, ushort wLevel)
	{
		GameObject pReturn = null;
		switch(bObjectType)
		{
		case 1:
			UnityEngine.Object pElderRefObject = GlobalData.GetElderPrefab();
			m_pElderObject = (GameObject)GameObject.Instantiate(pElderRefObject);
			m_pElderObject.name = "ElderBrother";
			// 위치잡기
			m_pElderObject.transform.position = new Vector3(0, 0, 0.1675644f);
			pReturn = m_pElderObject;

            if (m_pElderObject != null)
            {
                // 힘세팅
                m_pElderObject.GetComponent<ElderObject>().SetPower(0.8f);
            }

			break;
		case 2:
			// The second argument is a looked-up string passed to the template loader.
			CharTemplate pBrother = GlobalData.LoadCharTemplate(wID, StringData.GetStringData(StringData.GlobalData_7));
			m_pBrotherObject = (GameObject)GameObject.Instantiate(pBrother.m_Prefab);
			m_pBrotherObject.name = "OtherBrother";
			BrotherObject pBrotherScript = m_pBrotherObject.GetComponent<BrotherObject>();

            // If the player has a battle brother, the opponent copies its power and equipment.
            // Otherwise its stats come from the level's balance template, and it has no equipment.
            if (SingleTon.MyChar.m_pBattleBrother != null)
            {
                m_pBrotherObject.GetComponent<BrotherObject>().SetPower(SingleTon.MyChar.m_pBattleBrother);

				m_pBrotherObject.GetComponent<BrotherObject>().OnSetupEquipItem(SingleTon.MyChar.m_pBattleBrother);
            }
            else
            {
                BalanceTemplate pBalanceTemplate = GlobalData.g_BalanceTemplateMgr.GetBalanceTemplate(wLevel);

                // HP is 100 plus 30 per level; level 5 gives 100 + 150 = 250, which is passed as
                // both HP arguments. The ushort cast keeps only 16 bits, so any level above 2181
                // wraps around.
                ushort wHp = (ushort)(100 + (wLevel * 30));

                m_pBrotherObject.GetComponent<BrotherObject>().SetPower(wLevel, pBalanceTemplate, wHp, wHp);

				m_pBrotherObject.GetComponent<BrotherObject>().OnSetupEquipItem(null);
            }

			pReturn = m_pBrotherObject;

            // 옹기종기
            if(pBrotherScript != null)
            {
                // The position and rotation are set only when the BrotherObject component exists;
                // otherwise a log message is written.
                pBrotherScript.SetPosition(new Vector3(9.677446e-09f, 0.18f, -0.3f));
                pBrotherScript.SetRotate(BrotherObject.QtLobbyRotation);
            }
            else
            {
				Debug.Log(StringData.GetStringData(StringData.Map_11));
            }
			
			break;
		case 3:
			// The loaded brother is unloaded before any mob is built.
			GlobalData.UnLoadBrother();

			NpcTemplate pNpcTemplate = GlobalData.GetNpcTemplate(wID);
			if(pNpcTemplate != null)
			{
				pNpcTemplate.LoadTexture();
				pNpcTemplate.LoadPrefab();
			}

			if (pNpcTemplate != null)
			{
				m_pMobObject = (GameObject)GameObject.Instantiate(pNpcTemplate.m_Prefab);
				pReturn = m_pMobObject;
				if (m_pMobObject != null)
				{
					uint dwObjectID = 0;
                    BalanceTemplate pBalanceTemplate = GlobalData.g_BalanceTemplateMgr.GetBalanceTemplate(wLevel);
                    // The balance template's HP is the default. Mission, guild challenge and
                    // survival modes override both the object ID and the HP from their current
                    // play data.
                    ushort wHp = pBalanceTemplate.m_wHp;

                    CharacterObject.eGameMainType eGameType = SingleTon.MyChar.EGameMainType;
                    switch (eGameType)
                    {
                        case CharacterObject.eGameMainType.eGMT_Mission:
                            dwObjectID = SingleTon.MyChar.m_pCurrentMission.m_dwTargetID;
                            wHp = SingleTon.MyChar.m_pCurrentMission.m_wBattleObjectHp;
                            // Starting a mission battle also clears any current guild challenge.
                            SingleTon.MyChar.m_pCurrentGuildChallenge = null;
                            break;
                        case CharacterObject.eGameMainType.eGMT_GuildChallenge:
                            dwObjectID = SingleTon.MyChar.m_pCurrentGuildChallenge.m_dwObjectID;
                            wHp = SingleTon.MyChar.m_pCurrentGuildChallenge.m_wBattleObjectHp;
                            break;
						case CharacterObject.eGameMainType.eGMT_SurvivalSingleGame:
                            dwObjectID = SingleTon.MyChar.m_pCurrentSurvivalSinglePlay.dwObjectID;
                            wHp = SingleTon.MyChar.m_pCurrentSurvivalSinglePlay.wBattleObjectHp;
							break;
                    }

                    if(SingleTon.MyChar.m_pCurrentMission != null)
                    {

                    }
                    else if(SingleTon.MyChar.m_pCurrentGuildChallenge != null)
                    {

                    }

					m_pMobObject.name = pNpcTemplate.m_szObjectName;
					MobObject pMobObject = m_pMobObject.GetComponent<MobObject>();
					// If the prefab has no MobObject component, one is added and then set up in
					// the same way.
					if(pMobObject != null)
					{
                        pMobObject.SetUp(dwObjectID, pNpcTemplate, pNpcTemplate.m_bType, pNpcTemplate.m_bKind, wLevel, pNpcTemplate.m_szName);
                        pMobObject.SetPower(wLevel, pBalanceTemplate, wHp);
					}
					else
					{
						m_pMobObject.AddComponent<MobObject>();
						MobObject pMobObject2 = m_pMobObject.GetComponent<MobObject>();
						if(pMobObject2 != null)
						{
                            pMobObject2.SetUp(dwObjectID, pNpcTemplate, pNpcTemplate.m_bType, pNpcTemplate.m_bKind, wLevel, pNpcTemplate.m_szName);
                            pMobObject2.SetPower(wLevel, pBalanceTemplate, wHp);
						}
					}
				}
			}
			break;
		}

		return pReturn;
	}

	/// <summary>
	/// Handles removal of a combatant. If the passed object is the one stored for that type, the
	/// opponent's attacker is reset, the object is destroyed after fDelayTime seconds and the spawn
	/// timer starts. The battle result is set and sent even when the object does not match.
	/// </summary>
	public void RemoveMapObject(byte bObjectType, GameObject pMapObject, float fDelayTime)
	{
		switch(bObjectType)
		{
		case 1:
			if(m_pElderObject == pMapObject)
			{
				if(m_pMobObject != null)
				{
					// Clears the mob's attacker, using code 1 (the elder's code), because the
					// elder is leaving.
					m_pMobObject.GetComponent<MobObject>().SetAttacker(1, null);
				}
				if(m_pElderObject != null)
				{
					GameObject.Destroy(m_pElderObject, fDelayTime);
				}
				m_flagSpon = true;
				m_flagElderSpon = true;
			}

            // Losing the elder is a loss (3). Removing the brother or the mob below is a win (2).
            SetBattleResult(3);
            SingleTon.MyChar.OnSendBattleResult();

			break;
		case 2:
			if(m_pBrotherObject == pMapObject)
			{
				if(m_pElderObject != null)
				{
					// Clears the elder's attacker, using code 3, because its opponent is gone.
					m_pElderObject.GetComponent<ElderObject>().SetAttacker(3, null);
				}

				GameObject.Destroy(m_pBrotherObject, fDelayTime);
				m_flagSpon = true;
				m_flagBrotherSpon = true;
			}

            SetBattleResult(2);
            SingleTon.MyChar.OnSendBattleResult();
			break;
		case 3:
			if(m_pMobObject == pMapObject)
			{
				if(m_pElderObject != null)
				{
					m_pElderObject.GetComponent<ElderObject>().SetAttacker(3, null);
				}
				GameObject.Destroy(m_pMobObject, fDelayTime);
				m_flagSpon = true;
            }

            SetBattleResult(2);
            SingleTon.MyChar.OnSendBattleResult();
			break;
		}
	}
}


/// <summary>
/// Digit textures for on-screen numbers: indices 0 to 9 hold the digits, 10 holds the plus sign,
/// and 11 is left empty.
/// </summary>
public class NumberTexture
{
	public Texture2D[] m_Texture;
	public bool m_flagLoad;

	public NumberTexture()
	{
		m_flagLoad = false;
	}

	/// <summary>
	/// Returns at once when m_flagLoad is true; otherwise it loads the ten digit textures and the
	/// plus texture by path.
	/// </summary>
	public void OnDataLoad()
	{
		if(m_flagLoad == true)
			return;

		m_Texture = new Texture2D[12];
		string pResource = string.Empty;

		for(int i =0; i < 10; i++)
		{
			pResource = "Effect/Texture/Y_Number_" + i;
			m_Texture[i] = (Texture2D)AssetBundleModule.Load(pResource);
		}

		pResource = "Effect/Texture/Y_Plus";
		m_Texture[10] = (Texture2D)AssetBundleModule.Load(pResource);
	}

	// 숫자 1의 자리부터 쭉 나열시키겠습니다.
	public Texture2D[] GetTexture(uint dwNumber, bool bPositiveNegative = true)
	{
		// The result holds the ones digit at index 0 and higher digits at higher indices. With
		// bPositiveNegative set, the plus texture is added last. For example, 345 gives [5, 4, 3,
		// plus]; the loop divides by 100 to get 3, subtracts 300, divides by 10 to get 4, and
		// leaves 5 for index 0. 0 gives the single digit 0.
		string pNumberTostring = dwNumber.ToString();
		int nLength = pNumberTostring.Length;

		Texture2D[] pTexture = null;

		// 양수인지 음수인지에 따라서 다르게 할당해줍니다.
		if(bPositiveNegative)
		{
			pTexture = new Texture2D[nLength + 1];
			pTexture[nLength] = m_Texture[10];
		}
		else
		{
			pTexture = new Texture2D[nLength];
		}

		// 한자리!
		if(nLength == 1)
		{
			pTexture[0] = m_Texture[dwNumber];
			return pTexture;
		}
		else
		{
			uint dwNum = dwNumber;
			for(int i = (nLength - 1); i > -1; i--)
			{
				if(i == 0)
				{
					dwNum = dwNumber;
					pTexture[i] = m_Texture[dwNum];
					return pTexture;
				}
				else
				{
					// 10^^i 값을 구한다.
					uint dwNumUnit = 1;
					for(int j = 0; j < i; j++)
					{
						dwNumUnit *= 10;
					}

					// 값을 구하고
					dwNum = dwNumber / dwNumUnit;
					pTexture[i] = m_Texture[dwNum];

					// 숫자에서는 지운다.
					dwNumber -= dwNum * dwNumUnit;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Draws the array from the last index to the first, so a GetTexture result appears as "+345"
	/// from left to right. Each glyph is 32 units square in screen-scaled size, and they are spaced
	/// 28 units apart, so neighbours overlap by 4.
	/// </summary>
	public void OnGuiDisplay(Texture2D[] pTexture, Rect rect)
	{
		// 반복문을 2번에 걸쳐서 하는 것보다는... 이렇게 두번쓰더라도 최적화하는게 좋아 보인다!
		float fStartX = rect.xMin;
		float fStartY = rect.yMin;

		for(int i = (pTexture.Length - 1); i > -1; i--)
		{
			Rect pRect = new Rect(fStartX, fStartY, GlobalData.CalScreenWidth(32.0f), GlobalData.CalScreenHeight(32.0f));
			GUI.DrawTexture(pRect, pTexture[i]);
			fStartX += GlobalData.CalScreenWidth(28.0f);
		}
	}
}
//==========================


public class BackGround : MonoBehaviour {

    /// <summary>
    /// The last texture set through a Texture2D or path overload.
    /// </summary>
    public Texture2D m_pBGTexture;

    /// <summary>
    /// The main camera, cached in Start; FixedUpdate reads it.
    /// </summary>
    private Camera m_pCamera;

    /// <summary>
    /// Set to false in Start.
    /// </summary>
    private bool m_flagMove;

    /// <summary>
    /// Turns the background to face opposite the camera's forward direction and parents it to the
    /// main camera.
    /// </summary>
    void Start()
    {
        m_pCamera = Camera.mainCamera;

        transform.forward = -m_pCamera.transform.forward;

        gameObject.transform.parent = Camera.mainCamera.transform;

        m_flagMove = false;
    }

    /// <summary>
    /// Re-applies the facing every physics step, but only while m_flagMove is true.
    /// </summary>
    void FixedUpdate()
    {
        if (m_flagMove)
        {
            transform.forward = -m_pCamera.transform.forward;
        }
    }

    public void SetMove(bool flagMove)
    {
    }

	/// <summary>
	/// Writing to the shared material changes every renderer that uses it. Without one,
	/// renderer.material gives this renderer its own material.
	/// </summary>
	public void OnChangeBG(Texture2D pBGTexture)
	{
		m_pBGTexture = pBGTexture;
		if (gameObject.renderer.sharedMaterial != null)
		{
			gameObject.renderer.sharedMaterial.mainTexture = m_pBGTexture;
		}
		else
		{
			gameObject.renderer.material.mainTexture = m_pBGTexture;
		}
	}

	/// <summary>
	/// If the sprite's atlas has no texture, a log message is written and the default place image
	/// is loaded by path instead.
	/// </summary>
	public void OnChangeBG(VALRERENSprite pBGSprite)
	{
        Texture pBGTextureInVALRERENSprite = pBGSprite.Atlas.texture;
        if(pBGTextureInVALRERENSprite != null)
        {
            if (gameObject.renderer.sharedMaterial != null)
            {
                SMRendererToGameObjectCopier.ChangeMaterialFromAtlas(gameObject.renderer, pBGSprite);

            }
            else
            {
                SMRendererToGameObjectCopier.ChangeMaterialFromAtlas(gameObject.renderer, pBGSprite);
            }
        }
        else
        {
			Debug.Log(StringData.GetStringData(StringData.BackGround_0, pBGSprite.ToString()));
            OnChangeBG("UI/Place/P0001");
        }
        
	}

    /// <summary>
    /// On a failed load, a log message is written and the default path is tried once. The check
    /// against the default path stops the recursion when the default itself fails to load.
    /// </summary>
    public void OnChangeBG(string szBGTexture)
    {
        Texture2D pTextureObject = AssetBundleModule.Load(szBGTexture) as Texture2D;
        if (pTextureObject != null)
        {
            m_pBGTexture = pTextureObject;
            if (gameObject.renderer.sharedMaterial != null)
            {
                gameObject.renderer.sharedMaterial.mainTexture = m_pBGTexture;
            }
            else
            {
                gameObject.renderer.material.mainTexture = m_pBGTexture;
            }
        }
        else
        {
			Debug.Log(StringData.GetStringData(StringData.BackGround_0, szBGTexture.ToString()));
            if (szBGTexture != "UI/Place/P0001")
            {
                OnChangeBG("UI/Place/P0001");
            }
        }
    }
}
