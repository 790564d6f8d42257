/*
 * Runs the player's own fighter in a first-person battle scene. On Start it attaches the camera
 * and weapon to child dummies, builds the battle HUD through RSGuiManager and registers itself
 * with SingleTon.MyChar. Button callbacks set m_pCurButton, and FixedUpdate keeps repeating the
 * held action. Each repeat is gated by the m_fCurAttackTime/m_fAttackTime cooldown, and a random
 * button highlight is rotated at the same time. Outgoing hits go through OnHitEvent to the
 * opponent chosen by SetAttacker, which builds combos. Incoming hits go through OnHitted and
 * OnHittedResult, which scale damage by defend state and report it with SendCS_BT_ATTACK_REQ.
 * OnGUI draws the exit button and the loading screen that leads to the InfoMode scene.
 */
using UnityEngine;
using System.Collections;
using System;

public class ElderObject : MonoBehaviour
{
    /// <summary>
    /// Action button IDs. They are passed to RSGuiManager as object IDs and compared with
    /// RSGuiButton.m_wID. OnRandomFocusButton draws a random value from WEAPON to PUNCH inclusive,
    /// so the order 30, 31, 32, 33 of these four values is relied on.
    /// </summary>
    private enum eGameActionButton
    {
        eGAB_WEAPON = 30,
        eGAB_GUARD = 31,
        eGAB_KICK = 32,
        eGAB_PUNCH = 33,
        eGAB_HEALING = 35,
    }
    /// <summary>
    /// Created in Start if no manager was assigned. SetGuiEmemyFace also creates one on demand if
    /// the field is still null when it is called.
    /// </summary>
    public RSGuiManager m_pRSGuiMgr;
    public UnityEngine.GameObject m_pWeaponObject;
    public Item m_pWeaponItem;
    public ItemTemplate m_pWeaponItemTemplate;
    /// <summary>
    /// The current opponent. m_bAttackerType selects how it is read: 1 means a BrotherObject
    /// component on it, and 3 means a MobObject, which is also cached in m_pMobObject.
    /// </summary>
    public UnityEngine.GameObject m_pAttacker;
    public byte m_bAttackerType;
    public MobObject m_pMobObject;
    /// <summary>
    /// Cooldown in seconds between attacks. It starts at 1.0, and OnHitEvent lowers it by 0.07 per
    /// landed combo hit down to a floor of 0.8 or 0.9. OnHittedResult sets it to 0.8 when this
    /// fighter takes a hit.
    /// </summary>
    public float m_fAttackTime;
    /// <summary>
    /// Seconds since the last attack. FixedUpdate adds to it each step, and CheckAttack and
    /// OnAttack set it back to zero.
    /// </summary>
    public float m_fCurAttackTime;
    public bool m_flagAttack;
    public bool m_flagDie;
    /// <summary>
    /// Combo counter. OnAttack adds it to the base animation ID. It is cleared after a fifth landed
    /// hit, on a miss, on defending, on being hit, or when more than 3 seconds pass beyond the
    /// cooldown.
    /// </summary>
    public byte m_bHitCount;
    /// <summary>
    /// Current attack type as set by OnAttackPunchType: 0 from the punch button, 1 from the weapon
    /// button, 2 from the kick button. m_bPrePunchType holds the type before it.
    /// </summary>
    public byte m_bPunchType;
    public byte m_bPrePunchType;
    private ElderAnimation m_pAnimation;
    public ushort m_wLevel;
    public ushort m_wAP;
    public ushort m_wDP;
    public ushort m_wBlockingRate;
    public ushort m_wCriticalRate;
    public float m_fAttackSpeed;
    public bool m_flagBattleStart;
    public ushort m_wMapID;
    private Transform m_pCameraParent;
    private Transform m_pCamera;
    public RSSoundMgr m_pSoundMgr;
    public RSEffectMgr m_pEffectMgr;
    /// <summary>
    /// Eight hit-flash sprites loaded in Start. OnEffectPlay picks an index from them by attack
    /// kind.
    /// </summary>
    public VALRERENSprite[] m_pHittedEffect;
    public bool m_flagWeapEquip;
    /// <summary>
    /// Counts hits taken while defending or blocking. OnHittedResult uses it to grow the share of
    /// damage that still gets through, by 0.02 per count.
    /// </summary>
    public ushort m_wBlockingCount;
    private Texture2D m_TexLoading;
    private Rect m_RectLoading;
    private Rect m_RectLoadingText;
    public bool m_flagLoadInfoMode;
    private string m_szLoadingText;
    private float m_fDelayTime;
    private RSGuiButton _btnHealing;
    #region 戰鬥模式界面
    /// <summary>
    /// Exit button rectangle. It is given in the reference layout and scaled to the real screen by
    /// GlobalData.CalScreenWidth and CalScreenHeight.
    /// </summary>
    private Rect m_btnExit = new Rect(
        GlobalData.CalScreenWidth(720),
        GlobalData.CalScreenHeight(170),
        GlobalData.CalScreenWidth(45),
        GlobalData.CalScreenHeight(45));
    #endregion
    /// <summary>
    /// Set by the press callbacks and cleared by the matching release callback. While it is set,
    /// FixedUpdate repeats that button's action each step.
    /// </summary>
    private RSGuiButton m_pCurButton;//當前按下的鈕
    /// <summary>
    /// Timer for the highlighted-button prompt. It is advanced in OnRandomFocusButton and reset
    /// whenever a prompt starts, expires or is hit.
    /// </summary>
    private float m_fFocusTime;
    /// <summary>
    /// Two icon textures that OnGUI alternates between to make the brother notice blink.
    /// </summary>
    private Texture2D m_TexNotifyBrotherAttacked = (Texture2D)AssetBundleModule.Load("UI/Icon/Icon_Button_Brother_01", typeof(Texture2D));

    private Texture2D m_TexNotifyBrotherAttackedEffect = (Texture2D)AssetBundleModule.Load("UI/Icon/Icon_Button_Brother_02", typeof(Texture2D));
    private Rect m_RectNotify = new Rect(
        GlobalData.CalScreenWidth(10),
        GlobalData.CalScreenHeight(150),
        GlobalData.CalScreenWidth(64),
        GlobalData.CalScreenHeight(64));
    
    /// <summary>
    /// Starts with no background. OnGUI assigns one of the two notice textures after its first
    /// 0.5-second interval.
    /// </summary>
    private GUIStyle m_GUIStyle = new GUIStyle();

    /// <summary>
    /// Button ID that is currently highlighted as the prompt, with 0 meaning none. m_flagFocus
    /// tells whether a prompt is active.
    /// </summary>
    short m_wFocusButtonID;
    bool m_flagFocus;
    /// <summary>
    /// Set true when the player presses the highlighted button in time, and set false when the
    /// prompt expires unpressed.
    /// </summary>
    public bool m_flagFocusHit;

    private bool m_flagDefend;
    /// <summary>
    /// Time of the last manual defend start or defend release. It enforces 0.22 seconds between
    /// guard presses and 0.35 seconds between automatic defend changes in FixedUpdate.
    /// </summary>
    private float m_fDefendTime;
    private float m_fNotifyIconEffectTime;
    /// <summary>
    /// The order of steps matters here. The camera parent is saved before SetUpData reparents the
    /// camera, m_pAnimation exists before SetUpData hands it the weapon template, and SetUpData
    /// adds the mesh components that OnEquip writes to.
    /// </summary>
    void Start()
    {
        

        m_flagLoadInfoMode = false;
        m_wBlockingCount = 0;
        m_flagDie = false;
        m_fDelayTime = 0.0f;
        // The loading overlay covers the whole screen at the size measured when Start runs.
        m_RectLoading = new Rect(0, 0, Screen.width, Screen.height);
        m_RectLoadingText = new Rect(GlobalData.CalScreenWidth(20),
            GlobalData.CalScreenHeight(400),
            GlobalData.CalScreenWidth(380),
            GlobalData.CalScreenHeight(80));

        // Keeps a manager that was assigned from outside, and only creates one when none is set.
        if (m_pRSGuiMgr == null)
        {
            m_pRSGuiMgr = new RSGuiManager(gameObject);
        }

        m_flagBattleStart = false;

        // Registers this fighter with the character before any battle logic runs.
        SingleTon.MyChar.SetElderObject(this);
        m_pAnimation = new ElderAnimation(gameObject);
        // Saved before SetUpData moves the main camera under the camera dummy, so OnDie can put it
        // back under its original parent.
        m_pCameraParent = Camera.mainCamera.transform.parent;
        m_pCamera = Camera.mainCamera.transform;

        SetUpData();
        OnEquip();

        m_flagAttack = false;
        m_fCurAttackTime = 0;
        // Starts with a one-second cooldown, and m_fCurAttackTime starts at zero, so the first
        // attack becomes possible after one second of FixedUpdate time.
        m_fAttackTime = 1;
        m_wMapID = 1;

        m_pSoundMgr = new RSSoundMgr(gameObject);
        m_pEffectMgr = new RSEffectMgr(gameObject);

        // All eight entries come from the same atlas. OnEffectPlay swaps one of them into the
        // hit-flash effect.
        m_pHittedEffect = new VALRERENSprite[8];
        m_pHittedEffect[0] = VALRERENAtlasManager.Instance.getVALRERENSprite("FX_S_001", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
        m_pHittedEffect[1] = VALRERENAtlasManager.Instance.getVALRERENSprite("FX_S_002", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
        m_pHittedEffect[2] = VALRERENAtlasManager.Instance.getVALRERENSprite("FX_S_003", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
        m_pHittedEffect[3] = VALRERENAtlasManager.Instance.getVALRERENSprite("FX_S_004", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
        m_pHittedEffect[4] = VALRERENAtlasManager.Instance.getVALRERENSprite("FX_S_005", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
        m_pHittedEffect[5] = VALRERENAtlasManager.Instance.getVALRERENSprite("FX_S_006", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
        m_pHittedEffect[6] = VALRERENAtlasManager.Instance.getVALRERENSprite("FX_S_007", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);
        m_pHittedEffect[7] = VALRERENAtlasManager.Instance.getVALRERENSprite("FX_S_008", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_SisterImageTalk);

        // Builds the HUD last, because the healing button and status texts read state such as the
        // character's HP and game mode.
        OnInstallGui(); SingleTon.MyChar.OnSetUnLodingBattleMode();
        
    }
    public void OnAttackPunchType(byte bPunchType)
    {
        if (m_bHitCount > 1)
        {
            if (m_bPrePunchType == m_bPunchType && m_bPrePunchType == bPunchType)
            {
                m_bHitCount = 0;
            }
        }

        m_bPrePunchType = m_bPunchType;
        m_bPunchType = bPunchType;
    }
    /// <summary>
    /// Builds the fixed battle HUD: the two profile panels, the face and VS badges and the four
    /// action buttons. It adds an optional healing button depending on settings and game mode, then
    /// adds the player's name, level and HP display through OnSetGuiElderStatus. Every rectangle is
    /// in reference-layout units scaled by GlobalData.
    /// </summary>
    public void OnInstallGui()
    {
        GameObject pGuiObject;

        pGuiObject = m_pRSGuiMgr.CreateGuiObject((short)GuiObjectIndex.eGOI_ElderStatusBg, gameObject, "ElderBG", new Vector3(0, 0, 0));
        RSGuiBG obj = pGuiObject.AddComponent<RSGuiBG>();
        Texture tTexture = (Texture)AssetBundleModule.Load("UI/FPS_BT/Profile_User", typeof(Texture));
        obj.SetUpInfo((short)GuiObjectIndex.eGOI_ElderStatusBg, gameObject, tTexture,
         new Rect(GlobalData.CalScreenWidth(10), GlobalData.CalScreenHeight(348), GlobalData.CalScreenWidth(312), GlobalData.CalScreenHeight(132)));

        // Uses the raw IDs 200 and 202 instead of GuiObjectIndex values, so later lookups of these
        // two bars must use the same numbers.
        pGuiObject = m_pRSGuiMgr.CreateGuiObject((short)200, gameObject, "ElderHpBar1", new Vector3(0, 0, 1.0f));
        obj = pGuiObject.AddComponent<RSGuiBG>();
        tTexture = (Texture)AssetBundleModule.Load("UI/FPS_BT/HPBar_User1", typeof(Texture));
        obj.SetUpInfo((short)200, gameObject, tTexture,
            new Rect(GlobalData.CalScreenWidth(124),
                GlobalData.CalScreenHeight(447),
                GlobalData.CalScreenWidth(15),
                GlobalData.CalScreenHeight(18)));
        
        pGuiObject = m_pRSGuiMgr.CreateGuiObject((short)GuiObjectIndex.eGOI_EmemyStatusBg, gameObject, "EmemyBG", new Vector3(0, 0, 0));
        obj = pGuiObject.AddComponent<RSGuiBG>();
        tTexture = (Texture)AssetBundleModule.Load("UI/FPS_BT/Profile_COM", typeof(Texture));
        obj.SetUpInfo((short)GuiObjectIndex.eGOI_EmemyStatusBg, gameObject, tTexture,
         new Rect(GlobalData.CalScreenWidth(475), GlobalData.CalScreenHeight(348), GlobalData.CalScreenWidth(312), GlobalData.CalScreenHeight(132)));
        pGuiObject = m_pRSGuiMgr.CreateGuiObject((short)202, gameObject, "EnemyHpBar1", new Vector3(0, 0, 1.0f));
        obj = pGuiObject.AddComponent<RSGuiBG>();
        tTexture = (Texture)AssetBundleModule.Load("UI/FPS_BT/HPBar_COM1", typeof(Texture));
        obj.SetUpInfo((short)202, gameObject, tTexture,
            new Rect(GlobalData.CalScreenWidth(658),
                GlobalData.CalScreenHeight(447),
                GlobalData.CalScreenWidth(15),
                GlobalData.CalScreenHeight(18)));

        pGuiObject = m_pRSGuiMgr.CreateGuiObject((short)GuiObjectIndex.eGOI_ElderFaceBg, gameObject, "ElderFaceBG", new Vector3(0, 0, 1.1f));
        obj = pGuiObject.AddComponent<RSGuiBG>();
        tTexture = (Texture)AssetBundleModule.Load("UI/FPS_BT/CT_P_User002", typeof(Texture));
        obj.SetUpInfo((short)GuiObjectIndex.eGOI_ElderFaceBg, gameObject, tTexture,
         new Rect(GlobalData.CalScreenWidth(38), GlobalData.CalScreenHeight(376), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(100)));

        pGuiObject = m_pRSGuiMgr.CreateGuiObject((short)GuiObjectIndex.eGOI_VSBg, gameObject, "VSBG", new Vector3(0, 0, 0.1f));
        obj = pGuiObject.AddComponent<RSGuiBG>();
        tTexture = (Texture)AssetBundleModule.Load("UI/FPS_BT/VS", typeof(Texture));
        obj.SetUpInfo((short)GuiObjectIndex.eGOI_VSBg, gameObject, tTexture,
         new Rect(GlobalData.CalScreenWidth(360), GlobalData.CalScreenHeight(410), GlobalData.CalScreenWidth(88), GlobalData.CalScreenHeight(62)));

        //武器
        pGuiObject = m_pRSGuiMgr.CreateGuiObject((short)eGameActionButton.eGAB_WEAPON, gameObject, "WeaponButton", new Vector3(0, 0, 0));
        // All four action buttons share the press and release callbacks named here as strings.
        // OnObjectAttack and OnObjectEndAttack tell them apart by m_wID, so the ID passed to
        // SetUpInfo must match the enum.
        RSGuiButton pRSGuiButton = pGuiObject.AddComponent<RSGuiButton>();
        pRSGuiButton.SetUpInfo((short)eGameActionButton.eGAB_WEAPON, gameObject, "OnObjectAttack", "OnObjectEndAttack", null);
        pRSGuiButton.SetGuitextureSizeRect(GlobalData.CalScreenWidth(672), GlobalData.CalScreenHeight(80), GlobalData.CalScreenWidth(128), GlobalData.CalScreenHeight(128));
        pRSGuiButton.m_flagButtonClick = true;
        tTexture = (Texture)AssetBundleModule.Load("UI/FPS_BT/BT_Weapon_Off", typeof(Texture));
        Texture tTexture2 = (Texture)AssetBundleModule.Load("UI/FPS_BT/BT_Weapon_On", typeof(Texture));
        pRSGuiButton.SetTexture(tTexture, tTexture2, tTexture2, null);
        pRSGuiButton.m_flagPlaySound = false;
        Texture tFocusTexture = (Texture)AssetBundleModule.Load("UI/FPS_BT/BT_Weapon_Red", typeof(Texture));
        // Only the weapon, kick and punch buttons get a red focus texture. OnRandomFocusButton
        // never highlights the guard button.
        pRSGuiButton.SetFocusTexture(tFocusTexture);
        //防守
        pGuiObject = m_pRSGuiMgr.CreateGuiObject((short)eGameActionButton.eGAB_GUARD, gameObject, "GuardButton", new Vector3(0, 0, 0));
        pRSGuiButton = pGuiObject.AddComponent<RSGuiButton>();
        pRSGuiButton.SetUpInfo((short)eGameActionButton.eGAB_GUARD, gameObject, "OnObjectAttack", "OnObjectEndAttack", null);
        pRSGuiButton.SetGuitextureSizeRect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(80), GlobalData.CalScreenWidth(128), GlobalData.CalScreenHeight(128));
        pRSGuiButton.m_flagButtonClick = true;
        tTexture = (Texture)AssetBundleModule.Load("UI/FPS_BT/BT_Guard_Off", typeof(Texture));
        tTexture2 = (Texture)AssetBundleModule.Load("UI/FPS_BT/BT_Guard_On", typeof(Texture));
        pRSGuiButton.SetTexture(tTexture, tTexture2, tTexture2, null);
        pRSGuiButton.m_flagPlaySound = false;
        //踢
        pGuiObject = m_pRSGuiMgr.CreateGuiObject((short)eGameActionButton.eGAB_KICK, gameObject, "KickButton", new Vector3(0, 0, 0));
        pRSGuiButton = pGuiObject.AddComponent<RSGuiButton>();
        pRSGuiButton.SetUpInfo((short)eGameActionButton.eGAB_KICK, gameObject, "OnObjectAttack", "OnObjectEndAttack", null);
        pRSGuiButton.SetGuitextureSizeRect(GlobalData.CalScreenWidth(537), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(128), GlobalData.CalScreenHeight(128));
        pRSGuiButton.m_flagButtonClick = true;
        tTexture = (Texture)AssetBundleModule.Load("UI/FPS_BT/BT_Kick_Off", typeof(Texture));
        tTexture2 = (Texture)AssetBundleModule.Load("UI/FPS_BT/BT_Kick_On", typeof(Texture));
        pRSGuiButton.SetTexture(tTexture, tTexture2, tTexture2, null);
        tFocusTexture = (Texture)AssetBundleModule.Load("UI/FPS_BT/BT_Kick_Red", typeof(Texture));
        pRSGuiButton.SetFocusTexture(tFocusTexture);
        pRSGuiButton.m_flagPlaySound = false;
        //拳
        pGuiObject = m_pRSGuiMgr.CreateGuiObject((short)eGameActionButton.eGAB_PUNCH, gameObject, "PunchButton", new Vector3(0, 0, 0));
        pRSGuiButton = pGuiObject.AddComponent<RSGuiButton>();
        pRSGuiButton.SetUpInfo((short)eGameActionButton.eGAB_PUNCH, gameObject, "OnObjectAttack", "OnObjectEndAttack", null);
        pRSGuiButton.SetGuitextureSizeRect(GlobalData.CalScreenWidth(140), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(128), GlobalData.CalScreenHeight(128));
        pRSGuiButton.m_flagButtonClick = true;
        tTexture = (Texture)AssetBundleModule.Load("UI/FPS_BT/BT_Punch_Off", typeof(Texture));
        tTexture2 = (Texture)AssetBundleModule.Load("UI/FPS_BT/BT_Punch_On", typeof(Texture));
        pRSGuiButton.SetTexture(tTexture, tTexture2, tTexture2, null);
        tFocusTexture = (Texture)AssetBundleModule.Load("UI/FPS_BT/BT_Punch_Red", typeof(Texture));
        pRSGuiButton.SetFocusTexture(tFocusTexture);
        pRSGuiButton.m_flagPlaySound = false;
        
        // With ElderBattleHealing on, the healing button appears in Mission, SurvivalSingleGame
        // and GuildBattleMember modes. With it off, the button appears only in GuildBattleMember
        // mode. The name, level and HP display is added either way.
        if (GlobalData.GameSetting.ElderBattleHealing){
            if (SingleTon.MyChar.EGameMainType == CharacterObject.eGameMainType.eGMT_Mission || SingleTon.MyChar.EGameMainType ==CharacterObject.eGameMainType.eGMT_SurvivalSingleGame || SingleTon.MyChar.EGameMainType == CharacterObject.eGameMainType.eGMT_GuildBattleMember)
            {
                //醫療
                pGuiObject = m_pRSGuiMgr.CreateGuiObject((short)eGameActionButton.eGAB_HEALING, gameObject, "pHealingButton", new Vector3(0, 0, 0));
                pRSGuiButton = pGuiObject.AddComponent<RSGuiButton>();
                pRSGuiButton.SetUpInfo((short)eGameActionButton.eGAB_HEALING, gameObject, "OnObjectHealing", "OnObjectEndHealing", null);
                // Placed at height 10000 with a 1x1 size, which keeps it off screen.
                // OnNoticeStartFight later moves it into view at 128x128.
                pRSGuiButton.SetGuitextureSizeRect(GlobalData.CalScreenWidth(338.5f), GlobalData.CalScreenHeight(10000), GlobalData.CalScreenWidth(1), GlobalData.CalScreenHeight(1));
                pRSGuiButton.m_flagButtonClick = true;
                tTexture = (Texture)AssetBundleModule.Load("UI/FPS_BT/BT_Healing_Off", typeof(Texture));
                tTexture2 = (Texture)AssetBundleModule.Load("UI/FPS_BT/BT_Healing_On", typeof(Texture));
                tFocusTexture = (Texture)AssetBundleModule.Load("UI/FPS_BT/BT_Healing_Red", typeof(Texture));
                pRSGuiButton.SetTexture(tFocusTexture, tFocusTexture, tFocusTexture, tTexture);
                GameObject pGameObject = m_pRSGuiMgr.GetRSGuiObject((short)eGameActionButton.eGAB_HEALING);
                // Kept in _btnHealing so FixedUpdate can switch its enabled state as healing items
                // come and go.
                _btnHealing = pGameObject.GetComponent<RSGuiButton>();

                // Sets the initial enabled state from the inventory. FixedUpdate re-checks it
                // every step afterwards.
                if (IsHasHealingItem())
                {
                    _btnHealing.BEnabledButton = true;
                }
                else
                {
                    _btnHealing.BEnabledButton = false;
                }
            }
            
            OnSetGuiElderStatus();
        }
        else
        {
            //血王大混戰
            if (SingleTon.MyChar.EGameMainType == CharacterObject.eGameMainType.eGMT_GuildBattleMember)
            {
                //醫療
                pGuiObject = m_pRSGuiMgr.CreateGuiObject((short)eGameActionButton.eGAB_HEALING, gameObject, "pHealingButton", new Vector3(0, 0, 0));
                pRSGuiButton = pGuiObject.AddComponent<RSGuiButton>();
                pRSGuiButton.SetUpInfo((short)eGameActionButton.eGAB_HEALING, gameObject, "OnObjectHealing", "OnObjectEndHealing", null);
                pRSGuiButton.SetGuitextureSizeRect(GlobalData.CalScreenWidth(338.5f), GlobalData.CalScreenHeight(10000), GlobalData.CalScreenWidth(1), GlobalData.CalScreenHeight(1));
                pRSGuiButton.m_flagButtonClick = true;
                tTexture = (Texture)AssetBundleModule.Load("UI/FPS_BT/BT_Healing_Off", typeof(Texture));
                tTexture2 = (Texture)AssetBundleModule.Load("UI/FPS_BT/BT_Healing_On", typeof(Texture));
                tFocusTexture = (Texture)AssetBundleModule.Load("UI/FPS_BT/BT_Healing_Red", typeof(Texture));
                pRSGuiButton.SetTexture(tFocusTexture, tFocusTexture, tFocusTexture, tTexture);
                GameObject pGameObject = m_pRSGuiMgr.GetRSGuiObject((short)eGameActionButton.eGAB_HEALING);
                _btnHealing = pGameObject.GetComponent<RSGuiButton>();

                if (IsHasHealingItem())
                {
                    _btnHealing.BEnabledButton = true;
                }
                else
                {
                    _btnHealing.BEnabledButton = false;
                }

            }
            OnSetGuiElderStatus();
        }
        // Calls OnSetUnLodingBattleMode once the HUD is built. Start calls it again right after
        // this method returns.
        SingleTon.MyChar.OnSetUnLodingBattleMode();
    }
    /// <summary>
    /// Returns true only when the first sack item of the required healing type exists and has a
    /// nonzero amount. With ElderBattleHealing on, the type depends on the mode: gold healing for
    /// Mission and Survival, and guild-war cash healing for GuildBattleMember. Any other mode
    /// leaves pItem null and returns false. With the setting off, only the guild-war cash item is
    /// checked, in every mode.
    /// </summary>
    private bool IsHasHealingItem()
    {
        if (GlobalData.GameSetting.ElderBattleHealing)
        {
            Item pItem = null;
            switch (SingleTon.MyChar.EGameMainType)
            { 
            case CharacterObject.eGameMainType.eGMT_Mission:
            case CharacterObject.eGameMainType.eGMT_SurvivalSingleGame:
                //使用金幣
                pItem = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetSpecialFirstItem(Item.eSpecialUsedType.eSUT_GoldHealing);
                break;
            case CharacterObject.eGameMainType.eGMT_GuildBattleMember:
                //使用現金
                pItem = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetSpecialFirstItem(Item.eSpecialUsedType.eSUT_CashGuildWarHealing);
                break;
            }
           
            if (pItem != null && pItem.m_wAmount!= 0)
            {
                return true;
            }
            return false;
        }
        else
        {
            Item pItem = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetSpecialFirstItem(Item.eSpecialUsedType.eSUT_CashGuildWarHealing);
            if (pItem != null && pItem.m_wAmount != 0)
            {
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Shows the start-of-fight banner and reveals the healing button by moving it from its
    /// off-screen spot to a visible 128x128 spot. When no healing button was created, only the
    /// banner appears.
    /// </summary>
    public void OnNoticeStartFight()
    {
        GameObject pGuiObject = m_pRSGuiMgr.MakeGuiObject(gameObject, "FightNotice", new Vector3(0, 0, 0));
        RSGuiNotice obj = pGuiObject.AddComponent<RSGuiNotice>();

        Texture tTexture = (Texture)AssetBundleModule.Load("UI/FPS_BT/Fight", typeof(Texture));
        obj.SetUpInfo((short)GuiObjectIndex.eGOI_FightNotice, gameObject, tTexture,
         new Rect(GlobalData.CalScreenWidth(275), GlobalData.CalScreenHeight(310), GlobalData.CalScreenWidth(256), GlobalData.CalScreenHeight(128)), 0.5f);

        if (_btnHealing != null)
        {
            _btnHealing.SetGuitextureSizeRect(GlobalData.CalScreenWidth(338.5f), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(128), GlobalData.CalScreenHeight(128));
        }
    }
    /// <summary>
    /// Builds the player's name, level and HP texts and the front and back HP bars, then syncs them
    /// through OnChangeDisplayHpBar. Only the first text is instantiated from the loaded asset.
    /// Each later text is cloned from the previous instance, so it starts as a copy of that already
    /// configured object before SetUpInfo overwrites it.
    /// </summary>
    public void OnSetGuiElderStatus()
    {
        GameObject pPrefab = (GameObject)AssetBundleModule.Load("UI/RSGuiTextPrefab", typeof(GameObject));
        pPrefab = (GameObject)GameObject.Instantiate(pPrefab);
        pPrefab.name = SingleTon.MyChar.m_ObjectInfo.m_szName + "_Name";
        m_pRSGuiMgr.AddRSGuiObject((short)GuiObjectIndex.eGOI_ElderName, pPrefab);
        RSGuiText pRSGuiText = (RSGuiText)pPrefab.GetComponent<RSGuiText>();
        pPrefab.transform.position = new Vector3(0.23f, 0.91f, 0.1f);
        if (pRSGuiText != null)
        {
            // An empty character name falls back to a localized default label.
            if (SingleTon.MyChar.m_ObjectInfo.m_szName == string.Empty)
            {
                pRSGuiText.SetUpInfo((short)GuiObjectIndex.eGOI_ElderName, gameObject, StringData.GetStringData(StringData.ElderObject_0), null, TextAnchor.UpperCenter, Color.white);
            }
            else
            {
                pRSGuiText.SetUpInfo((short)GuiObjectIndex.eGOI_ElderName, gameObject, SingleTon.MyChar.m_ObjectInfo.m_szName, null, TextAnchor.UpperCenter, Color.white);
            }
        }

        pPrefab = (GameObject)GameObject.Instantiate(pPrefab);
        pPrefab.name = SingleTon.MyChar.m_ObjectInfo.m_szName + "_Level";
        m_pRSGuiMgr.AddRSGuiObject((short)GuiObjectIndex.eGOI_ElderLevel, pPrefab);
        pRSGuiText = (RSGuiText)pPrefab.GetComponent<RSGuiText>();
        pPrefab.transform.position = new Vector3(0.210f, 0.873f, 0.15f);
        if (pRSGuiText != null)
        {
            string szLevel = SingleTon.MyChar.m_ObjectInfo.m_wLevel.ToString() + "Lv";
            pRSGuiText.SetUpInfo((short)GuiObjectIndex.eGOI_ElderLevel, gameObject, szLevel, null, TextAnchor.UpperLeft, Color.green);
        }

        Texture tTexture = (Texture)AssetBundleModule.Load("UI/FPS_BT/HPBar_User", typeof(Texture));
        GameObject pGuiObject = m_pRSGuiMgr.CreateGuiObject((short)GuiObjectIndex.eGOI_ElderHpBar, gameObject, "ElerHpBar", new Vector3(0, 0, 0.1f));
        RSGuiBar pRSGuiBar = pGuiObject.AddComponent<RSGuiBar>();
        pRSGuiBar.SetUpInfo((short)GuiObjectIndex.eGOI_ElderHpBar, gameObject, tTexture, new Rect(GlobalData.CalScreenWidth(125), GlobalData.CalScreenHeight(448), GlobalData.CalScreenWidth(186), GlobalData.CalScreenHeight(18)), true);
        // Float division. A zero m_wHpMax yields NaN for 0/0 or infinity instead of throwing. For
        // example, 45 HP of 60 gives 0.75.
        float fPercent = (float)SingleTon.MyChar.m_ObjectInfo.m_wHp / (float)SingleTon.MyChar.m_ObjectInfo.m_wHpMax;
        pRSGuiBar.OnSetPercent(fPercent);


        Texture tTexture2 = (Texture)AssetBundleModule.Load("UI/FPS_BT/HPBar_UserBack", typeof(Texture));
        GameObject pGuiObject2 = m_pRSGuiMgr.CreateGuiObject((short)GuiObjectIndex.eGOI_Elder_Status_HpBack, gameObject, "ElerHpBar_Back", new Vector3(0, 0, 0.09f));
        RSGuiBar pRSGuiBar2 = pGuiObject2.AddComponent<RSGuiBar>();
        pRSGuiBar2.SetUpInfo((short)GuiObjectIndex.eGOI_Elder_Status_HpBack, gameObject, tTexture2, new Rect(GlobalData.CalScreenWidth(125), GlobalData.CalScreenHeight(448), GlobalData.CalScreenWidth(186), GlobalData.CalScreenHeight(18)), true);
        float fPercent2 = (float)SingleTon.MyChar.m_ObjectInfo.m_wHp / (float)SingleTon.MyChar.m_ObjectInfo.m_wHpMax;
        pRSGuiBar2.OnSetPercent(fPercent2);

        pPrefab = (GameObject)GameObject.Instantiate(pPrefab);
        pPrefab.name = SingleTon.MyChar.m_ObjectInfo.m_szName + "_Hp";
        m_pRSGuiMgr.AddRSGuiObject((short)GuiObjectIndex.eGOI_ElderHp, pPrefab);
        pRSGuiText = (RSGuiText)pPrefab.GetComponent<RSGuiText>();
        pPrefab.transform.position = new Vector3(0.255f, 0.965f, 0.15f);
           
        if (pRSGuiText != null)
        {
            string szHp = SingleTon.MyChar.m_ObjectInfo.m_wHp.ToString() + "/" + SingleTon.MyChar.m_ObjectInfo.m_wHpMax.ToString();
            pRSGuiText.SetUpInfo((short)GuiObjectIndex.eGOI_ElderHp, gameObject, szHp, null, TextAnchor.UpperLeft, Color.red);
        }

        // Refreshes the text and both bars from the same HP values, so all three agree from the
        // start.
        OnChangeDisplayHpBar(SingleTon.MyChar.m_ObjectInfo.m_wHp, SingleTon.MyChar.m_ObjectInfo.m_wHpMax, true);
    }
    /// <summary>
    /// Builds the opponent's name, level and HP texts and HP bars for a monster. The displayed name
    /// comes from the NpcTemplate looked up by m_wNpcType, and falls back to the mob template's own
    /// name when that lookup returns null.
    /// </summary>
    public void OnSetGuiEnemyStatus(MobObject pMobObject)
    {
        NpcTemplate pMobTpl = pMobObject.m_pMobTemplate;

        string szMobName = pMobTpl.m_szName;
        NpcTemplate pNpcTpl = GlobalData.g_NpcTemplateMgr.GetNpcTemplate(pMobTpl.m_wNpcType);
        if (pNpcTpl != null)
        {
            szMobName = pNpcTpl.m_szName;
        }
        GameObject pPrefab = (GameObject)AssetBundleModule.Load("UI/RSGuiTextPrefab", typeof(GameObject));
        pPrefab = (GameObject)GameObject.Instantiate(pPrefab);
        pPrefab.name = szMobName + "_Name";
        m_pRSGuiMgr.AddRSGuiObject((short)GuiObjectIndex.eGOI_EnemyName, pPrefab);
        RSGuiText pRSGuiText = (RSGuiText)pPrefab.GetComponent<RSGuiText>();
        pPrefab.transform.position = new Vector3(0.76f, 0.91f, 0.1f);
        if (pRSGuiText != null)
        {
            pRSGuiText.SetUpInfo((short)GuiObjectIndex.eGOI_EnemyName, gameObject, szMobName, null, TextAnchor.UpperCenter, Color.red);
        }

        Texture tTexture = (Texture)AssetBundleModule.Load("UI/FPS_BT/HPBar_COM", typeof(Texture));
        GameObject pGuiObject = m_pRSGuiMgr.CreateGuiObject((short)GuiObjectIndex.eGOI_EnemyHpBar, gameObject, "EnemyHpBar", new Vector3(0, 0, 0.1f));
        RSGuiBar pRSGuiBar = pGuiObject.AddComponent<RSGuiBar>();
        pRSGuiBar.SetUpInfo((short)GuiObjectIndex.eGOI_EnemyHpBar, gameObject, tTexture, new Rect(GlobalData.CalScreenWidth(485), GlobalData.CalScreenHeight(448), GlobalData.CalScreenWidth(186), GlobalData.CalScreenHeight(18)), false);

        Texture tTexture2 = (Texture)AssetBundleModule.Load("UI/FPS_BT/HPBar_COMBack", typeof(Texture));
        GameObject pGuiObject2 = m_pRSGuiMgr.CreateGuiObject((short)GuiObjectIndex.eGOI_Enemy_Status_HpBack, gameObject, "EnemyHpBar_Back", new Vector3(0, 0, 0.09f));
        RSGuiBar pRSGuiBar2 = pGuiObject2.AddComponent<RSGuiBar>();
        pRSGuiBar2.SetUpInfo((short)GuiObjectIndex.eGOI_Enemy_Status_HpBack, gameObject, tTexture2, new Rect(GlobalData.CalScreenWidth(485), GlobalData.CalScreenHeight(448), GlobalData.CalScreenWidth(186), GlobalData.CalScreenHeight(18)), false);


        pPrefab = (GameObject)GameObject.Instantiate(pPrefab);
        pPrefab.name = pMobTpl.m_szName + "_Level";
        m_pRSGuiMgr.AddRSGuiObject((short)GuiObjectIndex.eGOI_EnemyLevel, pPrefab);
        pRSGuiText = (RSGuiText)pPrefab.GetComponent<RSGuiText>();
        pPrefab.transform.position = new Vector3(0.74f, 0.873f, 0.1f);
        if (pRSGuiText != null)
        {
            string szLevel = pMobObject.m_wLevel.ToString() + "Lv";
            pRSGuiText.SetUpInfo((short)GuiObjectIndex.eGOI_EnemyLevel, gameObject, szLevel, null, TextAnchor.UpperLeft, Color.red);
        }

        // Reloads the asset for the HP text instead of cloning the level text, unlike the other
        // text objects built here.
        pPrefab = (GameObject)AssetBundleModule.Load("UI/RSGuiTextPrefab", typeof(GameObject));
        pPrefab = (GameObject)GameObject.Instantiate(pPrefab);
        pPrefab.name = pMobTpl.m_szName + "_Hp";
        m_pRSGuiMgr.AddRSGuiObject((short)GuiObjectIndex.eGOI_EnemyHp, pPrefab);
        pRSGuiText = (RSGuiText)pPrefab.GetComponent<RSGuiText>();
        pPrefab.transform.position = new Vector3(0.685f, 0.965f, 0.15f);
        if (pRSGuiText != null)
        {
            string szHp = pMobObject.m_wHp.ToString() + "/" + pMobObject.m_wHpMax.ToString();
            pRSGuiText.SetUpInfo((short)GuiObjectIndex.eGOI_EnemyHp, gameObject, szHp, null, TextAnchor.UpperLeft, Color.red);
        }
    }
    /// <summary>
    /// Same enemy panel as the mob overload, but filled from a BrotherObject's name, _Level, m_wHp
    /// and m_wHpMax. It ends by syncing the enemy bars through OnChangeDisplayHpBar.
    /// </summary>
    public void OnSetGuiEnemyStatus(BrotherObject pMobObject)
    {
        GameObject pPrefab = (GameObject)AssetBundleModule.Load("UI/RSGuiTextPrefab", typeof(GameObject));
        pPrefab = (GameObject)GameObject.Instantiate(pPrefab);
        pPrefab.name = pMobObject.m_szName + "_Name";
        m_pRSGuiMgr.AddRSGuiObject((short)GuiObjectIndex.eGOI_EnemyName, pPrefab);
        RSGuiText pRSGuiText = (RSGuiText)pPrefab.GetComponent<RSGuiText>();
        pPrefab.transform.position = new Vector3(0.76f, 0.91f, 0.1f);
        if (pRSGuiText != null)
        {
            pRSGuiText.SetUpInfo((short)GuiObjectIndex.eGOI_EnemyName, gameObject, pMobObject.m_szName, null, TextAnchor.UpperCenter, Color.red);
        }

        Texture tTexture = (Texture)AssetBundleModule.Load("UI/FPS_BT/HPBar_COM", typeof(Texture));
        GameObject pGuiObject = m_pRSGuiMgr.CreateGuiObject((short)GuiObjectIndex.eGOI_EnemyHpBar, gameObject, "EnemyHpBar", new Vector3(0, 0, 0.1f));
        RSGuiBar pRSGuiBar = pGuiObject.AddComponent<RSGuiBar>();
        pRSGuiBar.SetUpInfo((short)GuiObjectIndex.eGOI_EnemyHpBar, gameObject, tTexture, new Rect(GlobalData.CalScreenWidth(485), GlobalData.CalScreenHeight(448), GlobalData.CalScreenWidth(186), GlobalData.CalScreenHeight(18)), false);

        Texture tTexture2 = (Texture)AssetBundleModule.Load("UI/FPS_BT/HPBar_COMBack", typeof(Texture));
        GameObject pGuiObject2 = m_pRSGuiMgr.CreateGuiObject((short)GuiObjectIndex.eGOI_Enemy_Status_HpBack, gameObject, "EnemyHpBar_Back", new Vector3(0, 0, 0.09f));
        RSGuiBar pRSGuiBar2 = pGuiObject2.AddComponent<RSGuiBar>();
        pRSGuiBar2.SetUpInfo((short)GuiObjectIndex.eGOI_Enemy_Status_HpBack, gameObject, tTexture2, new Rect(GlobalData.CalScreenWidth(485), GlobalData.CalScreenHeight(448), GlobalData.CalScreenWidth(186), GlobalData.CalScreenHeight(18)), false);


        pPrefab = (GameObject)GameObject.Instantiate(pPrefab);
        pPrefab.name = pMobObject.m_szName + "_Level";
        m_pRSGuiMgr.AddRSGuiObject((short)GuiObjectIndex.eGOI_EnemyLevel, pPrefab);
        pRSGuiText = (RSGuiText)pPrefab.GetComponent<RSGuiText>();
        pPrefab.transform.position = new Vector3(0.74f, 0.873f, 0.1f);
        if (pRSGuiText != null)
        {
            string szLevel = pMobObject._Level + "Lv";
            pRSGuiText.SetUpInfo((short)GuiObjectIndex.eGOI_EnemyLevel, gameObject, szLevel, null, TextAnchor.UpperLeft, Color.red);
        }

        pPrefab = (GameObject)GameObject.Instantiate(pPrefab);
        pPrefab.name = pMobObject.m_szName + "_Hp";
        m_pRSGuiMgr.AddRSGuiObject((short)GuiObjectIndex.eGOI_EnemyHp, pPrefab);
        pRSGuiText = (RSGuiText)pPrefab.GetComponent<RSGuiText>();
        pPrefab.transform.position = new Vector3(0.685f, 0.965f, 0.15f);
        if (pRSGuiText != null)
        {
            string szHp = pMobObject.m_wHp.ToString() + "/" + pMobObject.m_wHpMax.ToString();
            pRSGuiText.SetUpInfo((short)GuiObjectIndex.eGOI_EnemyHp, gameObject, szHp, null, TextAnchor.UpperLeft, Color.red);
        }

        OnChangeDisplayHpBar(pMobObject.m_wHp, pMobObject.m_wHpMax, false);
    }

    /// <summary>
    /// Release callback of the action buttons. Releasing any of the four stops the attack flag, and
    /// releasing guard also ends defending. m_pCurButton is cleared only when it is the released
    /// button, so releasing an older button after pressing a new one leaves the new one active.
    /// </summary>
    public void OnObjectEndAttack(RSGuiButton pButton)
    {        
        switch (pButton.m_wID)
        {
            case (short)eGameActionButton.eGAB_WEAPON:
                m_flagAttack = false;
                break;
            case (short)eGameActionButton.eGAB_GUARD:
                m_flagAttack = false;
                OnDefendOff();
                break;
            case (short)eGameActionButton.eGAB_KICK:
                m_flagAttack = false;
                break;
            case (short)eGameActionButton.eGAB_PUNCH:
                m_flagAttack = false;
                break;
        }

        if (pButton == m_pCurButton)
        {
            m_pCurButton = null;
        }
    }
    /// <summary>
    /// Press callback of the action buttons. A repeated press of the same attack button during an
    /// attack is ignored, while guard is exempt. The previous button's size is reset and the focus
    /// prompt is checked before the action. A press on the highlighted button therefore counts even
    /// when the cooldown then blocks the attack.
    /// </summary>
    public void OnObjectAttack(RSGuiButton pButton)
    {
        if (pButton.m_wID != (short)eGameActionButton.eGAB_GUARD)
        {
            if (m_flagAttack && m_pCurButton == pButton)
            {
                return;
            }
        }
        if (m_pCurButton != null)
        {
            m_pCurButton.OnResetSize();
        }

        m_pCurButton = pButton;
        // Must follow the assignment of m_pCurButton, because IsFocusHit compares the highlighted
        // ID with this button.
        IsFocusHit();

        switch (pButton.m_wID)
        {
            case (short)eGameActionButton.eGAB_WEAPON:
                // CheckAttack consumes the cooldown on success. The type is then set and OnAttack
                // runs, which picks animation base 10, 15 or 20 for the weapon button.
                if (!CheckAttack())	return;
                OnAttackPunchType(1);
                OnAttack();
                break;
            case (short)eGameActionButton.eGAB_GUARD:
                // Guard presses closer than 0.22 seconds to the last defend start or release are
                // ignored.
                if ((Time.time - m_fDefendTime) < 0.22f)
                {//防禦間隔
                    return;
                }
                OnDefend(2, false);
                break;
            case (short)eGameActionButton.eGAB_KICK:
                if (!CheckAttack()) return;
                OnAttackPunchType(2);
                OnAttack();
                break;
            case (short)eGameActionButton.eGAB_PUNCH:
                if (!CheckAttack()) return;
                OnAttackPunchType(0);
                OnAttack();
                break;

        }
    }
    /// <summary>
    /// Sends a use request for the first healing item of the type the mode requires: a gold item
    /// with inventory type 1 and the player's own object ID as target, or a cash item for guild
    /// battle. Nothing is sent when no such item is found. The button also becomes m_pCurButton
    /// until OnObjectEndHealing clears it.
    /// </summary>
    public void OnObjectHealing(RSGuiButton pButton)
    {
        if (m_pCurButton != null)
        {
            m_pCurButton.OnResetSize();
        }
        m_pCurButton = pButton;

        if (GlobalData.GameSetting.ElderBattleHealing)
        {
            Item pItem = null;
            switch(SingleTon.MyChar.EGameMainType)
            {
                case CharacterObject.eGameMainType.eGMT_Mission:
                case CharacterObject.eGameMainType.eGMT_SurvivalSingleGame:
                    
                     //使用金幣
                    pItem = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetSpecialFirstItem(Item.eSpecialUsedType.eSUT_GoldHealing);
                    if (pItem != null)
                    {
                        
                        byte dwInvenType = 1;
                        uint dwTargetID = SingleTon.MyChar.m_dwObjectID;

                        SingleTon.MyChar.SendCS_IM_USEITEM_REQ(SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.m_dwID, pItem.m_dwID, pItem.BInventoryPos, dwInvenType, dwTargetID);
                    }

                    break;
                case CharacterObject.eGameMainType.eGMT_GuildBattleMember:
                    //使用現金
                    pItem = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetSpecialFirstItem(Item.eSpecialUsedType.eSUT_CashGuildWarHealing);
                    if (pItem != null)
                    {
                        SingleTon.MyChar.SendCS_IM_USECASHITEM_REQ(SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.m_dwID, pItem.m_dwID, pItem.BInventoryPos);
                    }
                    break;
            }
            
        }
        else
        {
            //血王大混戰
                Item pItem = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetSpecialFirstItem(Item.eSpecialUsedType.eSUT_CashGuildWarHealing);
                if (pItem != null)
                {//道具欄位內有道具
                SingleTon.MyChar.SendCS_IM_USECASHITEM_REQ(SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.m_dwID, pItem.m_dwID, pItem.BInventoryPos);
                }
        }
    }
    public void OnObjectEndHealing(RSGuiButton pButton)
    {
        if (pButton == m_pCurButton)
        {
            m_pCurButton = null;
        }

    }

    /// <summary>
    /// Copies combat stats from the character. Below level 3, AP and DP get +2 and block and
    /// critical rates get +1. For example, level 2 with AP 10 gives m_wAP 12. The ushort cast wraps
    /// on overflow, so 65535 + 2 becomes 1. Attack speed is Dex plus Int, and the cooldown is reset
    /// to 1.0.
    /// </summary>
    public void SetPower(float fAttackTime)
    {
        m_wLevel = SingleTon.MyChar.m_ObjectInfo.m_wLevel;
        if (m_wLevel < 3)
        {
            m_wAP = (ushort)(SingleTon.MyChar.m_ObjectInfo.m_wAttackPower + 2);
            m_wDP = (ushort)(SingleTon.MyChar.m_ObjectInfo.m_wDP + 2);
            m_wBlockingRate = (ushort)(SingleTon.MyChar.m_ObjectInfo.m_wBlockingRate + 1);
            m_wCriticalRate = (ushort)(SingleTon.MyChar.m_ObjectInfo.m_wCriticalRate + 1);
        }
        else if (m_wLevel < 6)
        {
            m_wAP = (ushort)(SingleTon.MyChar.m_ObjectInfo.m_wAttackPower);
            m_wDP = (ushort)(SingleTon.MyChar.m_ObjectInfo.m_wDP);
            m_wBlockingRate = (ushort)(SingleTon.MyChar.m_ObjectInfo.m_wBlockingRate);
            m_wCriticalRate = (ushort)(SingleTon.MyChar.m_ObjectInfo.m_wCriticalRate);
        }
        else
        {
            m_wAP = (ushort)(SingleTon.MyChar.m_ObjectInfo.m_wAttackPower);
            m_wDP = (ushort)(SingleTon.MyChar.m_ObjectInfo.m_wDP);
            m_wBlockingRate = (ushort)(SingleTon.MyChar.m_ObjectInfo.m_wBlockingRate);
            m_wCriticalRate = (ushort)(SingleTon.MyChar.m_ObjectInfo.m_wCriticalRate);
        }

        m_fAttackSpeed = SingleTon.MyChar.m_ObjectInfo.m_wDex + SingleTon.MyChar.m_ObjectInfo.m_wInt;
        m_fAttackTime = 1.0f;
    }
    /// <summary>
    /// Records the opponent and its type, and makes the opponent target this object back with type
    /// 2. A brother opponent gets its enemy panel from NPC type 500. A mob opponent caches its
    /// MobObject, resets the combo and cooldown, and builds the panel from its template's NPC type.
    /// Passing null for a mob clears the cached mob and the combo.
    /// </summary>
    public void SetAttacker(byte bAttackerType, GameObject pAttackerObject)
    {
        m_bAttackerType = bAttackerType;
        m_pAttacker = pAttackerObject;
        switch (m_bAttackerType)
        {
            case 1://brother
                if (pAttackerObject == null)
                {
                    return;
                }
                m_pAttacker.GetComponent<BrotherObject>().SetAttacker(2, gameObject);
                SetGuiEmemyFace(500, false);
                break;
            case 3://Mob
                if (pAttackerObject == null)
                {
                    m_pMobObject = null;
                    m_bHitCount = 0;
                    m_fAttackTime = 1.0f;
                }
                else
                {
                    m_pMobObject = m_pAttacker.GetComponent<MobObject>();
                    if (m_pMobObject != null)
                    {
                        m_pMobObject.SetAttacker(2, gameObject);
                        m_bHitCount = 0;
                        m_fAttackTime = 1.0f;
                        SetGuiEmemyFace(m_pMobObject.m_pMobTemplate.m_wNpcType, true);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Builds the enemy face badge from the NPC template's texture, then fills the enemy status
    /// panel. flagMob chooses between the cached m_pMobObject and the BrotherObject on m_pAttacker.
    /// </summary>
    public void SetGuiEmemyFace(ushort wNpcType, bool flagMob)
    {
        if (m_pRSGuiMgr == null)
        {
            m_pRSGuiMgr = new RSGuiManager(gameObject);
        }

        NpcTemplate pNpcTemplate = GlobalData.g_NpcTemplateMgr.GetNpcTemplate(wNpcType);
        pNpcTemplate.LoadTexture();
        GameObject pGuiObject = m_pRSGuiMgr.CreateGuiObject((short)GuiObjectIndex.eGOI_EnemyFaceBg, gameObject, "EnemyFaceBG", new Vector3(0, 0, 1.1f));
        RSGuiBG pRSGuiBG = pGuiObject.AddComponent<RSGuiBG>();
        pRSGuiBG.SetUpInfo((short)GuiObjectIndex.eGOI_EnemyFaceBg, gameObject, pNpcTemplate.m_pTexture,
         new Rect(GlobalData.CalScreenWidth(670), GlobalData.CalScreenHeight(376), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(100)));

        if (flagMob)
        {
            OnSetGuiEnemyStatus(m_pMobObject);
        }
        else
        {
            OnSetGuiEnemyStatus(m_pAttacker.GetComponent<BrotherObject>());
        }
    }
    /// <summary>
    /// Returns true only while a prompt is active and the current button is the highlighted one. It
    /// then ends the prompt, restores the button's normal texture and sets m_flagFocusHit.
    /// </summary>
    public bool IsFocusHit()
    {
        if (m_flagFocus && m_pCurButton != null)
        {
            if (m_pCurButton.m_wID == m_wFocusButtonID)
            {
                m_fFocusTime = 0.0f;
                m_flagFocus = false;
                GameObject pGuiObject = m_pRSGuiMgr.GetRSGuiObject(m_wFocusButtonID);
                pGuiObject.GetComponent<RSGuiButton>().OnFocusOffTexture();
                m_wFocusButtonID = 0;
                m_flagFocusHit = true;
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// Runs only while m_bBattleResult is 1. An active prompt expires after more than 3 seconds
    /// unpressed. Without a prompt, a new one is tried after more than 5 seconds.
    /// </summary>
    void OnRandomFocusButton()
    {
        if (GlobalData.g_Map.m_bBattleResult != 1)
            return;

        m_fFocusTime += Time.deltaTime;
        if (m_flagFocus)
        {
            if (m_fFocusTime > 3.0f)
            {
                m_fFocusTime = 0.0f;
                m_flagFocus = false;

                GameObject pGuiObject = m_pRSGuiMgr.GetRSGuiObject(m_wFocusButtonID);
                pGuiObject.GetComponent<RSGuiButton>().OnFocusOffTexture();
                m_wFocusButtonID = 0;
                m_flagFocusHit = false;
            }
        }
        else
        {
            if (m_fFocusTime > 5.0f)
            {
                if (m_pCurButton == null || m_pCurButton.m_wID == (short)eGameActionButton.eGAB_GUARD)
                {
                    m_fFocusTime = 0.0f;
                    // The int overload of Random.Range excludes its upper bound, so the +1 makes
                    // 33 reachable and the result is one of 30 to 33. Drawing 31, the guard
                    // button, sets no prompt, so about one in four tries produces none and the
                    // 5-second wait starts over.
                    short wRandom = (short)UnityEngine.Random.Range((int)eGameActionButton.eGAB_WEAPON, (int)eGameActionButton.eGAB_PUNCH + 1);
                    if (wRandom != (short)eGameActionButton.eGAB_GUARD)
                    {
                        m_wFocusButtonID = wRandom;
                        m_flagFocus = true;
                        GameObject pGuiObject = m_pRSGuiMgr.GetRSGuiObject(m_wFocusButtonID);
                        pGuiObject.GetComponent<RSGuiButton>().OnFocusTexture();
                    }
                }
                else
                {
                    // While an attack button is held, the prompt is one of the other two attack
                    // buttons at 50/50. Random.Range(0, 2) yields 0 or 1, so holding punch, for
                    // example, prompts either weapon or kick.
                    m_wFocusButtonID = 0; 
                    switch (m_pCurButton.m_wID)
                    {
                        case (short)eGameActionButton.eGAB_WEAPON:
                            if (UnityEngine.Random.Range(0, 2) == 1)
                            {
                                m_wFocusButtonID = (short)eGameActionButton.eGAB_KICK;
                            }
                            else
                            {
                                m_wFocusButtonID = (short)eGameActionButton.eGAB_PUNCH;
                            }
                            break;
                        case (short)eGameActionButton.eGAB_KICK:
                            if (UnityEngine.Random.Range(0, 2) == 1)
                            {
                                m_wFocusButtonID = (short)eGameActionButton.eGAB_WEAPON;
                            }
                            else
                            {
                                m_wFocusButtonID = (short)eGameActionButton.eGAB_PUNCH;
                            }
                            break;
                        case (short)eGameActionButton.eGAB_PUNCH:
                            if (UnityEngine.Random.Range(0, 2) == 1)
                            {
                                m_wFocusButtonID = (short)eGameActionButton.eGAB_WEAPON;
                            }
                            else
                            {
                                m_wFocusButtonID = (short)eGameActionButton.eGAB_KICK;
                            }
                            break;
                    }

                    if (m_wFocusButtonID > 0)
                    {
                        m_flagFocus = true;
                        GameObject pGuiObject = m_pRSGuiMgr.GetRSGuiObject(m_wFocusButtonID);
                        pGuiObject.GetComponent<RSGuiButton>().OnFocusTexture();
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so the timers here advance
    /// once per physics step. The step syncs the healing button, advances the attack timer and the
    /// prompt, and repeats or releases the held action. It then ticks the animation, sound and
    /// effect managers.
    /// </summary>
    void FixedUpdate()
    {
        //檢查是否可以使用醫療道具
        bool flagUse=IsHasHealingItem();
        
        if (_btnHealing != null && _btnHealing.BEnabledButton != flagUse)
        {
            if (flagUse)
            {
                _btnHealing.BEnabledButton = true;
            }
            else
            {
                _btnHealing.BEnabledButton = false;
            }
        }

        m_fCurAttackTime += Time.deltaTime;

        OnRandomFocusButton();

        if (m_pCurButton == null)
        {
            if (m_flagAttack)
            {
                m_flagAttack = false;
            }

            // With no button held, defending stays on while a defend animation, ID 35 to 39, is
            // playing. Defending ends once that animation has finished and more than 0.35 seconds
            // have passed since m_fDefendTime.
            if (m_flagDefend)
            {
                if (!CheckDefendAnimation())
                {
                    if ((Time.time - m_fDefendTime) > 0.35f)
                    {
                        OnDefendOff();
                    }
                }
            }
        }
        else
        {
            switch (m_pCurButton.m_wID)
            {
                case (short)eGameActionButton.eGAB_WEAPON:
                case (short)eGameActionButton.eGAB_KICK:
                case (short)eGameActionButton.eGAB_PUNCH:
                    // Holding an attack button attacks again each time the cooldown elapses.
                    // CheckAttack zeroes the timer, so the repeat rate equals m_fAttackTime.
                    if (CheckAttack())
                    {
                        switch (m_pCurButton.m_wID)
                        {
                            case (short)eGameActionButton.eGAB_WEAPON:
                                OnAttackPunchType(1);
                                break;
                            case (short)eGameActionButton.eGAB_KICK:
                                OnAttackPunchType(2);
                                break;
                            case (short)eGameActionButton.eGAB_PUNCH:
                                OnAttackPunchType(0);
                                break;
                        }

                        OnAttack();
                    }
                    break;
                case (short)eGameActionButton.eGAB_GUARD:
                    if (!m_flagDefend)
                    {
                        // Holding guard restores defending only after 0.35 seconds from the last
                        // defend change, for example after a hit ended it.
                        if ((Time.time - m_fDefendTime) > 0.35f)
                        {
                            OnDefend(2, false);
                        }
                    }
                    break;
            }
        }

        m_pAnimation.OnUpdate(Time.deltaTime);
        m_pSoundMgr.OnUpdate(Time.deltaTime);
        m_pEffectMgr.OnUpdate(Time.deltaTime);
    }
    /// <summary>
    /// Returns false until m_fCurAttackTime reaches m_fAttackTime. On success it zeroes the timer,
    /// so the caller must attack when it gets true. For example, with a cooldown of 0.86 and a
    /// timer of 4.0, the gap is 3.14, which is over 3, so the combo restarts at 0.
    /// </summary>
    public bool CheckAttack()
    {
        if (m_fCurAttackTime < m_fAttackTime)
        {
            return false;
        }

        if ((m_fCurAttackTime - m_fAttackTime) > 3.0f)
        {
            m_bHitCount = 0;
        }

        m_fCurAttackTime = 0;
        return true;
    }
    /// <summary>
    /// Same as CheckAttack(), but it first adds fDeltaTime itself, for callers that do not run
    /// FixedUpdate's timer.
    /// </summary>
    public bool CheckAttack(float fDeltaTime)
    {
        m_fCurAttackTime += fDeltaTime;
        if (m_fCurAttackTime < m_fAttackTime)
        {
            return false;
        }

        if ((m_fCurAttackTime - m_fAttackTime) > 3.0f)
        {
            m_bHitCount = 0;
        }

        m_fCurAttackTime = 0;
        return true;
    }
    /// <summary>
    /// Starts an attack unless dead. It ends defending, sets the attack flag, zeroes the timer and
    /// plays sound 10. The animation ID is a base per type plus the combo count: 0 for punch, 5 for
    /// kick, 10 for weapon with none equipped, 20 with a weapon, 15 with a weapon of kind 3. For
    /// example, a kind 3 weapon at combo 2 gives 17.
    /// </summary>
    public void OnAttack()
    {
        if (IsDie())
        {
            return;
        }

        if (m_flagDefend)
        {
            OnDefendOff();
        }

        short wID = m_pAnimation.m_AnimationMgr.m_pCurAnimation.m_wID;
        m_flagAttack = true;

        m_fCurAttackTime = 0;
        OnSoundPlay(10);

        byte bAnimID = 0;
        switch (m_bPunchType)
        {
            case 0:
                bAnimID = m_bHitCount;
                break;
            case 1:
                if (m_flagWeapEquip)
                {
                    bAnimID = (byte)(20 + m_bHitCount);

                    if (m_pWeaponItemTemplate != null)
                    {
                        if (m_pWeaponItemTemplate.m_bKind == 3)
                        {
                            bAnimID = (byte)(15 + m_bHitCount);
                        }
                    }
                }
                else
                {
                    bAnimID = (byte)(10 + m_bHitCount);
                }
                break;
            case 2:
                bAnimID = (byte)(5 + m_bHitCount);
                break;
        }

        m_pAnimation.OnAttack(bAnimID);
    }
    /// <summary>
    /// Dead when OnDie has set the flag or when the character's HP is zero, whichever is true
    /// first.
    /// </summary>
    public bool IsDie()
    {
        if (m_flagDie)
        {
            return true;
        }

        if (SingleTon.MyChar.m_ObjectInfo.m_wHp == 0)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Marks the fighter dead and refreshes the HP display. It moves the camera back under its
    /// original parent at a fixed pose, shows the lose number 1.3 higher and 0.7 nearer than the
    /// camera, clears effects and removes this object from the map with a 1.0 argument. A brother
    /// opponent that still has HP is told to call OnAvoid.
    /// </summary>
    public void OnDie()
    {
        m_flagDie = true;

        OnChangeDisplayHpBar(SingleTon.MyChar.m_ObjectInfo.m_wHp, SingleTon.MyChar.m_ObjectInfo.m_wHpMax, true);
        OnSoundPlay(11);
        Camera.mainCamera.transform.parent = m_pCameraParent;
        Camera.mainCamera.transform.position = new Vector3(0.0f, 1.19f, -1.6f);
        Camera.mainCamera.transform.rotation = new Quaternion(0, 0, 0, 0);
        Vector3 vNumberPosition = Camera.mainCamera.transform.position;
        vNumberPosition.y += 1.3f;
        vNumberPosition.z -= 0.7f;
        SingleTon.MyChar.m_NumberCountDisplay.Display((byte)eDisplayEffectIndex.eDEI_Lose, vNumberPosition);

        if (m_pEffectMgr != null)
        {
            m_pEffectMgr.RemoveAll();
        }
        GlobalData.g_Map.RemoveMapObject((byte)MapObjectType.ELDER, gameObject, 1.0f);

        switch (m_bAttackerType)
        {
            case 1://Brother
                if (m_pAttacker != null)
                {
                    if (m_pAttacker.GetComponent<BrotherObject>().m_wHp > 0)
                    {
                        m_pAttacker.GetComponent<BrotherObject>().OnAvoid();
                    }
                }
                break;
            case 3://mob
                break;
        }
    }
    /// <summary>
    /// Always clears the combo. An automatic defend from a hit is skipped while an attack
    /// animation, ID 10 to 34, is playing. If a defend animation is already running, the first
    /// entry starts type 2 for a manual defend or bDefendType for an automatic one, and type 4
    /// plays on every call. Only manual defends stamp m_fDefendTime.
    /// </summary>
    public void OnDefend(byte bDefendType, bool flagAuto)
    {
        m_bHitCount = 0;
        if (flagAuto)
        {
            if (CheckAttackAnimation())
            {
                return;
            }
        }

        if (CheckDefendAnimation())
        {
            if (!m_flagDefend)
            {
                if (!flagAuto)
                {
                    m_fDefendTime = Time.time;
                    m_pAnimation.OnDefend(2);
                }
                else
                {
                    m_pAnimation.OnDefend(bDefendType);
                }
                m_flagDefend = true;
            }

            m_pAnimation.OnDefend(4);
            m_flagAttack = false;

        }
        else
        {
            if (!flagAuto)
            {
                m_fDefendTime = Time.time;
            }
            m_flagDefend = true;
            m_pAnimation.OnDefend(bDefendType);
            m_flagAttack = false;
        }
    }
    /// <summary>
    /// Plays defend animation 3 only when a defend animation is running. It always stamps
    /// m_fDefendTime, so the 0.22-second and 0.35-second spacing checks count from this release.
    /// </summary>
    public void OnDefendOff()
    {
        if (CheckDefendAnimation())
        {
            m_pAnimation.OnDefend(3);
        }
        m_fDefendTime = Time.time;
        m_flagDefend = false;
    }

    /// <summary>
    /// Inclusive ID range 35 to 39. Defend, hit and FixedUpdate logic use it to tell whether a
    /// defend animation is playing.
    /// </summary>
    public bool CheckDefendAnimation()
    {
        short wID = m_pAnimation.m_AnimationMgr.m_pCurAnimation.m_wID;
        if ((wID >= 35) && (wID <= 39))
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Inclusive ID range 10 to 34. OnDefend uses it to refuse an automatic defend mid-attack.
    /// </summary>
    public bool CheckAttackAnimation()
    {
        short wID = m_pAnimation.m_AnimationMgr.m_pCurAnimation.m_wID;
        if ((wID >= 10) && (wID <= 34))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Applies an incoming hit while the battle is running and both sides are alive. An avoided hit
    /// returns before anything is sent. A blocked hit, or any hit while defending, is scaled to
    /// 0.15 + 0.02 × m_wBlockingCount of the damage. Above 10 counts while defending, the factor is
    /// fixed at 0.35. The hit then resets the combo, sets the cooldown to 0.8, plays effect 5 and
    /// reports the damage.
    /// </summary>
    public void OnHittedResult(ushort wDamage, byte bAttackKind, bool flagAvoid, bool flagBlocking, bool flagCritical)
    {
        if (GlobalData.g_Map.m_bBattleResult != 1)
            return;

        if (IsDie())
        {
            return;
        }
        bool flagBrother = false;
        uint dwObjectID = 0;

        switch (m_bAttackerType)
        {
            case 3://Mob
                if (m_pMobObject != null)
                {
                    if (m_pMobObject.IsDie())
                    {
                        return;
                    }
                }
                dwObjectID = m_pMobObject.m_dwObjectID;
                break;
            case 1://Brother
                if (m_pAttacker != null)
                {
                    BrotherObject pBrother = m_pAttacker.GetComponent<BrotherObject>();
                    if (pBrother.IsDie())
                    {
                        return;
                    }
                    flagBrother = true;
                    // For a brother opponent, the ID reported comes from
                    // SingleTon.MyChar.m_pBattleBrother, not from the m_pAttacker object.
                    dwObjectID = SingleTon.MyChar.m_pBattleBrother.m_dwObjectID;
                }
                break;
        }

        if (flagAvoid)
        {//迴避
            if (m_flagDefend)
            {
                m_pAnimation.OnDefend(4);
                OnSoundPlay(7);
                m_wBlockingCount++;
            }
            else
            {
                OnDefend(0, true);
            }
            return;
        }
        else if (flagBlocking)
        {//防禦
            if (m_flagDefend)
            {
                m_pAnimation.OnDefend(4);
                m_wBlockingCount++;
            }
            else
            {
                OnDefend(0, true);
            }

            // The ushort cast truncates. For example, 37 damage with count 5 gives a factor of
            // 0.25 and 9.25, which becomes 9.
            wDamage = (ushort)(wDamage * (0.15f + (m_wBlockingCount * 0.02f)));
            OnSoundPlay(7);
        }
        else if (m_flagDefend)
        {//防禦
            m_wBlockingCount++;
            m_pAnimation.OnDefend(4);
            // When defending without the blocking flag, the counter is raised first. Eleven or
            // more counts give a flat 0.35, so 100 damage becomes 35. Ten counts give 0.35 through
            // the formula too.
            if (m_wBlockingCount > 10)
            {
                wDamage = (ushort)(wDamage * 0.35f);
            }
            else
            {
                wDamage = (ushort)(wDamage * (0.15f + (m_wBlockingCount * 0.02f)));
            }
            OnSoundPlay(7);
        }

        if (wDamage < 0)
        { 
            wDamage = 1; 
        }

        // A hit reaction animation plays only when animation 1 is current. The louder sound 9 is
        // chosen for damage above 30, otherwise sound 8. Outside that case, the sound plays only
        // when neither defending nor blocking.
        if (m_pAnimation.m_AnimationMgr.m_pCurAnimation.m_wID == 1)
        {
            m_pAnimation.OnHitted(0);
            if (wDamage > 30)
            {
                OnSoundPlay(9);
            }
            else
            {
                OnSoundPlay(8);
            }
        }
        else if ((!m_flagDefend) && !flagBlocking)
        {
            if (wDamage > 30)
            {
                OnSoundPlay(9);
            }
            else
            {
                OnSoundPlay(8);
            }
        }

        // Screen position of the damage number. It shifts 0.12 to the left for damage above 10.
        Vector3 vNumberPosition = new Vector3(0.9f, 0.5f, 0.01f);
        if (wDamage > 10)
        {
            vNumberPosition.x -= 0.12f;
        }
        else if (wDamage > 100)
        {
            vNumberPosition.x -= 0.3f;
        }

        m_bHitCount = 0;
        m_flagAttack = false;
        m_fAttackTime = 0.8f;
        switch (bAttackKind)
        {
            case 1://WEAP
                break;
            case 2://KICK
                break;
            case 3://PUNCH
                break;
            case 4://KILL
                break;
        }
        OnEffectPlay(5, bAttackKind);
        // Target type 2 is sent for a brother opponent and 3 for a mob, matching the codes
        // SetAttacker passes to the opponent.
        if (flagBrother)
        {//Brother
            SingleTon.MyChar.SendCS_BT_ATTACK_REQ(2, dwObjectID, 0, 1, wDamage);
        }
        else
        {//Mob
            SingleTon.MyChar.SendCS_BT_ATTACK_REQ(3, dwObjectID, 0, 1, wDamage);
        }
    }
    /// <summary>
    /// Updates the HP text and the front and back bars of the player's panel, or of the enemy's
    /// panel when flagElder is false. The percentage is computed only when the text object exists.
    /// Without it, both bars are set to 0. The back bar gets an extra true argument on
    /// OnSetPercent.
    /// </summary>
    public void OnChangeDisplayHpBar(ushort wHp, ushort wHpMax, bool flagElder)
    {
        short wGuiIndex = (short)GuiObjectIndex.eGOI_ElderHp;
        short wGuiBarIndex = (short)GuiObjectIndex.eGOI_ElderHpBar;
        short wGuiBarBackIndex = (short)GuiObjectIndex.eGOI_Elder_Status_HpBack;
        if (!flagElder)
        {
            wGuiIndex = (short)GuiObjectIndex.eGOI_EnemyHp;
            wGuiBarIndex = (short)GuiObjectIndex.eGOI_EnemyHpBar;
            wGuiBarBackIndex = (short)GuiObjectIndex.eGOI_Enemy_Status_HpBack;
        }

        float fPercent = 0.0f;

        GameObject pGuiObject = m_pRSGuiMgr.GetRSGuiObject(wGuiIndex);
        if (pGuiObject != null)
        {
            RSGuiText pRSGuiText = pGuiObject.GetComponent<RSGuiText>();
            if (pRSGuiText != null)
            {
                pRSGuiText.m_pGuiText.text = wHp + "/" + wHpMax;
                fPercent = (float)wHp / (float)wHpMax;
            }
        }

        GameObject pGuiBarObject = m_pRSGuiMgr.GetRSGuiObject(wGuiBarIndex);
        if (pGuiBarObject != null)
        {
            RSGuiBar pRSGuiBar = pGuiBarObject.GetComponent<RSGuiBar>();
            if (pRSGuiBar != null)
            {
                pRSGuiBar.OnSetPercent(fPercent);
            }
        }
        GameObject pGuiBarBackObject = m_pRSGuiMgr.GetRSGuiObject(wGuiBarBackIndex);
        if (pGuiBarBackObject != null)
        {
            RSGuiBar pRSGuiBar = pGuiBarBackObject.GetComponent<RSGuiBar>();
            if (pRSGuiBar != null)
            {
                pRSGuiBar.OnSetPercent(fPercent, true);
            }
        }
    }
    /// <summary>
    /// Asks GlobalData.OnMobAttack for damage and the avoid, block and critical flags, skipping
    /// when either side is dead. A hit that is neither avoided nor blocked still counts as blocked
    /// when a defend animation is running, so it takes the blocking branch of OnHittedResult.
    /// </summary>
    public void OnHitted(BrotherObject pAttacker, byte bAttackKind)
    {
        if (IsDie())
        {
            return;
        }

        if (pAttacker.IsDie())
        {
            return;
        }

        bool flagAvoid, flagBlocking, flagCritical;
        ushort wDamage = GlobalData.OnMobAttack(pAttacker, this, out flagAvoid, out flagBlocking, out flagCritical);
        if (!flagAvoid && !flagBlocking)
        {
            if (CheckDefendAnimation())
            {
                flagBlocking = true;
            }
        }

        OnHittedResult(wDamage, bAttackKind, flagAvoid, flagBlocking, flagCritical);
    }
    /// <summary>
    /// Same flow as the brother overload for a monster attacker.
    /// </summary>
    public void OnHitted(MobObject pAttacker, byte bAttackKind)
    {
        if (IsDie())
        {
            return;
        }

        if (pAttacker.IsDie())
        {
            return;
        }
                
        bool flagAvoid, flagBlocking, flagCritical;
        ushort wDamage = GlobalData.OnMobAttack(pAttacker, this, out flagAvoid, out flagBlocking, out flagCritical);
        if (!flagAvoid && !flagBlocking)
        {
            if (CheckDefendAnimation())
            {
                flagBlocking = true;
            }
        }

        OnHittedResult(wDamage, bAttackKind, flagAvoid, flagBlocking, flagCritical);
    }
        
    /// <summary>
    /// Scans this object and all its children by name. The hand dummy becomes the weapon holder,
    /// and the camera dummy becomes the main camera's parent and replaces the m_pCamera set in
    /// Start. The weapon template is taken from the equipped WEAPON item. If several match, the
    /// last one wins, and tutorial mode swaps in template 167. The template may be null when no
    /// weapon is equipped.
    /// </summary>
    public void SetUpData()
    {
        Transform[] childs = gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform child in childs)
        {
            switch (child.gameObject.name)
            {
                case "Dummy_FPS_HAND_R":
                    m_pWeaponObject = child.gameObject;
                    break;
                case "Dummy_FPS_CAMERA":
                    Camera.main.transform.parent = child;
                    m_pCamera = child;
                    break;
            }
        }

        Inventory pEquipInventory = SingleTon.MyChar.m_InventoryMgr.m_pEquipInventory;
        if (pEquipInventory != null)
        {
            ArrayList pArrayList = pEquipInventory.GetList();
            for (int i = 0; i < pArrayList.Count; i++)
            {//設定長兵器或短兵器
                Item pItem = (Item)pArrayList[i];
                if (pItem.GetItemPos() == (byte)EquipItemType.WEAPON)
                {
                    m_pWeaponItem = pItem;
                    m_pWeaponItemTemplate = pItem.m_pItemTemplate;

                    if (SingleTon.MyChar.m_flagTutorialMode)
                    {
                        m_pWeaponItemTemplate = GlobalData.GetItemTemplate(167);
                    }
                }
            }
        }

        m_pAnimation.SetWeaponItemTemplate(m_pWeaponItemTemplate);
        SetEquipDummy();
    }
    /// <summary>
    /// Adds the MeshFilter and MeshRenderer that OnEquip and OnUnEquip write to. It does nothing
    /// when no hand dummy was found.
    /// </summary>
    public void SetEquipDummy()
    {
        if (m_pWeaponObject != null)
        {
            m_pWeaponObject.AddComponent<MeshFilter>();
            m_pWeaponObject.AddComponent<MeshRenderer>();
        }
    }
    /// <summary>
    /// With no template, it clears the weapon mesh and material and returns false. Otherwise the
    /// template fills the hand dummy and the method returns true. m_flagWeapEquip then chooses the
    /// weapon animation bases in OnAttack.
    /// </summary>
    public bool OnEquip()
    {
        if (m_pWeaponItemTemplate == null)
        {
            m_pWeaponObject.GetComponent<MeshFilter>().sharedMesh = null;
            m_pWeaponObject.GetComponent<MeshRenderer>().sharedMaterial = null;
            m_flagWeapEquip = false;
            return false;
        }

        m_pWeaponItemTemplate.OnChangedWeaponItem(m_pWeaponObject);
        m_flagWeapEquip = true;
        return true;
    }
    /// <summary>
    /// Clears the hand dummy's mesh and material and switches the weapon-button animations back to
    /// the bare-hand base 10.
    /// </summary>
    public void OnUnEquip()
    {
        m_pWeaponObject.GetComponent<MeshFilter>().sharedMesh = null;
        m_pWeaponObject.GetComponent<MeshRenderer>().sharedMaterial = null;
        m_flagWeapEquip = false;
    }
    /// <summary>
    /// Plays a sound template through this object's sound manager with arguments 0.6 and 1.0.
    /// Nothing plays when the template is missing or the effect volume option is not 1.
    /// </summary>
    public void OnSoundPlay(ushort wID)
    {
        SoundTemplate pTpl = GlobalData.g_SoundTemplateMgr.GetSoundTemplate(wID);
        if (pTpl != null)
        {
            if (SingleTon.MyChar.m_NewMyOption.m_bEnableEffectVolume != 1)
            {
                return;
            }
            RSSound pSound = m_pSoundMgr.CreateRSSound(pTpl);
            pSound.OnPlay(0.6f, 1.0f);
        }
    }
    /// <summary>
    /// Kind 1 effects are attached to the camera dummy, fade out, and are rotated 270 and 180
    /// degrees. They take a color and a sprite by attack kind. Kinds 1 and 3 get the light color
    /// and sprite 0 to 2, and kinds 2 and 4 get black and sprite 4 to 6. Other kinds keep sprite 0
    /// and the current color. Other effect kinds just play for the template's time.
    /// </summary>
    public void OnEffectPlay(ushort wID, byte bAttackKind)
    {
        EffectTemplate pTpl = GlobalData.g_EffectTemplateMgr.GetEffectTemplate(wID);
        if (pTpl != null)
        {
            if (pTpl.m_bKind == 1)
            {//set effect
                RSEffect pEffect = m_pEffectMgr.CreateRSEffect(m_pCamera.gameObject, pTpl);
                pEffect.OnPlay(m_pCamera.position, pTpl.GetPlayTime());
                pEffect.m_flagFadeOut = true;
                pEffect.m_pEffectObject.transform.Rotate(270, 180, 0);
                pEffect.AddChild(m_pCamera);

                Color colWeapon = new Color(0.5019608f, 0.047058824f, 0.007843138f, 1.0f);
                Color colPunch = new Color(0.93333334f, 1, 1, 1f);
                Color colKick = new Color(0, 0, 0, 1f);
                byte bEffectKind = 0;
                switch (bAttackKind)
                {
                    case 1://WEAP
                        bEffectKind = (byte)UnityEngine.Random.Range(0, 3);
                        // Writing sharedMaterial.color changes the material asset itself, so every
                        // renderer using that material shows the new color.
                        pEffect.m_pEffectObject.renderer.sharedMaterial.color = colPunch;
                        break;
                    case 2://KICK
                        bEffectKind = (byte)(4 + UnityEngine.Random.Range(0, 3));
                        pEffect.m_pEffectObject.renderer.sharedMaterial.color = colKick;
                        break;
                    case 3://PUNCH
                        bEffectKind = (byte)UnityEngine.Random.Range(0, 3);
                        pEffect.m_pEffectObject.renderer.sharedMaterial.color = colPunch;
                        break;
                    case 4://KILL
                        bEffectKind = (byte)(4 + UnityEngine.Random.Range(0, 3));
                        pEffect.m_pEffectObject.renderer.sharedMaterial.color = colKick;
                        break;
                }
                pEffect.ChangeTexture(m_pHittedEffect[bEffectKind]);
            }
            else
            {
                RSEffect pEffect = m_pEffectMgr.CreateRSEffect(pTpl);
                pEffect.OnPlay(pTpl.GetPlayTime());
            }
        }
    }
    /// <summary>
    /// Delivers this fighter's hit to the opponent with the current combo count. Each landed hit
    /// raises the combo and cuts the cooldown by 0.07. Against a brother, the cooldown goes 1.0 to
    /// 0.93, 0.86, then 0.79, which is floored to 0.8. Against a mob, it goes 0.93, then 0.86,
    /// which is floored to 0.9. The fifth landed hit shows the finish marker, plays sound 91 and
    /// resets the combo and the cooldown to 1.0.
    /// </summary>
    public void OnHitEvent()
    {
        if (IsDie())
        {
            return;
        }

        if (m_pAttacker != null)
        {
            byte bResult = 0;
            switch (m_bAttackerType)
            {
                case 1://BROTHER
                    BrotherObject pBrother = m_pAttacker.GetComponent<BrotherObject>();
                    if (!pBrother.IsDie())
                    {
                        if (pBrother.OnHitted(this, m_bHitCount, out bResult))
                        {
                            m_bHitCount++;
                           
                            if (m_bHitCount != 1)
                            {
                                m_fAttackTime -= 0.07f;
                                if (m_fAttackTime < 0.8f)
                                {
                                    m_fAttackTime = 0.8f;
                                }

                                Vector3 pDisplayPos = new Vector3(-1.7f, 1.4f, 0.5f);
                                SingleTon.MyChar.m_NumberCountDisplay.Display((byte)eDisplayEffectIndex.eDEI_Danwei, (short)m_bHitCount, pDisplayPos, true);
                                if (m_bHitCount == 5)
                                {
                                    pDisplayPos.x += 0.5f;
                                    OnSoundPlay(91);
                                    SingleTon.MyChar.m_NumberCountDisplay.Display((byte)eDisplayEffectIndex.eDEI_ComboFinish, pDisplayPos);
                                }
                                else
                                {
                                    pDisplayPos.x += 0.4f;
                                    SingleTon.MyChar.m_NumberCountDisplay.Display((byte)eDisplayEffectIndex.eDEI_Combo, pDisplayPos);
                                }
                                if (m_bHitCount == 5)
                                {
                                    m_bHitCount = 0;
                                    m_fAttackTime = 1.0f;
                                }
                            }
                            else
                            {
                                m_fAttackTime -= 0.07f;
                            }

                        }
                        else
                        {
                            // A failed hit with result 1 shows the avoid marker at a random offset
                            // of up to ±0.15 near the cached mob's head. Any failed hit resets the
                            // combo and the cooldown.
                            if (bResult == 1)
                            {
                                if (m_pMobObject != null)
                                {
                                    Vector3 pDisplayPos = m_pMobObject.m_vHeadPos;
                                    pDisplayPos.x += UnityEngine.Random.Range(-0.15f, 0.15f);
                                    pDisplayPos.y += 1.8f;
                                    pDisplayPos.z += 0.1f;
                                    SingleTon.MyChar.m_NumberCountDisplay.Display((byte)eDisplayEffectIndex.eDEI_Avoid, pDisplayPos);
                                }
                            }
                            m_bHitCount = 0;
                            m_fAttackTime = 1.0f;
                        }
                    }
                    break;
                case 3://MOB
                    if (!m_pMobObject.IsDie())
                    {
                        if (m_pMobObject.OnHitted(this, m_bHitCount, out bResult))
                        {
                            m_bHitCount++;
                            if (m_bHitCount != 1)
                            {
                                m_fAttackTime -= 0.07f;
                                if (m_fAttackTime < 0.9f)
                                {
                                    m_fAttackTime = 0.9f;
                                }

                                Vector3 pDisplayPos = new Vector3(-1.7f, 1.4f, 0.5f);
                                SingleTon.MyChar.m_NumberCountDisplay.Display((byte)eDisplayEffectIndex.eDEI_Danwei, (short)m_bHitCount, pDisplayPos, true);
                                if (m_bHitCount == 5)
                                {
                                    pDisplayPos.x += 0.5f;
                                    OnSoundPlay(91);
                                    SingleTon.MyChar.m_NumberCountDisplay.Display((byte)eDisplayEffectIndex.eDEI_ComboFinish, pDisplayPos);
                                }
                                else
                                {
                                    pDisplayPos.x += 0.4f;
                                    SingleTon.MyChar.m_NumberCountDisplay.Display((byte)eDisplayEffectIndex.eDEI_Combo, pDisplayPos);
                                }
                                if (m_bHitCount == 5)
                                {
                                    m_bHitCount = 0;
                                    m_fAttackTime = 1.0f;
                                }
                            }
                        }
                        else
                        {
                            if (bResult == 1)
                            {
                                if (m_pMobObject != null)
                                {
                                    Vector3 pDisplayPos = m_pMobObject.m_vHeadPos;
                                    pDisplayPos.x += UnityEngine.Random.Range(-0.15f, 0.15f);
                                    pDisplayPos.y += 1.8f;
                                    pDisplayPos.z += 0.1f;
                                    SingleTon.MyChar.m_NumberCountDisplay.Display((byte)eDisplayEffectIndex.eDEI_Avoid, pDisplayPos);
                                }
                            }

                            m_bHitCount = 0;
                            m_fAttackTime = 1.0f;
                        }
                    }
                    else
                    {
                        // Hitting a dead mob clears the combo and restarts the cooldown from zero.
                        m_bHitCount = 0;
                        m_fCurAttackTime = 0;
                        m_fAttackTime = 1.0f;
                    }
                    break;
            }

            // Chooses the swing sound by the current animation ID. IDs 15 to 19 give sound 4 or 3,
            // IDs 30 to 34 give 2 or 1, and any other ID gives 6 or 5. The first sound of each
            // pair is used once the combo is above 2.
            short wID = m_pAnimation.m_AnimationMgr.m_pCurAnimation.m_wID;
            ushort wSoundID = 6;
            if ((wID >= 15) 
                && (wID <= 19))
            {
                if (m_bHitCount > 2)
                {
                    wSoundID = 4;
                }
                else
                {
                    wSoundID = 3;
                }
            }
            else if((wID >= 30) 
                && (wID <= 34))
            {
                if (m_bHitCount > 2)
                {
                    wSoundID = 2;
                }
                else
                {
                    wSoundID = 1;
                }
            }
            else
            {
                if (m_bHitCount > 2)
                {
                    wSoundID = 6;
                }
                else
                {
                    wSoundID = 5;
                }
            }

            OnSoundPlay(wSoundID);
        }
    }
    public void OnHittedEvent()
    {
    }
    public void OnHittedStartEvent()
    {
    }
    public void OnHittedEndEvent()
    {
    }
    public void OnSkillEvent()
    {
    }
    #region 戰鬥模式OnGUI
    /// <summary>
    /// Handles only repaint, layout, mouse-down, mouse-up and key-down events, and only while the
    /// character allows the GUI. Nothing is drawn once m_bBattleResult reaches 2.
    /// </summary>
    void OnGUI()
    {

        if (!SingleTon.MyChar.CheckGUIVisible())
        {
            return;
        }

        if (!(Event.current.type.Equals(EventType.Repaint)
            || Event.current.type.Equals(EventType.MouseDown)
            || Event.current.type.Equals(EventType.MouseUp)
            || Event.current.type.Equals(EventType.KeyDown)
            || Event.current.type.Equals(EventType.Layout)))
        {
            return;
        }

        //戰鬥倒數結束
        if (GlobalData.g_Map.m_bBattleResult >= 2)
            return;  

        #region 兄弟助陣
        if (SingleTon.MyChar.m_flagBrotherAttacked)
        {
            // The notice background flips about every 0.5 seconds. Its first flip replaces the
            // initial null background with m_TexNotifyBrotherAttacked, and later flips alternate
            // the two textures. Pressing the notice only plays a sound.
            if (m_fNotifyIconEffectTime < 0.5f)
            {
                m_fNotifyIconEffectTime += Time.deltaTime;
            }
            else
            {
                m_fNotifyIconEffectTime = 0.0f;
                if (m_GUIStyle.normal.background == m_TexNotifyBrotherAttacked)
                {
                    m_GUIStyle.normal.background = m_TexNotifyBrotherAttackedEffect;
                }
                else
                {
                    m_GUIStyle.normal.background = m_TexNotifyBrotherAttacked;
                }
            }

            if (GUI.Button(m_RectNotify, "", m_GUIStyle))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);
            }
        }
        #endregion


        #region 戰鬥模式離開遊戲
        //教學戰鬥模式則不顯示
        if (!SingleTon.MyChar.m_flagTutorialMode)
        {
            // Hidden in tutorial mode. Leaving clears m_flagSendPacket and sends the current
            // mode's result request, mostly with the value 9. It then clears every battle
            // reference on the character and switches to the loading screen. In Mission,
            // GuildMission and GuildChallenge modes a missing current entry returns early, before
            // any of that happens.
            if (GUI.Button(m_btnExit, "", GlobalData.GetGUIStyle(eGUIStyle.BattleExit)))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)1000);

                GlobalData.g_Map.m_flagSendPacket = false;
                switch (SingleTon.MyChar.EGameMainType)
                {
                    case CharacterObject.eGameMainType.eGMT_None:
                        break;
                    case CharacterObject.eGameMainType.eGMT_Wanted:
                        SingleTon.MyChar.SendCS_BT_WANTEDRESULT_REQ(SingleTon.MyChar.m_pCurWanted.m_dwObjectID, SingleTon.MyChar.m_pCurWanted.m_dwID, 9, 0);
                        SingleTon.MyChar.m_pCurWanted = null;
                        SingleTon.MyChar.m_flagWanted = false;
                        SingleTon.MyChar.m_pHostile = null;
                        break;
                    case CharacterObject.eGameMainType.eGMT_Revenge:
                        SingleTon.MyChar.SendCS_BT_REVENGERESULT_REQ(2, SingleTon.MyChar.m_pBattleBrother.m_dwObjectID, 9, 0);
                        SingleTon.MyChar.m_pHostile = null;
                        break;
                    case CharacterObject.eGameMainType.eGMT_Mission:
                        Mission pMission = SingleTon.MyChar.m_pCurrentMission;
                        if (pMission == null)
                        {
                            return;
                        }
                        SingleTon.MyChar.m_pCurrentMission.m_bStatus = 9;
                        SingleTon.MyChar.SendCS_IF_UPDATEMISSION_REQ(SingleTon.MyChar.m_pCurrentMission.m_dwID, 9);
                        SingleTon.MyChar.m_pCurrentMission = null;
                        break;
                    case CharacterObject.eGameMainType.eGMT_GuildMission:
                        GuildMission pGuildMission = SingleTon.MyChar.m_pCurrentGuildMission;
                        if (pGuildMission == null)
                        {
                            return;
                        }
                        SingleTon.MyChar.m_pCurrentGuildMission.m_bStatus = 9;
                        SingleTon.MyChar.SendCS_RL_GUILDMISSIONRESULT_REQ(SingleTon.MyChar.m_pCurrentGuildMission.m_dwMissionID, 9);
                        SingleTon.MyChar.m_pCurrentGuildMission = null;
                        break;
                    case CharacterObject.eGameMainType.eGMT_GuildChallenge:
                        GuildChallenge pGuildChallenge = SingleTon.MyChar.m_pCurrentGuildChallenge;
                        if (pGuildChallenge == null)
                        {
                            return;
                        }
                        SingleTon.MyChar.SendCS_RL_GUILDCHALLENGEMISSIONRESULT_REQ(1);
                        SingleTon.MyChar.m_pCurrentGuildChallenge = null;
                        break;
                    case CharacterObject.eGameMainType.eGMT_GuildBattleMember://血王大混戰送終結封包     
                        SingleTon.MyChar.SendCS_BT_GUILDBATTLERESULT_REQ(2, SingleTon.MyChar.m_pBattleBrother.m_dwObjectID, 9, 0);
                        SingleTon.MyChar.m_pHostile = null;                        
                        break;
                    case CharacterObject.eGameMainType.eGMT_SurvivalSingleGame:
                        SingleTon.MyChar.SendCS_BT_SURVIVALRESULT_REQ(1);
                        break;
                }

                SingleTon.MyChar.m_pCurWanted = null;
                SingleTon.MyChar.m_flagWanted = false;
                SingleTon.MyChar.m_pHostile = null;
                SingleTon.MyChar.m_pCurrentMission = null;
                SingleTon.MyChar.m_pCurrentGuildMission = null;
                SingleTon.MyChar.m_pCurrentGuildChallenge = null;
                OnSetLodingInfoMode();

                return;
            }
        }
        #endregion

        #region 戰鬥地圖loging畫面，兩大功能
        // While loading, a full-screen image and a tip are drawn. PC platforms wait 4 seconds of
        // accumulated deltaTime before loading InfoMode, and other platforms load it at once.
        if (m_flagLoadInfoMode)
        {
            GUI.DrawTexture(m_RectLoading, m_TexLoading);
            GUI.Label(m_RectLoadingText, m_szLoadingText, GlobalData.GetGUIStyle(eGUIStyle.Text30));
            if (GlobalData.g_SystemInfo.IsPcFlatform())
            {
                if (m_fDelayTime < 4.0f)
                {
                    m_fDelayTime += Time.deltaTime;
                }
                else
                {
                    Application.LoadLevel("InfoMode");
                }
            }
            else
            {
                Application.LoadLevel("InfoMode");
            }
        }
        #endregion    
    }
    #endregion

    /// <summary>
    /// Turns on the loading screen that OnGUI draws and removes the elder and mob sounds. It picks
    /// a random background image and one of ten localized tips, then creates the top menu UI or
    /// shows it if it already exists.
    /// </summary>
    private void OnSetLodingInfoMode()
    {
        m_flagLoadInfoMode = true;

        // The int overload of Random.Range excludes its upper bound, so the value is 1, 2 or 3. It
        // is placed after "LOGIN_0" in the path together with the locale and screen-size suffixes.
        byte bLoading = (byte)UnityEngine.Random.Range(1, 4);
        GlobalData.g_SoundTemplateMgr.RemoveElderNMobSound();
        m_TexLoading = (Texture2D)AssetBundleModule.Load("UI/Login/LOGIN_0" + bLoading.ToString() + StringData.GetLocalizedFilePostFix() + StringData.GetSizeOfScreenAddTailName(), typeof(Texture2D));
        // The value is 0 to 9, one for each case below, so a tip is set on every call.
        bLoading = (byte)UnityEngine.Random.Range(0, 10);
        switch (bLoading)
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

        FCNGUIBase pTopMenuUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
        if (pTopMenuUI == null)
        {
            FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
        }
        else
        {
            FCNGUIManager.Instance.ShowUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
        }
    }
}
