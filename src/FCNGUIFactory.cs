/*
 * Builds the game's NGUI screens. On first use of the singleton, the constructor instantiates the
 * persistent 2D root prefab. It takes the root's UI camera as the parent for every screen and its
 * first box collider as a popup click barrier, then fills a table that maps each eUIType to a
 * prefab path. CreateUI loads a screen's prefab under that camera and records the name of its
 * first FCNGUIBase. FCNGUIManager reads that name through getResistedName to find the registered
 * screen.
 */
using System;

public class FCNGUIFactory
{
    private string m_sz2DROOT = "NGUI/2D_ROOT";
	/// <summary>
	/// The values double as array indices: eUT_None is 0 and eUI_CashItemList is 8, so eUI_Max is 9
	/// and sizes both arrays; eUI_Max itself is out of range as an index.
	/// </summary>
	public enum eUIType
	{
		eUT_None = 0,
		eUT_SisterImageTalk,
        eUI_SisterAngelDevilSelectionUI,
        eUI_TopMenuUI,
        eUI_Schedule,
        eUI_Mission,
        eUI_LuckyCard,
		eUI_PopUp,
        eUI_CashItemList,
		eUI_Max,
	};
	/// <summary>
	/// Prefab path per type; slot 0 (eUT_None) is never filled and stays null.
	/// </summary>
	private string[] m_szPrefabName;
    /// <summary>
    /// Object name of each created screen, null until CreateUI finds an FCNGUIBase in it.
    /// </summary>
    private string[] m_szResistedname;
    private UnityEngine.GameObject m_2DUI;
    private UnityEngine.GameObject m_2D_ROOT_CAMERA;

	// popup for widget button barrier
    private UnityEngine.BoxCollider m_FCNGUIPopUpCollision;
    private FCNGUIFactory()
    {
        {
            // The root must exist before any screen is created, because CreateUI parents screens
            // under the camera found here.
            InitUIROOT();
        }
        if (m_szPrefabName == null)
        {
            m_szPrefabName = new string[(int)eUIType.eUI_Max];
            InitPrefabName();
        }
        if (m_szResistedname == null)
        {
            m_szResistedname = new string[(int)eUIType.eUI_Max];
        }
    }
    private void InitPrefabName()
    {
        m_szPrefabName[(int)eUIType.eUT_SisterImageTalk]        = "NGUI/ComponentPrefab/SisterImageTalkUI";
        m_szPrefabName[(int)eUIType.eUI_SisterAngelDevilSelectionUI] = "NGUI/ComponentPrefab/SisterImageTalk";
        m_szPrefabName[(int)eUIType.eUI_TopMenuUI]              = "NGUI/ComponentPrefab/TopMenu";
        m_szPrefabName[(int)eUIType.eUI_Schedule]               = "NGUI/ComponentPrefab/Schedule";
        m_szPrefabName[(int)eUIType.eUI_Mission]                = "NGUI/ComponentPrefab/Mission";
        m_szPrefabName[(int)eUIType.eUI_LuckyCard]              = "NGUI/ComponentPrefab/LuckyCard";
        m_szPrefabName[(int)eUIType.eUI_CashItemList]           = "NGUI/ComponentPrefab/CashItemList";
        m_szPrefabName[(int)eUIType.eUI_PopUp]                  = "NGUI/ComponentPrefab/Common-PopUp";
    }

    /// <summary>
    /// Acts only when the barrier exists and its active state differs from the request, then
    /// switches the object tree and the collider together.
    /// </summary>
    public void setPopUpCollision(bool bCollision)
    {
        if (m_FCNGUIPopUpCollision != null &&
            m_FCNGUIPopUpCollision.gameObject.active != bCollision )
        {
            m_FCNGUIPopUpCollision.gameObject.SetActiveRecursively(bCollision);
            m_FCNGUIPopUpCollision.enabled = bCollision;
        }
    }
    public UnityEngine.GameObject _2D_ROOT_CAMERA
    {
        set { m_2D_ROOT_CAMERA = value; }
        get { return m_2D_ROOT_CAMERA; }
    }
    public UnityEngine.GameObject M_2DUI
    {
        set { m_2DUI = value; }
        get { return m_2DUI; }
    }
    private static FCNGUIFactory m_pInstance;
    /// <summary>
    /// Created lazily on first access, which is also the moment the root prefab is loaded and
    /// instantiated.
    /// </summary>
    public static FCNGUIFactory Instance
    {
        get
        {
            if (null == m_pInstance)
            {
                m_pInstance = new FCNGUIFactory();
            }
            return m_pInstance;
        }
    }
    private void InitUIROOT()
    {
        string strUIROOT = m_sz2DROOT;
        UnityEngine.Object objNGUILoad = AssetBundleModule.Load(strUIROOT, typeof(UnityEngine.GameObject));
		m_2DUI = UnityEngine.GameObject.Instantiate(objNGUILoad) as UnityEngine.GameObject;
        GlobalData.UnLoadUnusedAssets();
        
        UICamera uiCamera = m_2DUI.GetComponentInChildren<UICamera>();
        if (uiCamera != null)
        {
            this.m_2D_ROOT_CAMERA = uiCamera.gameObject;
        }
        // The first BoxCollider anywhere under the root becomes the popup barrier and starts
        // switched off, so it blocks input only after setPopUpCollision(true).
        UnityEngine.BoxCollider pCollision = m_2DUI.GetComponentInChildren<UnityEngine.BoxCollider>();
        if (pCollision != null)
        {
            this.m_FCNGUIPopUpCollision = pCollision;
            setPopUpCollision(false);
        }
		// Keeps the root, and every screen parented under it, alive across scene loads.
		UnityEngine.GameObject.DontDestroyOnLoad(m_2DUI);
    }

	/// <summary>
	/// Returns true when the prefab loaded and an instance was added, even if no FCNGUIBase was
	/// found to record. Returns false when the load fails or the manager already holds a screen
	/// under the recorded name. On a first call the recorded name is null, getUI returns null and
	/// creation goes ahead.
	/// </summary>
	public bool CreateUI(eUIType eType)
	{
		bool bCreated = false;

        string	strResistedName = m_szResistedname[(int)eType];
        FCNGUIBase uiBase = FCNGUIManager.Instance.getUI(strResistedName);
        if (uiBase == null)
        {
            UnityEngine.GameObject objUI = AssetBundleModule.Load(m_szPrefabName[(int)eType], typeof(UnityEngine.GameObject)) as UnityEngine.GameObject;
            if (objUI != null)
            {
                // Parents the new instance under the camera object that InitUIROOT found on the
                // root.
                UnityEngine.GameObject uiCreated = NGUITools.AddChild(_2D_ROOT_CAMERA, objUI);
                FCNGUIBase[] uibase = uiCreated.GetComponentsInChildren<FCNGUIBase>();
                if (uibase != null &&
                    0 < uibase.Length)
                {
                    // Only the first FCNGUIBase in the hierarchy names the screen, and its object
                    // name becomes the key that later lookups by type use.
                    FCNGUIBase pUIBase = uibase[0];
                    m_szResistedname[(int)eType] = pUIBase.name;
                }
                else
                {
                    UnityEngine.Debug.Log("FCNGUIFactory Create UI 2: "+uiCreated.name);
                }
                bCreated = true;
            }
            else
            {
                UnityEngine.Debug.Log(StringData.GetStringData(StringData.FCNGUIFactory_0,m_szPrefabName[(int)eType]));
            }
        }
        else
        {
            UnityEngine.Debug.Log(StringData.GetStringData(StringData.FCNGUIFactory_1));
        }

		return bCreated;
	}
    /// <summary>
    /// Null for any type not yet created through CreateUI.
    /// </summary>
    public string getResistedName(eUIType eType)
    {
        return m_szResistedname[(int)eType];
    }
}
