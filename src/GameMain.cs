/*
 * Runs the battle scene by building the map for the character's current game-main type, loading
 * battle data, and driving the start button, result popups and the return to the InfoMode scene.
 * Start loads number textures and effect templates, then OnMapLoad picks map id, level, battle
 * mode type and battle ref id from the active mission, guild or survival data, stores them on
 * SingleTon.MyChar, and requests two loader scenes that set m_flagLoadElder and m_flagLoadMob.
 * Once both flags are set, OnGUI creates a pulsing start button through OnStartBattle, and
 * clicking it notifies the ElderObject. Result popups call back into OnPopUpResult, which clears
 * the character's battle references and shows a loading screen before switching to InfoMode.
 * FixedUpdate advances the map every step and starts or stops the battle BGM according to the
 * option value.
 */
using UnityEngine;
using System.Xml.Serialization;

public class GameMain : MonoBehaviour {

    /// <summary>
    /// Transform of the map's elder object, filled by SetBattleObject from
    /// GlobalData.g_Map.m_pElderObject and set to null when the map has none.
    /// </summary>
    public Transform m_pElderObject;
    /// <summary>
    /// Spot light created in Start only when the shader level check passes; otherwise it stays
    /// null.
    /// </summary>
    Light m_pLight;
    /// <summary>
    /// Set as soon as OnLoadBattleObject requests its loader scene, not when that scene finishes
    /// loading; OnGUI waits for this flag together with m_flagLoadElder.
    /// </summary>
    public bool m_flagLoadMob = false;
    public bool m_flagLoadElder = false;
    /// <summary>
    /// Background texture and screen rects for the loading screen that OnGUI draws while
    /// m_flagLoadInfoMode is true; the texture is chosen in OnSetLodingInfoMode.
    /// </summary>
    Texture2D m_TexLoading;
    Rect m_RectLoading;
    Rect m_RectLoadingText;
    void Awake()
    {        
        // Set in Awake so the battle game mode is already in GlobalData before any Start method of
        // this scene runs.
        GlobalData.gGameMode = (byte)GlobalDefine.eGameMode.eGM_Battle;        
    }

    void OnDestroy()
    {
        // m_wBattleRefID was stored by OnMapLoad, so this releases the texture and prefab of the
        // NPC template used in this battle; an id with no template skips the release.
        NpcTemplate pTemplate = GlobalData.g_NpcTemplateMgr.GetNpcTemplate(SingleTon.MyChar.m_wBattleRefID);
        if (pTemplate != null)
        {
            pTemplate.UnloadTexture();
            pTemplate.UnloadPrefab();
        }
        // Elder and brother data are unloaded whether or not an NPC template was found.
        GlobalData.UnLoadElder();        
        GlobalData.UnLoadBrother();
    }

    public void OnCallLoadData()
    {
        // Called from Start before OnMapLoad, so number textures and effect templates are loaded
        // before PrevEffectLoad displays the number effects.
        GlobalData.g_NumberTexture.OnDataLoad();
        GlobalData.LoadEffectTemplateData();
    }

    // Use this for initialization
    void Start () {

        // This popup stays open until OnGUI sees both load flags set and closes it.
        SingleTon.MyChar.OnPopupMessageCenter(StringData.GetStringData(StringData.GameMain_0));
        // Resets the loading-screen state so OnGUI does not begin the InfoMode transition left
        // over from an earlier state.
        m_flagLoadInfoMode = false;
        m_fDelayTime = 0.0f;
        // The loading texture fills the whole screen, while the text rect is scaled through
        // CalScreenWidth and CalScreenHeight.
        m_RectLoading = new Rect(0, 0, Screen.width, Screen.height);
        m_RectLoadingText = new Rect(GlobalData.CalScreenWidth(20), GlobalData.CalScreenHeight(400), GlobalData.CalScreenWidth(380), GlobalData.CalScreenHeight(80));

        if (m_pLight == null)
        {
            // The light is only added when the reported shader level equals exactly 6; any other
            // value leaves the scene without it.
            if (SystemInfo.graphicsShaderLevel == 6)
            {
                GameObject pObject = (GameObject)Instantiate(new GameObject());
                m_pLight = pObject.AddComponent<Light>();
                m_pLight.type = LightType.Spot;
                m_pLight.transform.position = new Vector3(-0.26f, 2.43f, -4.64f);
                m_pLight.transform.Rotate(new Vector3(18, 0, 0));
                m_pLight.intensity = 6.0f;
            }
        }

        // Clears the brother object before the map is built, so no earlier brother reference
        // carries into this battle.
        SingleTon.Brother.SetBrotherObject(null);

        SingleTon.MyChar.SetGuiMode(3, gameObject);
        // Data must load before OnMapLoad, which builds the map and preloads effects that depend
        // on it.
        OnCallLoadData();
        OnMapLoad();
        
        // Assigned after the map and loader scenes have been requested.
        GlobalData.g_nDefaultAniNo = 1;
    }

    /// <summary>
    /// Registers the opponent on the elder object: a mob goes in with kind 3, a brother with kind
    /// 1, and neither with kind 0 and null, and the matching sound set is loaded for each case.
    /// </summary>
    public void SetBattleObject()
    {
        // Elder Object를 찾아서 세팅. 
        GameObject pObject = GlobalData.g_Map.m_pElderObject;
        if (pObject != null)

        {
            m_pElderObject = pObject.transform;
            GlobalData.OnLoadElderObjectSound();
            
        }
        else
        {
            m_pElderObject = null;
        }

        GameObject pBrotherObject = GlobalData.g_Map.m_pBrotherObject;
        GameObject pMobObject = GlobalData.g_Map.m_pMobObject;
        // The mob is checked before the brother, so when the map holds both, the mob becomes the
        // attacker.
        if (pMobObject != null)
        {
            m_pElderObject.GetComponent<ElderObject>().SetAttacker(3, pMobObject);

            MobObject pMob = pMobObject.GetComponent<MobObject>();
            if (pMob != null)
            {
                // Mob sounds are loaded by kind only when the object carries a MobObject
                // component.
                GlobalData.OnLoadMobObjectSound(pMob.m_bKind);
            }
        }
        else if (pBrotherObject != null)

        {
            m_pElderObject.GetComponent<ElderObject>().SetAttacker(1, pBrotherObject);
            GlobalData.OnLoadBrotherObjectSound();
        }
        else
        {
            m_pElderObject.GetComponent<ElderObject>().SetAttacker(0, null);
        }
    }

    /// <summary>
    /// Works out the battle parameters, then builds the map, preloads effects, stores the
    /// parameters on MyChar and starts the loader scenes in that order.
    /// </summary>
    void OnMapLoad()
    {
       
        #region...
        // These defaults hold for eGMT_None and for any type the switch does not list: map 1,
        // level 1, mode 0 and ref id 100.
        ushort wmapid = 1;
        string mapName = StringData.GetStringData(StringData.GameMain_1);
        string mapComment = StringData.GetStringData(StringData.GameMain_2);
        ushort wLevel = 1;
        byte bBattleModeType = 0;   // 전투후 승리/패배
        ushort wBattleRefID = 100;  // 전투 몬스터 
        #endregion

        switch (SingleTon.MyChar.EGameMainType)
        {
            case CharacterObject.eGameMainType.eGMT_None:
                {
                   
                }
                break;
      
            case CharacterObject.eGameMainType.eGMT_Revenge:
            case CharacterObject.eGameMainType.eGMT_Wanted:
                {                   
                    wLevel      = SingleTon.MyChar.m_pHostile.m_pBrotherInfo.m_wLevel;    
                    bBattleModeType = 1; //Unit - 듀얼
                    // Random.Range with int arguments excludes the upper bound, so the map id is
                    // between 1 and 9.
                    wmapid = (ushort)UnityEngine.Random.Range(1, 10);
                } break;
            case CharacterObject.eGameMainType.eGMT_Mission:
                {
                    Mission pMission = SingleTon.MyChar.m_pCurrentMission;
                    if (pMission == null)
                    {
                        // With no mission, OnApplicationQuit reports a result for whichever guild
                        // mission or guild challenge is still set, and the break leaves the
                        // defaults in place; the map still loads with them.
                        OnApplicationQuit();
                        break;
                    }
                    // The room id from the mission template is used when it is nonzero; a zero is
                    // replaced with a random map further down.
                    wmapid          = pMission.m_pMissionTemplate.m_wRoomID;
                    mapName         = pMission.m_pMissionTemplate.m_szName;
                    mapComment      = pMission.m_pMissionTemplate.m_szDescription;
                    wLevel          = pMission.m_wLevel;
                    wBattleRefID    = 1;
                    // 미션 타겟 조건에 따라 전투모드 결정
                    if (pMission.m_bTargetType != (byte)MissionTemplate.eTargetType.eTT_Monster)
                    {
                        bBattleModeType = 1;
                    }
                    else
                    {
                        // The (ushort) cast keeps only the low 16 bits if the target id is wider,
                        // for example 70000 becomes 4464.
                        wBattleRefID = (ushort)pMission.m_dwTargetID;
                    }

                    if (wmapid == 0)
                    {
                        wmapid = (ushort)UnityEngine.Random.Range(1, 10);
                    }
                } break;
            case CharacterObject.eGameMainType.eGMT_GuildMission:
                {
                    GuildMission pGMission = SingleTon.MyChar.m_pCurrentGuildMission;
                    if (pGMission == null)
                    {
                        OnApplicationQuit();
                        break;
                    }
                    // The guild mission level is cast to ushort, and the map is random from 1 to
                    // 9.
                    wLevel = (ushort)pGMission.m_wLevel;
                    wmapid = (ushort)UnityEngine.Random.Range(1, 10);
                    bBattleModeType = 1;

                } break;
            case CharacterObject.eGameMainType.eGMT_GuildChallenge:
                {
                    GuildChallenge ch = SingleTon.MyChar.m_pCurrentGuildChallenge;
                    if (ch == null)
                    {
                        OnApplicationQuit();
                        break;
                    }
                      wBattleRefID      = ch.m_wNpcTemplateID;
                      wLevel            = (ushort)ch.m_wLevel;
                      wmapid            = (ushort)UnityEngine.Random.Range(1, 10);
                      // Guild challenge and survival single play both use battle mode type 3 with
                      // the NPC template id as the ref id.
                      bBattleModeType   = (byte)3;
                } break;
            case CharacterObject.eGameMainType.eGMT_GuildBattleMember:
                {
                    // Unlike the other cases, this case reads m_pBattleBrother without a null
                    // check.
                    wLevel              = SingleTon.MyChar.m_pBattleBrother.m_wLevel;
                    bBattleModeType     = 1;

                    GuildBattleInfo result  = SingleTon.MyChar.m_GuildBattleInfoMgr._GuildBattleResult;
                    // The map comes from the guild battle result, and a zero id falls back to map
                    // 1 rather than to a random map.
                    wmapid              = ((ushort)result.wMapID);

                    if (wmapid == 0)
                    {
                        wmapid = 1;
                    }
                }break;
            case CharacterObject.eGameMainType.eGMT_SurvivalSingleGame:
                {
                    // 마이캐릭터에 알맞는 singlePlay의 구조체 확인
                    SurvivalSinglePlay pSingleGame = SingleTon.MyChar.m_pCurrentSurvivalSinglePlay;
                    if( pSingleGame == null)
                    {
                        OnApplicationQuit();
                        break;
                    }
                    // The survival entry supplies the NPC template and level, and the map is
                    // random from 1 to 9.
                    wBattleRefID = pSingleGame.wNpcTemplateID;
                    wLevel = (ushort)pSingleGame.wLevel;
                    wmapid = (ushort)UnityEngine.Random.Range(1, 10);
                    bBattleModeType = (byte)3;
                    
                }break;
        }

        // The final map id selects the template, and the Map is created on this scene's
        // gameObject.
        MapTemplate pMapTemplate = GlobalData.GetMapTemplateData(wmapid);
        GlobalData.g_Map = new Map(gameObject, wmapid);
        // The level is cast to byte here, so values above 255 wrap; for example, level 300 is
        // stored as 44.
        GlobalData.g_Map.SetUpInfo(pMapTemplate, mapName, mapComment, (byte)wLevel);
        GlobalData.g_Map.LoadMapData();
        // 맵 정보 생성        
        GameObject pMapObject   = (GameObject)Instantiate(GlobalData.g_Map.m_Prefab);
        // The instantiated map prefab is registered on the Map under the MAPOBJECT key.
        GlobalData.g_Map.AddMapObject((int)MapObjectType.MAPOBJECT, pMapObject);
        // 이펙트 프리로드
        PrevEffectLoad();

        // 전투모드 타입 및 Ref ID세팅
        SingleTon.MyChar.m_bBattleModeType = bBattleModeType;
        // OnDestroy later reads this ref id to unload the NPC template.
        SingleTon.MyChar.m_wBattleRefID = wBattleRefID;
        SingleTon.MyChar.m_wBattleLevel = wLevel;

        // Object Load 비동기 로드 함수
        OnLoadElderObject();        
    }
    /// <summary>
    /// 배틀 오브젝트 로드 - Loader 
    /// </summary>
    public void OnLoadBattleObject()
    {        
        // The status text is written through SingleTon.MyChar.m_pGameMain, not directly to this
        // instance.
        SingleTon.MyChar.m_pGameMain.m_szBattleStatus = "Mob Data Loading..";
        // LoadLevelAdditive only requests the scene, and the flag is raised right away on the next
        // line.
        Application.LoadLevelAdditive("LoadBattleObject");
        m_flagLoadMob = true;
    }
    /// <summary>
    /// 층라 오브젝트 로드 - Loader
    /// </summary>
    public void OnLoadElderObject()
    {
        // Runs first and then chains into OnLoadBattleObject, so one call requests both loader
        // scenes and sets both flags.
        SingleTon.MyChar.m_pGameMain.m_szBattleStatus = "Object Data Loading..";
        Application.LoadLevelAdditive("LoadElderObject");
        m_flagLoadElder = true;
        OnLoadBattleObject();
    }

    // true = 시작 false = 끝
    bool m_bflagStartButton;
    /// <summary>
    /// While the start button is shown (true), the mob's battle is disabled; setting the flag to
    /// false re-enables it. The setter only reaches the mob when the map holds one with a MobObject
    /// component.
    /// </summary>
    public bool FlagStartButton
    {
        get { return m_bflagStartButton; }
        set
        {
            m_bflagStartButton = value;

            GameObject pObject = GlobalData.g_Map.m_pMobObject;
            if (pObject != null)
            {
                MobObject pMob = pObject.GetComponent<MobObject>();
                if (pMob != null)
                {
                    pMob.EnabledBattle = !value;
                }
            }
        }
    }
    /// <summary>
    /// One-shot guard that lets OnGUI start the battle only once.
    /// </summary>
    bool m_flagBattleReady = true;

    Rect m_btnReady = new Rect(GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(250), GlobalData.CalScreenWidth(200), GlobalData.CalScreenHeight(100));
    public string m_szBattleStatus = "Loading!";
    void OnGUI()
    {
        // While the GUI is hidden, nothing below runs, including the battle-start check and the
        // InfoMode transition.
        if (SingleTon.MyChar.CheckGUIVisible() == false)
            return;

        // Positive effects are applied as event items only once: both Santa and Hanbok can be
        // equipped, and the manager is then emptied and nulled so later OnGUI calls skip this
        // block.
        if (SingleTon.MyChar.m_pBattleBrother != null && SingleTon.MyChar.m_pBattleBrother.m_PositiveEffectMgr != null)
        {
            if (GlobalData.g_Map.m_pBrotherObject != null)
            {
                if (SingleTon.MyChar.m_pBattleBrother.m_PositiveEffectMgr.IsPossitiveEffectAbled(PositiveEffectMgr.ePositiveEffectType.ePEType_SantaCloth))
                {
                    GlobalData.g_Map.m_pBrotherObject.GetComponent<BrotherObject>().OnEquipEventItem((int)BrotherObject.eEventItemIndex.eEI_SantaCloth);
                }

                if (SingleTon.MyChar.m_pBattleBrother.m_PositiveEffectMgr.IsPossitiveEffectAbled(PositiveEffectMgr.ePositiveEffectType.ePEType_Hanbok))
                {
                    GlobalData.g_Map.m_pBrotherObject.GetComponent<BrotherObject>().OnEquipEventItem((int)BrotherObject.eEventItemIndex.eEI_Hanbok);
                }

                SingleTon.MyChar.m_pBattleBrother.m_PositiveEffectMgr.RemoveAll();
                SingleTon.MyChar.m_pBattleBrother.m_PositiveEffectMgr = null;
            }
        }

        // Both flags become true when the loader scenes are requested, so the battle start runs on
        // the first OnGUI call in which the GUI is visible.
        if (m_flagBattleReady)
        {
            if( m_flagLoadElder && m_flagLoadMob)
            {
                OnStartBattle();
                m_flagBattleReady = false;                
                //  데이터 로드가 끝나면 팝업을 닫아준다.
                SingleTon.MyChar.OnClosePopupMessage();
            }
        }
       

        // Draws the loading texture and tip each call; on PC it waits until the accumulated
        // deltaTime passes 3 seconds, and on other platforms it loads InfoMode at once, then
        // unloads unused assets and collects garbage.
        if(m_flagLoadInfoMode)
        {
            // A low GUI.depth draws the loading screen above GUI elements that have higher depth
            // values.
            GUI.depth = -100;
            GUI.DrawTexture(m_RectLoading,m_TexLoading,ScaleMode.StretchToFill);
            GUI.Label(m_RectLoadingText, m_szLoadingText, GlobalData.GetGUIStyle(eGUIStyle.Text30));
            
            if(GlobalData.g_SystemInfo.IsPcFlatform() == true)
            {
                if (m_fDelayTime < 3.0f)
                {
                    m_fDelayTime += Time.deltaTime;
                }
                else
                {
                    Application.LoadLevel("InfoMode");
                    GlobalData.UnLoadUnusedAssets();
                    GlobalData.GabageCollect();
                }
            }
            else
            {
                Application.LoadLevel("InfoMode");
                GlobalData.UnLoadUnusedAssets();
                GlobalData.GabageCollect();
            }
        }
    }
    string m_szLoadingText;
    float m_fDelayTime = 0.0f;
    /// <summary>
    /// Reports an abandoned result for the first non-null of current mission (status 9), guild
    /// mission (out of time) or guild challenge (battle exit); the else-if chain sends at most one
    /// request. OnMapLoad also calls this when its expected data is missing.
    /// </summary>
    void OnApplicationQuit()
    {   
        if (SingleTon.MyChar.m_pCurrentMission != null)
        {
            SingleTon.MyChar.m_pCurrentMission.m_bStatus = 9; // 시간초과
            uint dwMissionID = SingleTon.MyChar.m_pCurrentMission.m_dwID;
            SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ(dwMissionID, 9);
        }
        else if (SingleTon.MyChar.m_pCurrentGuildMission != null)
        {
            SingleTon.MyChar.m_pCurrentGuildMission.m_bStatus = (byte)GuildMission.eResult.eRS_OUTOFTIME;
            uint dwMissionID = SingleTon.MyChar.m_pCurrentGuildMission.m_dwMissionID;
            SingleTon.MyChar.SendCS_RL_GUILDMISSIONRESULT_REQ(dwMissionID, (byte)GuildMission.eResult.eRS_OUTOFTIME);
        }
        else if( SingleTon.MyChar.m_pCurrentGuildChallenge != null)
        {
            SingleTon.MyChar.SendCS_RL_GUILDCHALLENGEMISSIONRESULT_REQ((byte)GuildChallenge.eGuildChallengeResult.eGCR_BATTLE_EXIT);
        }
    }

    /// <summary>
    /// Reuses an existing RSGuiPopUp by replacing its text and OK flag; otherwise it creates one on
    /// the top layer with an empty callback name.
    /// </summary>
    public void OnPopUpMessage(string szMessage, bool flagOk)
    {        
        RSGuiPopUp pGuiPopUp = FindObjectOfType(typeof(RSGuiPopUp)) as RSGuiPopUp;
        if (pGuiPopUp == null)
        {
            GameObject pPopObject = new GameObject("Message_UIPopUp");            
            pGuiPopUp = pPopObject.AddComponent<RSGuiPopUp>();
            pGuiPopUp.SetUpInfo((short)UILayerManager.eUILayer.eUL_Top, gameObject, szMessage, flagOk);
            pGuiPopUp.m_szCallFunction = string.Empty;            
        }
        else
        {
            pGuiPopUp.m_flagOk = flagOk;
            pGuiPopUp._szText = szMessage;
        }
    }

    /// <summary>
    /// Each call creates a new popup object whose callback is OnPopUpResult, and marks the mission
    /// as succeeded on MyChar.
    /// </summary>
    public void OnMissionSuccessPopUp(string szMessage, bool flagOk,uint dwExp,uint dwMoney,string szItemTexture, ItemTemplate pItemTemplate)
    {
        GameObject pPopObject = new GameObject("MissionSuccessPopup");
        RSGuiPopUp pGuiPopUp = pPopObject.AddComponent<RSGuiPopUp>();
        // 팝업 스타일타입은 ePopUpStyle.eSE_MissionSuccess로 사용
        pGuiPopUp.SetUpInfo((short)UILayerManager.eUILayer.eUL_Top, gameObject, szMessage, flagOk, false,true,false);
        pGuiPopUp.SetUpMissionSuccess(dwExp,dwMoney,szItemTexture,pItemTemplate);
        pGuiPopUp.m_szCallFunction = "OnPopUpResult";
        SingleTon.MyChar.m_flagMissionSuccess = true;
    }

    /// <summary>
    /// Same as the success popup but with the failure style flags, and it sets m_flagMissionSuccess
    /// to false.
    /// </summary>
    public void OnMissionFailPopUp(string szMessage, bool flagOk)
    {
        GameObject pPopObject = new GameObject("MissionFailPopup");
        RSGuiPopUp pGuiPopUp = pPopObject.AddComponent<RSGuiPopUp>();
        pGuiPopUp.SetUpInfo((short)UILayerManager.eUILayer.eUL_Top, gameObject, szMessage, flagOk,false,false,true);
        pGuiPopUp.m_szCallFunction = "OnPopUpResult";
        SingleTon.MyChar.m_flagMissionSuccess = false;
    }

    /// <summary>
    /// The popup component is added to the shared UI root, and its callback
    /// OnPopUpSurvivalWinResult continues the survival run instead of leaving the battle.
    /// </summary>
    public void OnSuvivalWinPopUp(uint nCurrentStage)
    {
        RSGuiPopUp pGuiPopup    = UIManager.CommonUIRectRoot.AddComponent<RSGuiPopUp>();
        // nCurrentStage는 현재 스테이지가 아니다. 성공한 스테이지를 의미한다. 0부터 넘어옴
        pGuiPopup.SetUpInfo((short)UILayerManager.eUILayer.eUL_SurvivalPopup, gameObject, "UI/Survival/Frame_suvival_success", nCurrentStage, "UI/Survival/Frame_suvival_consecutive1", RSGuiPopUp.ePopUpStyle.ePUS_SurvivalSuccess, "OnPopUpSurvivalWinResult");        
    }

    /// <summary>
    /// A survival loss ends through OnPopUpResult like a mission result does.
    /// </summary>
    public void OnSuvibalLosePopUp(uint nCurrentStage)
    {                        
        RSGuiPopUp pGuiPopup = UIManager.CommonUIRectRoot.AddComponent<RSGuiPopUp>();
        pGuiPopup.SetUpInfo((short)UILayerManager.eUILayer.eUL_SurvivalPopup, gameObject, "UI/Survival/Frame_suvival_failure", nCurrentStage, "UI/Survival/Frame_suvival_consecutive2", RSGuiPopUp.ePopUpStyle.ePUS_SurvivalFailed, "OnPopUpResult");
    }

    /// <summary>
    /// 서바이벌 승리후 팝업후 호출되는 함수
    /// </summary>
    public void OnPopUpSurvivalWinResult()
    {
        // Requests the next survival attack from the server after the win popup closes.
        SingleTon.MyChar.SendCS_BT_SURVIVALATTACK_REQ();
    }
    /// <summary>
    /// Clears every battle reference, so OnApplicationQuit reports nothing after this point, then
    /// starts the loading screen that leads to InfoMode.
    /// </summary>
    public void OnPopUpResult()
    {
        SingleTon.MyChar.m_pCurrentMission = null;
        SingleTon.MyChar.m_pCurWanted = null;
        SingleTon.MyChar.m_flagWanted = false;
        SingleTon.MyChar.m_pHostile = null;
        SingleTon.MyChar.m_pCurrentGuildChallenge = null;
        SingleTon.MyChar.m_pCurrentGuildMission = null;
        OnSetLodingInfoMode();
    }

    /// <summary>
    /// Prepares the loading screen: elder and mob sounds are removed, and the delay timer is reset
    /// so the PC 3-second wait in OnGUI starts from zero.
    /// </summary>
    public void OnSetLodingInfoMode()
    {        
        GlobalData.g_SoundTemplateMgr.RemoveElderNMobSound();        
        m_fDelayTime = 0.0f;        
        // Range(1, 4) gives 1 to 3; for example, 2 yields the path "UI/Login/LOGIN_02" followed by
        // the locale and screen-size suffixes.
        byte bIndex = (byte)UnityEngine.Random.Range(1, 4);
        m_TexLoading = (Texture2D)AssetBundleModule.Load("UI/Login/LOGIN_0" + bIndex + StringData.GetLocalizedFilePostFix() + StringData.GetSizeOfScreenAddTailName(), typeof(Texture2D));

        // Range(0, 10) gives 0 to 9, and the switch maps each value to one of the tip strings
        // CharacterObject_511 through CharacterObject_520.
        bIndex = (byte)UnityEngine.Random.Range(0, 10);
        switch (bIndex)
        {
            case 0:
                m_szLoadingText = StringData.GetStringData(StringData.CharacterObject_511);
                break;
            case 1:
                m_szLoadingText = StringData.GetStringData(StringData.CharacterObject_512);
                break;
            case 2:
                m_szLoadingText = StringData.GetStringData(StringData.CharacterObject_513);
                break;
            case 3:
                m_szLoadingText = StringData.GetStringData(StringData.CharacterObject_514);
                break;
            case 4:
                m_szLoadingText = StringData.GetStringData(StringData.CharacterObject_515);
                break;
            case 5:
                m_szLoadingText = StringData.GetStringData(StringData.CharacterObject_516);
                break;
            case 6:
                m_szLoadingText = StringData.GetStringData(StringData.CharacterObject_517);
                break;
            case 7:
                m_szLoadingText = StringData.GetStringData(StringData.CharacterObject_518);
                break;
            case 8:
                m_szLoadingText = StringData.GetStringData(StringData.CharacterObject_519);
                break;
            case 9:
                m_szLoadingText = StringData.GetStringData(StringData.CharacterObject_520);
                break;
        }
        
        // Set only after the texture and text are chosen, so OnGUI draws with both values ready.
        m_flagLoadInfoMode = true;

        FCNGUIBase pOBJ;
        // Creates the top menu UI if it does not exist yet, otherwise shows the existing one.
        pOBJ = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
        if (pOBJ == null)
        {
            FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
        }
        else
        {
            FCNGUIManager.Instance.ShowUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
        }
    }
    public bool m_flagLoadInfoMode = false;
    /// <summary>
    /// Timers and state for the start-button pulse and for the delayed start of the BGM.
    /// </summary>
    float m_fCurFlickTime = 0.0f;
    float m_fStartBMGTime = 0.0f;
    bool m_flagSizeUp = false;
    bool m_flagStartBMG;
    GameObject m_StartButton;

    public void OnNewMission(Mission pMission)
    {

    }

    public void OnNewEvent(Event pEvent)
    {
    }

    /// <summary>
    /// Builds the start button, whose click-end callback is OnButtonClickEnd. Setting
    /// FlagStartButton disables the mob's battle and lets FixedUpdate start pulsing the button.
    /// </summary>
    public void OnStartBattle()
    {        
        RSGuiManager pManager = new RSGuiManager(gameObject);
        m_StartButton = pManager.CreateGuiObject((short)1, gameObject, "StartButton", new Vector3(0.45f, 0.0f, 0.0f));
        RSGuiButton pGuiButton = m_StartButton.AddComponent<RSGuiButton>();

        pGuiButton.SetUpInfo((short)1, gameObject, "OnButtonClick", "OnButtonClickEnd", null);
        pGuiButton.SetGuitextureSize(GlobalData.CalScreenWidth(128), GlobalData.CalScreenHeight(128));
        // The variable names are swapped relative to the asset paths: pON holds the "off" texture
        // and pOFF2 the "on" texture.
        Texture pON   = (Texture)AssetBundleModule.Load("UI/FPS_BT/BattleStart_off", typeof(Texture));
        Texture pOFF2  = (Texture)AssetBundleModule.Load("UI/FPS_BT/BattleStart_on", typeof(Texture));

        pGuiButton.SetTexture(pON, pOFF2, pOFF2, null);
        pGuiButton.m_flagButtonClick = true;
        FlagStartButton      = true;
        m_fCurFlickTime      = 0.0f;
        pGuiButton.m_flagPlaySound = false;
    }

    void FixedUpdate()
    {
        if (FlagStartButton)
        {
            if (m_StartButton != null)
            {
                // The button stays at normal size for 0.8 seconds, then grows for 0.2 seconds, a
                // 1-second cycle that runs while FlagStartButton is true.
                m_fCurFlickTime += Time.deltaTime;
                if (m_flagSizeUp == true)
                {
                    if (m_fCurFlickTime > 0.2f)
                    {
                        m_StartButton.GetComponent<RSGuiButton>().OnResetSize();
                        m_fCurFlickTime = 0.0f;
                        m_flagSizeUp = false;
                    }
                }
                else
                {
                    if (m_fCurFlickTime > 0.8f)
                    {
                        m_StartButton.GetComponent<RSGuiButton>().OnSizeUp();
                        m_flagSizeUp = true;
                        m_fCurFlickTime = 0.0f;
                    }
                }
            }
        }
        // The map advances every fixed step, whether or not the start button is shown.
        GlobalData.g_Map.OnUpdate(Time.deltaTime);
        
        // With BGM enabled, playback starts once the timer passes 1 second. When the manager's
        // sound count drops to 0, the timer resets to -1, so the next start waits until it passes
        // 1 again, about 2 seconds.
        if (SingleTon.MyChar.m_NewMyOption.m_bEnableBgmVolume == (byte)(E_OPTIONVALUE.E_OPTIONVALUE_ON))// 1 = 온
        {
            if (m_flagStartBMG == false)
            {
                m_fStartBMGTime += Time.deltaTime;
                if (m_fStartBMGTime > 1)
                {
                    m_fStartBMGTime = 0.0f;
                    m_flagStartBMG = true;
                    OnStartBGM();
                }
            }
            else
            {
                GlobalData.g_GBMSoungMgr.OnUpdate(Time.deltaTime);
                if (GlobalData.g_GBMSoungMgr.GetCount() == 0)
                {
                    m_flagStartBMG = false;
                    m_fStartBMGTime = -1.0f;
                }
            }
        }
        else
        {
            // With BGM turned off, playing sounds are stopped and removed once, and the flag then
            // keeps this from repeating.
            if (m_flagStartBMG == true)
            {
                GlobalData.g_GBMSoungMgr.AllStop();
                GlobalData.g_GBMSoungMgr.RemoveAll();
                m_flagStartBMG = false;
            }
        }
    }
    public void OnButtonClick(RSGuiButton pGuiButton)
    {

    }
    public void OnButtonClickEnd(RSGuiButton pGuiButton)
    {
        // Removing the button and clearing FlagStartButton re-enables the mob's battle before the
        // elder is told the fight has started.
        Destroy(pGuiButton.gameObject);
        FlagStartButton = false;
        // ElderObject인 경우 - 전투 시작 신호 - 이 메시지는 게임서버에서 건내 받는다.
        if (GlobalData.g_Map.m_pElderObject != null)
        {
            ElderObject pElder = GlobalData.g_Map.m_pElderObject.GetComponent<ElderObject>();
            if (pElder != null)
            {
                pElder.OnNoticeStartFight();
            }
        }
    }

    public void OnChangeShedule(Schedule pSchedule)
    {
        
    }

    public void OnMissinResult(Mission pMission)
    {
        
    }

    /// <summary>
    /// The global flag limits this to one run per session: each number effect is displayed once at
    /// a fixed position so its textures load ahead of the battle.
    /// </summary>
    public void PrevEffectLoad()
    {
        #region...
        // 이펙트 텍스쳐 미리 로드
        if (GlobalData.g_flagPrevEffectLoad == true)
            return;
        Vector3 v = new Vector3(-1.7f, 2.7f, 0);
        SingleTon.MyChar.m_NumberCountDisplay.Display((byte)NumberCountEffect.eNCE_Index.eNCE_Wanted, 1, v,0);
        SingleTon.MyChar.m_NumberCountDisplay.Display((byte)NumberCountEffect.eNCE_Index.eNCE_ScoreWinLevel, v, false);
        SingleTon.MyChar.m_NumberCountDisplay.Display((byte)NumberCountEffect.eNCE_Index.eNCE_ScoreWinLevel2, v, false);
        SingleTon.MyChar.m_NumberCountDisplay.Display((byte)NumberCountEffect.eNCE_Index.eNCE_ScoreWinCount, v, false);
        SingleTon.MyChar.m_NumberCountDisplay.Display((byte)NumberCountEffect.eNCE_Index.eNCE_ScoreLoseCount, v, false);
        SingleTon.MyChar.m_NumberCountDisplay.Display((byte)NumberCountEffect.eNCE_Index.eNCE_ScoreLoseLevel, v, false);
        SingleTon.MyChar.m_NumberCountDisplay.Display((byte)NumberCountEffect.eNCE_Index.eNCE_ScoreDrawCount, v, false);
        GlobalData.g_flagPrevEffectLoad = true;
        #endregion
    }

    private void OnApplicationPause()
    {
        // Flips g_flagInGame on each call instead of setting it from the pause state.
        GlobalData.g_flagInGame = !GlobalData.g_flagInGame;
    }

    /// <summary>
    /// Stops all BGM and FX, binds the BGM manager to this gameObject, then creates the battle BGM
    /// template and sound with the fade-out type and plays it by its index.
    /// </summary>
    public void OnStartBGM()
    {
        if( GlobalData.g_GBMSoungMgr != null )
        {
            GlobalData.g_GBMSoungMgr.AllStop();
            GlobalData.g_GBMSoungMgr.RemoveAll();
        }

        if( GlobalData.g_FXSoundMgr != null )
        {
            GlobalData.g_FXSoundMgr.AllStop();
        }

        GlobalData.SetBGMSoundMgr(this.gameObject);

        SoundTemplate pTemplate = null;
        RSSound       pSound    = null;
        pTemplate               = GlobalData.g_SoundTemplateMgr.CreateSoundTemplate((ushort)SoundTemplateMgr.eBGMSoundIndex.eBGM_Battle,1,"Sound/BGM/Battle_BGM");
        pSound                  = GlobalData.g_GBMSoungMgr.CreateRSSound(pTemplate);
        pSound.m_bFadeInOutType = (byte)RSSound.eFadeInOut.eFadeOut;
        ushort wSoundNo         = (ushort)SoundTemplateMgr.eBGMSoundIndex.eBGM_Battle;
        GlobalData.g_GBMSoungMgr.OnBGMSoundPlay(wSoundNo);
    }
}
