/*
 * Drives the friend-visit scene. Awake registers this component with SingleTon.MyChar and may
 * report a guide-mission clear. The Start coroutine places the camera, loads the room, builds the
 * UIFriendInfoModeMain and waits for the additive "LoadOtherBrother" scene. After that,
 * FixedUpdate times background music and ticks the UI, and LateUpdate forwards to the UI and then
 * glides the camera toward the pose chosen through eCameraPosition. OnGUI draws the UI for a fixed
 * set of event types, and the return-home handlers load the "InfoMode" scene.
 */
using UnityEngine;
using System.Collections;

public class FriendInfoMain : MonoBehaviour
{
    public UIFriendInfoModeMain m_pUI;						// UIda
    private Light m_pLight;					// 箛dΎΈ(= νμ΄νΈ)
    private GameObject m_pObjRoom;			// ½O ½ΕW60

    private GameObject m_pObjToyCar;		// jUΑWAΉπΉt 
    private Vector3 m_v3Original;			// κGmΐΗ +Ά
    private Quaternion m_qtOriginal;		// κGmΐΗ Άπ
    private Vector3 m_v3Expansion;			// [»ΐΗ +Ά
    private Quaternion m_qtExpansion;		// [»ΐΗ Άπ

    /// <summary>
    /// The lerp factor is this speed times Time.deltaTime. At 60 fps that is about 7.29 × 0.0167 ≈
    /// 0.12, so each frame closes roughly 12% of the remaining gap. Lerp clamps the factor to 1, so
    /// a frame longer than about 0.137 s jumps straight to the target. The camera snaps once it is
    /// within m_fElapsePosLength (0.0001) of the target.
    /// </summary>
    private float m_fLerpSpeed;				// ΅ΉΜ 1l
    private float m_fElapsePosLength;
    private float m_fElapseRotLength;

    public enum eCameraState
    {
        eCS_None = 0,
        eCS_Original,
        eCS_Expansion,
    }
    private eCameraState m_eCameraState;	// ½Lbcΐ»Α`ͺyΒ ½LbcΙ ΅λReέ ½O θΒ VO¨₯

    /// <summary>
    /// Setting eCS_Expansion or eCS_Original starts a glide on the next LateUpdate, which resets
    /// the state to eCS_None on arrival. eCS_None leaves the camera untouched.
    /// </summary>
    public eCameraState eCameraPosition
    {
        get
        {
            return m_eCameraState;
        }
        set
        {
            m_eCameraState = value;
        }
    }

    // ½Lbc
    private GameObject m_pCameraGameObject;
    private Camera m_pCamera;

    public Friend m_pFriend;			// ³μνμ λ°μ΄λ½ Vω

    /// <summary>
    /// Counts seconds in FixedUpdate before OnStartBGM runs, so music starts about one second after
    /// load. It is reset to -1 when the music manager empties, so a restart waits about two
    /// seconds.
    /// </summary>
    private float m_fStartBMGTime;
    private bool m_flagStartBMG;

    /// <summary>
    /// Runs before Start. It sets UI mode 9 on the shared character and registers this instance.
    /// When the current guide mission has clear type 11, it reports eGMCT_VisitFriend with a count
    /// of 1.
    /// </summary>
    private void Awake()
    {
        // Μ₯ π΅μ
        SingleTon.MyChar.UIModeWithScene = 9;

        // ½Φ₯ π΅μ
        SingleTon.MyChar.m_pFriendInfoMain = this;

        // Ζ Υ¦ΓΈUpdateQuest
        GuideMissionUpdater missionUpdater = SingleTon.MyChar.m_pGuideMissionUpdater;
        if (null != missionUpdater)
        {
            GuideMissionTemplate guideMissionTemplate = missionUpdater.CurrentGuideMission;
            if (null != guideMissionTemplate
             && 11 == guideMissionTemplate.m_wMissionClearType)
            {
                missionUpdater.setClearType(GuideMissionTemplate.eGuideMissinoClearType.eGMCT_VisitFriend, 1);
            }
        }
    }	// Awate(O¨W.)

    /// <summary>
    /// Only stores the friend. Start overwrites m_pFriend with SingleTon.MyChar.m_pVisitFriend, or
    /// with a new Friend, so a value set before Start does not survive.
    /// </summary>
    public void SetUpInfo(Friend pFriend)
    {
        m_pFriend = pFriend;
    }

    public void SetBrotherObject(GameObject pBrotherObject)
    {
        if (m_pUI != null)
        {
            m_pUI.OnSetBrotherObject(pBrotherObject);
        }
    }

    // ŠΓ¨¬
    private IEnumerator Start()
    {
        // ½Φ°Ψ
        m_pCameraGameObject = GameObject.Find("Main Camera");
        m_pCamera = m_pCameraGameObject.GetComponent<Camera>();
        m_pCameraGameObject.transform.position = new Vector3(-0.000947846f, 1.15551f, -2.490468f);
        Quaternion q = Quaternion.Euler(6.043385f, 0.0717515f, 359.9702f);
        m_pCameraGameObject.transform.rotation = q;

        m_v3Original = m_pCameraGameObject.transform.position;
        m_qtOriginal = m_pCameraGameObject.transform.rotation;

        // The expansion pose is built by moving the camera and calling Rotate, which turns it in
        // local space relative to the original rotation just set. The result is captured, and the
        // original pose is then restored so the scene opens at it.
        m_pCameraGameObject.transform.position = new Vector3(0.0006010898f, 1.296759f, -1.354022f);
        m_pCameraGameObject.transform.Rotate(new Vector3(1.563106f, 0.07331706f, 359.9685f));

        m_v3Expansion = m_pCameraGameObject.transform.position;
        m_qtExpansion = m_pCameraGameObject.transform.rotation;

        m_pCameraGameObject.transform.position = m_v3Original;
        m_pCameraGameObject.transform.rotation = m_qtOriginal;

        m_fLerpSpeed = 7.293677f;
        m_fElapsePosLength = 0.0001f;

        Object pRoomObject = AssetBundleModule.Load("Object/Test_Room/room01/room01");
        Object pObject = GameObject.Instantiate(pRoomObject);
        m_pObjRoom = pObject as GameObject;
        m_pObjRoom.name = "SisterRoom";
        m_pObjRoom.transform.position = new Vector3(4.188117e-07f, 0.0f, 1.285324f);
        m_pObjRoom.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        // The camera already sits at m_v3Original, so the first LateUpdate measures a distance of
        // 0, snaps and switches to eCS_None.
        m_eCameraState = eCameraState.eCS_Original;

        m_pFriend = SingleTon.MyChar.m_pVisitFriend;
        if (m_pFriend == null)
        {
            m_pFriend = new Friend();
        }

        SingleTon.MyChar.SetGuiMode(4, gameObject);
        if (m_pFriend != null)
        {
            SingleTon.Brother.SetBrotherObject(null);
                                    
            m_pUI = new UIFriendInfoModeMain(gameObject, m_pFriend);

			m_pUI.OnView(0);

            // The popup naming the friend stays up while the additive scene loads. Yielding on the
            // AsyncOperation suspends this coroutine until loading ends, so closing the popup,
            // adding the light and resuming the UI all happen afterwards.
            AsyncOperation newScene = Application.LoadLevelAdditiveAsync("LoadOtherBrother");
            SingleTon.MyChar.OnPopupMessageCenter(StringData.GetStringData(StringData.FriendInfoMain_0, m_pFriend.m_szName));
            yield return newScene;
        }
        else
        {
            m_pUI = null;
        }

        SingleTon.MyChar.OnClosePopupMessage();

        // Υ¦ κΓΎΈ Έώ ς Ε GPU ¬² ―ΕW Έxλ μcΝ°lκ κΓΎΈ zϊ
        if (null == m_pLight && 6 == SystemInfo.graphicsShaderLevel)
        {
            // A spot light is created only when none exists yet and the device reports shader
            // level 6.
            var tObj = (GameObject)Instantiate(new GameObject());
            m_pLight = tObj.AddComponent<Light>();
            m_pLight.type = LightType.Spot;
            m_pLight.transform.position = new Vector3(-0.49f, 2.51f, -12.26f);
            m_pLight.transform.Rotate(new Vector3(22.0f, 0.0f, 0.0f));
            m_pLight.intensity = 6.0f;
        }

        // ηξ κΰ· ψ Έώ ΙΚκ
        m_pUI.OnRSGuiButtonResume();

    } // Start(O¨W.)

    /// <summary>
    /// Replaces any music on the global BGM manager: it stops and clears the manager, binds it to
    /// this object, registers the Main_BGM template under id 4000 and plays that id. wIndex must
    /// therefore match the id passed to CreateSoundTemplate.
    /// </summary>
    public void OnStartBGM()
    {
        if (null != GlobalData.g_GBMSoungMgr)
        {
            GlobalData.g_GBMSoungMgr.AllStop();
            GlobalData.g_GBMSoungMgr.RemoveAll();
        }

        GlobalData.SetBGMSoundMgr(gameObject);

        SoundTemplate pTemplate = null;
        RSSound pRsSound = null;

        // ½Lbc][Ε²'1Ωberζ Έ¨₯
        pTemplate = GlobalData.g_SoundTemplateMgr.CreateSoundTemplate(4000, 1, "Sound/BGM/Main_BGM");
        pRsSound = GlobalData.g_GBMSoungMgr.CreateRSSound(pTemplate);
        pRsSound.m_bFadeInOutType = 1;

        ushort wIndex = 4000;
        GlobalData.g_GBMSoungMgr.OnBGMSoundPlay(wIndex);
    }

    // νμ€Ό³Ψ λ¬Ή»‘λ
    void FixedUpdate()
    {
        // Music is handled only while this option equals 1. Inside FixedUpdate, Time.deltaTime
        // returns the fixed step length.
        if (SingleTon.MyChar.m_NewMyOption.m_bEnableBgmVolume == 1)
        {
            if (!m_flagStartBMG)
            {
                m_fStartBMGTime += Time.deltaTime;

                if (m_fStartBMGTime > 1.0f)
                {
                    m_fStartBMGTime = 0.0f;
                    m_flagStartBMG = true;

                    OnStartBGM();
                }
            }
            else
            {
                GlobalData.g_GBMSoungMgr.OnUpdate(Time.deltaTime);

                // Once the manager has no sounds left, the flag clears and the timer restarts from
                // -1, so OnStartBGM runs again after the counter climbs past 1.0.
                if (GlobalData.g_GBMSoungMgr.GetCount() == 0)
                {
                    m_flagStartBMG = false;
                    m_fStartBMGTime = -1.0f;
                }
            }
        }
        else
        {
            if (m_flagStartBMG)
            {
                GlobalData.g_GBMSoungMgr.AllStop();
                GlobalData.g_GBMSoungMgr.RemoveAll();
                m_flagStartBMG = false;
            }
        }

        if (null != m_pUI)
        {
            m_pUI.OnUpdate(Time.deltaTime);
        }
    }

    void LateUpdate()
    {
        if (null != m_pUI)
        {
            m_pUI.OnLateUpdate(Time.deltaTime);
        }

        // ½L bc eΘx
        switch (m_eCameraState)
        {
            // Position and rotation move by the same factor, but only the position distance is
            // tested. The rotation is set exactly at the same moment the position snaps.
            case eCameraState.eCS_Expansion:
                m_pCameraGameObject.transform.position = Vector3.Lerp(m_pCameraGameObject.transform.position, m_v3Expansion, m_fLerpSpeed * Time.deltaTime);
                m_pCameraGameObject.transform.rotation = Quaternion.Lerp(m_pCameraGameObject.transform.rotation, m_qtExpansion, m_fLerpSpeed * Time.deltaTime);
                if (Vector3.Distance(m_pCameraGameObject.transform.position, m_v3Expansion) < m_fElapsePosLength)
                {
                    m_pCameraGameObject.transform.position = m_v3Expansion;
                    m_pCameraGameObject.transform.rotation = m_qtExpansion;
                    m_eCameraState = eCameraState.eCS_None;
                }
                break;

            case eCameraState.eCS_Original:
                m_pCameraGameObject.transform.position = Vector3.Lerp(m_pCameraGameObject.transform.position, m_v3Original, m_fLerpSpeed * Time.deltaTime);
                m_pCameraGameObject.transform.rotation = Quaternion.Lerp(m_pCameraGameObject.transform.rotation, m_qtOriginal, m_fLerpSpeed * Time.deltaTime);
                if (Vector3.Distance(m_pCameraGameObject.transform.position, m_v3Original) < m_fElapsePosLength)
                {
                    m_pCameraGameObject.transform.position = m_v3Original;
                    m_pCameraGameObject.transform.rotation = m_qtOriginal;
                    m_eCameraState = eCameraState.eCS_None;
                }
                break;
        }
    }

    // GUIθ
    void OnGUI()
    {
        if (false == SingleTon.MyChar.CheckGUIVisible())
        {
            return;
        }

        // Only Repaint, MouseDown, MouseUp, KeyDown and Layout reach the UI. Events such as mouse
        // drag, scroll wheel and key up return here.
        if (false == Event.current.type.Equals(EventType.Repaint) &&
                false == Event.current.type.Equals(EventType.MouseDown) &&
                false == Event.current.type.Equals(EventType.MouseUp) &&
                false == Event.current.type.Equals(EventType.KeyDown) &&
                false == Event.current.type.Equals(EventType.Layout))
        {
            return;
        }

        GUI.skin = GlobalData.GetGUISkin();
        if (null != m_pUI)
        {
            m_pUI.OnGUI();
        }
    }
    #region RSgui Function
    /// <summary>
    /// Reuses any RSGuiPopUp already in the scene: an existing one gets m_flagOk set and the new
    /// text. Otherwise a new popup is created on an object named "Message_UIPopUp", with
    /// "OnPopUpMessageClose" as its callback. OnPopUpMessageClose finds the object by that exact
    /// name.
    /// </summary>
    public void OnPopUpMessage(string szMessage, bool flagOk)
    {
        RSGuiPopUp pPopUp = FindObjectOfType(typeof(RSGuiPopUp)) as RSGuiPopUp;
        if (pPopUp == null)
        {
            GameObject pObject = new GameObject("Message_UIPopUp");
            pPopUp = pObject.gameObject.AddComponent<RSGuiPopUp>();
            pPopUp.SetUpInfo(3, this.gameObject, szMessage, flagOk);
            pPopUp.m_szCallFunction = "OnPopUpMessageClose";
        }
        else
        {
            if (pPopUp.m_flagOk == false)
            {
                pPopUp.m_flagOk = true;
            }
            pPopUp._szText = szMessage;
        }
    }

    /// <summary>
    /// Destroys the popup object only when its m_flagDestroy is false. A missing object is ignored.
    /// </summary>
    public void OnPopUpMessageClose()
    {
        GameObject pObject = GameObject.Find("Message_UIPopUp");
        if(null != pObject
            && false == pObject.GetComponent<RSGuiPopUp>().m_flagDestroy)
        {
            GameObject.Destroy(pObject);
        }
    }

    public void OnComeBackHome(RSGuiButton pButton)
    {
        //ΰGηΘ»₯ ο ΅rVω­Xώ Έxλ
        OnLoadInfoMode();
    }

    /// <summary>
    /// Loads InfoMode and ensures the top menu UI exists: the factory creates it when the manager
    /// has none, otherwise it is shown again.
    /// </summary>
    public void OnLoadInfoMode()
    {
        Application.LoadLevel("InfoMode");
        FCNGUIBase infoUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
        if (infoUI == null)
        {
            FCNGUIFactory.Instance.CreateUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);   
        }
        else
        {
            // ½°½­λ ½² ΅³Φ·
            FCNGUIManager.Instance.ShowUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
        }
    }
    #endregion

    // ΐί·gΐΗ ½· MΘ΅RSized »i Ζ½ν ΅³ΊΈ¨₯
    private void OnApplicationPause()
    {
        // Flips the in-game flag on every call, so a pause followed by a resume leaves it as it
        // was.
        GlobalData.g_flagInGame = !GlobalData.g_flagInGame;
    }
}
