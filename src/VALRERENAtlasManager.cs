/*
 * Lazily created singleton that caches NGUI UIAtlas assets by eVALRERENAtlasName, each paired with
 * a private VALRERENSpriteManager that caches VALRERENSprite wrappers by sprite name. getAtlas
 * first maps the requested name onto a merged atlas (every name maps to eFNAN_TotalLow in low
 * quality). It returns a cached atlas if one exists, or loads the prefab path for that name
 * through addAtlas and then calls itself again. getVALRERENSprite goes through getAtlas, cuts any
 * folder prefix off the sprite name, and asks the matching sprite manager. The two dictionaries
 * share keys: addAtlas fills both, UnLoadAtlas clears both, and RemoveSprite and
 * RemoveVALRERENSprite clear one each.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class VALRERENAtlasManager
{
    // string 으로 데이터 저장하고 scene 에 on   
    private string[] m_szPrefabName;
    // 아틀라스와 아틀라스 매니저를 딕셔너리로 관리한다.
    private Dictionary<eVALRERENAtlasName, UIAtlas>                 m_mpAtlas;
    /// <summary>
    /// Keyed the same way as m_mpAtlas; addAtlas writes both under the same name.
    /// </summary>
    private Dictionary<eVALRERENAtlasName, VALRERENSpriteManager>       m_mpVALRERENSpriteManager;

    #region private constructor
    private static VALRERENAtlasManager m_pInstance;
    private VALRERENAtlasManager()
    {
        if (m_szPrefabName == null)
        {
            // Sized by eFNAN_Max so every enum value can index it; names that InitPrefabName
            // doesn't set keep a null path.
            m_szPrefabName = new string[(int)eVALRERENAtlasName.eFNAN_Max];
            m_mpAtlas = new Dictionary<eVALRERENAtlasName, UIAtlas>();
            m_mpVALRERENSpriteManager = new Dictionary<eVALRERENAtlasName, VALRERENSpriteManager>();
            InitPrefabName();

        }
    }
    void InitPrefabName()
    {
        // Quality is read once, when the singleton is built; e.g. high quality gives
        // "NGUI/Atlas/High/Icon/Icon Atlas".
        string szPath = "NGUI/Atlas/";
        if (StringData.IsHighQuality())
        {
            szPath += "High/";
        }
        else
        {
            szPath += "Low/";
        }
        
        m_szPrefabName[(int)eVALRERENAtlasName.eFNAN_Icon]                      = szPath + "Icon/Icon Atlas";        
        m_szPrefabName[(int)eVALRERENAtlasName.eFNAN_Top_Mission_Schedule]      = szPath + "Top_Mission_Schedule/Top_Mission_Schedule"; // 꼭대기에 Npc 이미지와, 미션창 이미지와, 연보창 이미지
        m_szPrefabName[(int)eVALRERENAtlasName.eFNAN_Ach_Are_Com_Cui_Mes_Sho_Bro_Opt] = szPath + "Achi_Area_Com_Guild_Mess_Shop_Bro_Opt/Achi_Area_Com_Guild_Mess_Shop_Bro_Opt";

        m_szPrefabName[(int)eVALRERENAtlasName.eFNAN_SisterImageTalk]           = szPath + "SisterImageTalk/SisterImageTalk Atlas_hd";
        m_szPrefabName[(int)eVALRERENAtlasName.eFNAN_TotalLow]                  = szPath + "TotalLowNGUI/LowNGUIAtlas";
    }
    #endregion

    #region Singletone
    public static VALRERENAtlasManager Instance
    {
        get
        {
            // Built on first access; every caller after that shares the same maps.
            if (m_pInstance == null)
            {
                m_pInstance = new VALRERENAtlasManager();
            }
            return m_pInstance;
        }
    }
    #endregion


    /// <summary>
    /// The name is passed by ref so the caller receives the remapped key, which is the key the
    /// sprite manager is stored under.
    /// </summary>
    public UIAtlas getAtlas(ref eVALRERENAtlasName eVALREREN)
    {
        // In low quality every request, eFNAN_None included, collapses to the single TotalLow
        // atlas.
        if (!StringData.IsHighQuality())
        {
            eVALREREN = eVALRERENAtlasName.eFNAN_TotalLow;
        }
        else
        {
            // In high quality, the common and schedule atlases share Top_Mission_Schedule, and the
            // eight feature atlases below share one merged atlas.
            if (eVALREREN == eVALRERENAtlasName.eFNAN_CommonAtlas ||
                eVALREREN == eVALRERENAtlasName.eFNAN_Schedule)
            {
                eVALREREN = eVALRERENAtlasName.eFNAN_Top_Mission_Schedule;
            }
            if (eVALREREN == eVALRERENAtlasName.eFNAN_Achivement ||
                eVALREREN == eVALRERENAtlasName.eFNAN_AreaInfo ||
                eVALREREN == eVALRERENAtlasName.eFNAN_Community ||
                eVALREREN == eVALRERENAtlasName.eFNAN_Guild ||
                eVALREREN == eVALRERENAtlasName.eFNAN_Message ||
                eVALREREN == eVALRERENAtlasName.eFNAN_Shop ||
                eVALREREN == eVALRERENAtlasName.eFNAN_BrotherStatus ||
                eVALREREN == eVALRERENAtlasName.eFNAN_Option)
            {
                eVALREREN = eVALRERENAtlasName.eFNAN_Ach_Are_Com_Cui_Mes_Sho_Bro_Opt;
            }
        }
        // eFNAN_None is never answered from the cache.
        if (eVALREREN != eVALRERENAtlasName.eFNAN_None && m_mpAtlas.ContainsKey(eVALREREN))
        {
            // Unity's overloaded null check also catches an atlas object that has been destroyed.
            if ( m_mpAtlas[eVALREREN] != null )
            {
                return m_mpAtlas[eVALREREN];                                                                                            //리턴 시도
            }
            else
            {
                // A stale entry is cleared from both maps, and the recursive call then reloads the
                // atlas through addAtlas.
                UnLoadAtlas(eVALREREN);
                m_mpAtlas.Remove(eVALREREN);
                return getAtlas(ref eVALREREN);
            }
        }

        string szTargetName = m_szPrefabName[(int)eVALREREN];
        // On success the recursive call finds the new cache entry and returns it.
        bool flag = addAtlas(szTargetName, eVALREREN);
        if (flag)
        {
            return getAtlas(ref eVALREREN);
        }

        
        Debug.Log(StringData.GetStringData(StringData.VALRERENAtlasManager_6, szTargetName));
        // A null path means InitPrefabName set no path for this name.
        if (szTargetName == null)
        {
            Debug.Log("eVALREREN : " + eVALREREN);
        }
        else
        {
            Debug.Log("szTargetName : " + szTargetName);
        }

        return null;
    }

    /// <summary>
    /// In low quality nothing is removed and true is returned. In high quality both map entries are
    /// dropped, but the UIAtlas object itself is not destroyed here.
    /// </summary>
    public bool UnLoadAtlas( eVALRERENAtlasName eVALREREN = eVALRERENAtlasName.eFNAN_None)
    {
        if (StringData.IsHighQuality())
        {   
            if (eVALREREN != eVALRERENAtlasName.eFNAN_None && m_mpAtlas.ContainsKey(eVALREREN))
            {
                if (m_mpVALRERENSpriteManager.ContainsKey(eVALREREN))
                {
                    m_mpVALRERENSpriteManager.Remove(eVALREREN);
                }
                m_mpAtlas.Remove(eVALREREN);
                return true;
            }
            return false;
        }
        return true;
    }


    public bool UnLoadAllAtlas()
    {
        bool bFlag = true;

        // Walks every value below eFNAN_Max, eFNAN_None included, which UnLoadAtlas rejects; the
        // result is true in every case.
        for(int i = 0; i < (int)eVALRERENAtlasName.eFNAN_Max; ++i)
        {
            UnLoadAtlas((eVALRERENAtlasName)i);
        }

        // Runs once every entry is dropped, so that unreferenced atlas assets can be freed.
        GlobalData.UnLoadUnusedAssets();    //메모리 관리.
        return bFlag;
    }

    public VALRERENSprite getVALRERENSprite(string szSpritename, eVALRERENAtlasName eFCAG = eVALRERENAtlasName.eFNAN_None)
    {
        // eFCAG may be remapped here, and the remapped key is the one used for the sprite-manager
        // lookup below.
        UIAtlas pUIatlas = getAtlas(ref eFCAG);
        //스프라이트를 읽으려면 atlasName이 필요
        if (pUIatlas != null && szSpritename != null && szSpritename.Length > 0)
        {
            #region 경로를 받으면 짜른다.
            if (m_mpVALRERENSpriteManager.ContainsKey(eFCAG))
            {
                VALRERENSpriteManager pVALRERENSpritemanger = m_mpVALRERENSpriteManager[eFCAG];
                if (pVALRERENSpritemanger != null)
                {
                    // Only the text after the last '/' is kept; e.g. "UI/Icons/btn_ok" has its
                    // last '/' at 8, so Substring(9) gives "btn_ok".
                    int nIndex = szSpritename.LastIndexOf('/');
                    if (nIndex == -1)
                    {}
                    else
                    {
                        szSpritename = szSpritename.Substring(++nIndex);
                    }
                    
                    VALRERENSprite pVALRERENSprite = pVALRERENSpritemanger.getVALRERENSprite(szSpritename);
                    if (pVALRERENSprite != null)
                    {
                        if (pVALRERENSprite.Atlas == null)
                        {
                            Debug.Log("getVALRERENSprite VALRERENSprite OnGUI m_pSpriteTest.Atlas == null");
                        }
                        // The returned object is the cached instance, so these fields are stamped
                        // onto the wrapper that every caller shares.
                        pVALRERENSprite.VALRERENAtlasName = eFCAG;
                        pVALRERENSprite.szSpriteName = szSpritename;
                        return pVALRERENSprite;
                    }
                    else
                    {
                        Debug.Log("From Atlas : " + eFCAG.ToString() + ", Has No Sprite : '" + szSpritename.ToString() + "'");
                        return null;
                    }
                }
                else
                {
                    Debug.Log(StringData.GetStringData(StringData.VALRERENAtlasManager_8, eFCAG.ToString()));
                    return null;
                }

            }
            else
            {
                Debug.Log("From SpriteManager : " + m_mpVALRERENSpriteManager.ToString() + ", From Atls : " + eFCAG.ToString() + ", Has No Contain Name : '" + szSpritename.ToString() + "'");
                return null;
            }
            #endregion
        }
        return null;
    }

    /// <summary>
    /// Drops only the atlas entry; the sprite manager for that key stays until addAtlas overwrites
    /// it on the next load.
    /// </summary>
    public bool RemoveSprite(eVALRERENAtlasName eVALREREN = eVALRERENAtlasName.eFNAN_None)
    {
        if (eVALREREN != eVALRERENAtlasName.eFNAN_None && m_mpAtlas.ContainsKey(eVALREREN))
        {
            m_mpAtlas.Remove(eVALREREN);
            return true;
        }
        return false;
    }

    public bool RemoveVALRERENSprite(eVALRERENAtlasName eVALREREN = eVALRERENAtlasName.eFNAN_None)
    {
        if (eVALREREN != eVALRERENAtlasName.eFNAN_None && m_mpVALRERENSpriteManager.ContainsKey(eVALREREN))
        {
            m_mpVALRERENSpriteManager.Remove(eVALREREN);
            return true;
        }
        return false;
    }
    /// <summary>
    /// 여기서 스프라이트 매니져를 set한다.
    /// </summary>
    /// <param name="szTarget"></param>
    /// <param name="eVALRERENName"></param>
    /// <returns></returns>
    private bool addAtlas(string szTarget, eVALRERENAtlasName /*참고변수*/eVALRERENName)
    {
        Debug.Log("Add Atlas : " + szTarget + " eVALRERENName : " + eVALRERENName);
        // Returns false without touching either map when the asset doesn't load.
        UIAtlas pAtlas = AssetBundleModule.Load(szTarget, typeof(UIAtlas)) as UIAtlas;
        if (pAtlas == null)
        {
            return false;
        }

        // Indexer assignment overwrites any older entry, and the new sprite manager replaces the
        // old one along with its cached sprites.
        m_mpAtlas[eVALRERENName] = pAtlas;

        VALRERENSpriteManager pVALRERENSpriteManager = new VALRERENSpriteManager();
        pVALRERENSpriteManager.setAtlas(pAtlas);
        m_mpVALRERENSpriteManager[eVALRERENName] = pVALRERENSpriteManager;

        return true;
    }

    private bool addVALRERENSprite(string szTarget, eVALRERENAtlasName eVALRERENName)
    {
        bool bFlag = false;

        // getAtlas may remap eVALRERENName, so the sprite manager is stored under the remapped key.
        UIAtlas pUIAtlas = getAtlas(ref eVALRERENName);

        if (pUIAtlas != null)
        {
            // When a manager exists, the sprite is added to it; if the name is already there, the
            // first entry stays and false is returned.
            if (m_mpVALRERENSpriteManager.ContainsKey(eVALRERENName))
            {
                VALRERENSpriteManager pVALRERENSpriteManager = m_mpVALRERENSpriteManager[eVALRERENName];
                VALRERENSprite pVALRERENSprite = new VALRERENSprite();
                pVALRERENSprite.Sprite = pUIAtlas.GetSprite(szTarget);
                bool bSucess = pVALRERENSpriteManager.addVALRERENSprite(szTarget, pVALRERENSprite);

                if (bSucess)
                {
                    bFlag = true;
                }
                else
                {
                    Debug.Log(StringData.GetStringData(StringData.VALRERENAtlasManager_10, szTarget.ToString(), pUIAtlas.name.ToString()));
                    bFlag = false;
                }
            }
            else // 스프라이트 매니저가 아직 추가되지 않은 경우이다.
            {
                // Atlas is cached but has no manager yet, so one is created, given the sprite, and
                // stored even if the add fails.
                VALRERENSpriteManager pVALRERENSpriteManager = new VALRERENSpriteManager();
                pVALRERENSpriteManager.setAtlas(pUIAtlas);
                VALRERENSprite pVALRERENSprite = new VALRERENSprite();
                pVALRERENSprite.Sprite = pUIAtlas.GetSprite(szTarget);
                bool bSucess = pVALRERENSpriteManager.addVALRERENSprite(szTarget, pVALRERENSprite);

                m_mpVALRERENSpriteManager[eVALRERENName] = pVALRERENSpriteManager;

                if (bSucess)
                {
                    bFlag = true;
                }
                else
                {
                    Debug.Log(StringData.GetStringData(StringData.VALRERENAtlasManager_11, szTarget.ToString(), pUIAtlas.name.ToString()));
                    bFlag = false;
                }
            }
        }
        else
        {
            Debug.Log(StringData.GetStringData(StringData.VALRERENAtlasManager_12, szTarget.ToString(), eVALRERENName.ToString()));
            bFlag = false;
        }
        return bFlag;
    }

    ////////////////////////////////////////////////////////////////////////////////////////
    // 내부 class.
    ////////////////////////////////////////////////////////////////////////////////////////
    private class VALRERENSpriteManager
    {
        /// <summary>
        /// Keyed by the bare sprite name that the outer getVALRERENSprite passes after cutting off
        /// the path.
        /// </summary>
        private Dictionary<string, VALRERENSprite> m_mpVALRERENSprite;
        /// <summary>
        /// Held weakly, so the manager doesn't keep the atlas alive; _pAtlas returns null once the
        /// atlas is collected.
        /// </summary>
        private WeakReference m_pAtlas;

        public VALRERENSpriteManager()
        {
            if (m_mpVALRERENSprite == null)
            {
                m_mpVALRERENSprite = new Dictionary<string, VALRERENSprite>();
            }
        }
        public UIAtlas _pAtlas
        {
            get
            {
                return m_pAtlas.Target as UIAtlas;
            }
            set
            {
                m_pAtlas = new WeakReference(value);
            }
        }

        public bool setAtlas(UIAtlas pAtlas)
        {
            bool bFlag = false;
            if (pAtlas != null)
            {
                _pAtlas = pAtlas;
                bFlag = true;
            }
            else
            {
                Debug.Log(StringData.GetStringData(StringData.VALRERENAtlasManager_0));
            }
            return bFlag;
        }

        public bool addVALRERENSprite(string szSpriteName, VALRERENSprite pVALRERENSprite)
        {
            bool bFlag = false;
            // Duplicate names are rejected and the first wrapper is kept.
            if (!this.m_mpVALRERENSprite.ContainsKey(szSpriteName))
            {
                pVALRERENSprite.Atlas = _pAtlas;
                m_mpVALRERENSprite.Add(szSpriteName, pVALRERENSprite);
                bFlag = true;
            }
            else
            {
                Debug.Log(StringData.GetStringData(StringData.VALRERENAtlasManager_1));
                bFlag = false;
            }
            return bFlag;
        }

        // GetSprite의 경우 dictionary 의 size 를 이용하는것이 좋다.
        public VALRERENSprite getVALRERENSprite(string szSpriteName, UIAtlas pAtlas = null)
        {
            // A passed atlas replaces the stored weak reference before the lookup.
            if (pAtlas != null)
            {
                setAtlas( pAtlas );
            }

            if (szSpriteName != null && m_mpVALRERENSprite.ContainsKey(szSpriteName))
            {
                VALRERENSprite pVALRERENSprite = m_mpVALRERENSprite[szSpriteName];
                // A cached wrapper without a sprite is filled from the atlas; failing that, null
                // is returned and the empty wrapper stays in the cache.
                if (pVALRERENSprite.Sprite == null)
                {
                    if (_pAtlas != null)
                    {
                        UIAtlas.Sprite pAtlasSprite = _pAtlas.GetSprite(szSpriteName);
                        if (pAtlasSprite != null)
                        {
                            pVALRERENSprite.Sprite = pAtlasSprite;
                            return pVALRERENSprite;
                        }
                        else
						{
                            Debug.Log(StringData.GetStringData(StringData.VALRERENAtlasManager_2, szSpriteName.ToString()));
                            return null;
                        }
                    }
                    else
                    {
                        Debug.Log(StringData.GetStringData(StringData.VALRERENAtlasManager_3));
                        return null;
                    }
                }
                else
                {
                    return pVALRERENSprite;
                }
            }
            else
            {
                if (_pAtlas == null)
                {
                    Debug.Log(StringData.GetStringData(StringData.VALRERENAtlasManager_4));
                    return null;
                }
                // Uncached names are looked up in the atlas and, when found, wrapped and cached
                // for later calls.
                UIAtlas.Sprite pAtlasSprite = _pAtlas.GetSprite(szSpriteName);
                if (pAtlasSprite != null)
                {
                    VALRERENSprite pVALRERENSprite = null;
                    // In NGUI, inner and outer rects differ only when the sprite has a border, so
                    // a bordered sprite gets the sliced wrapper.
                    if (pAtlasSprite.inner != pAtlasSprite.outer)
                    {
                        pVALRERENSprite = new VALRERENSlicedSprite();
                    }
                    else
                    {
                        pVALRERENSprite = new VALRERENSprite();
                    }
                    
                    pVALRERENSprite.Atlas = _pAtlas;
                    pVALRERENSprite.Sprite = pAtlasSprite;
                    m_mpVALRERENSprite[szSpriteName] = pVALRERENSprite;
                    return pVALRERENSprite;
                }
                return null;
            }
        }
    }

    #region enum
    public enum eVALRERENAtlasName
    {
        eFNAN_None = 0,

        eFNAN_SisterImageTalk,              // 마리사 대화창
        eFNAN_Icon,                         // IconList에 있는 이미지들.
        eFNAN_CommonAtlas,                  // 텍스트창, 닫기, 확인, 말풍선, 
        eFNAN_Community,                    // Community
        eFNAN_Message,                      // Message
        eFNAN_Guild,                        // guild
        eFNAN_AreaInfo,                     // AreaInfo
        eFNAN_Schedule,                     // Schedule
        eFNAN_Achivement,                   // Achivement
        eFNAN_Shop,                         // shop
        eFNAN_BrotherStatus,                // Brother Status
        eFNAN_Option,                       // Option
        eFNAN_TotalLow,                     // Total Low
        eFNAN_Top_Mission_Schedule,         // Top InfoScreen : npc image cash notice / Menu
        eFNAN_Ach_Are_Com_Cui_Mes_Sho_Bro_Opt,

        eFNAN_AngelDevil,                       // 전신 게이지바
        eFNAN_CommonIcon,
        eFNAN_LuckyCard,

        /// <summary>
        /// Must stay the highest value; it sizes the prefab path array and bounds UnLoadAllAtlas.
        /// </summary>
        eFNAN_Max,
        /// <summary>
        /// An alias for eFNAN_None, with value 0.
        /// </summary>
        eS_Unknown = eFNAN_None,
    }
    #endregion
}
