/*
 * Lazily finds or creates a shared GameObject named "SingleTon" and hangs the static Brother,
 * CharacterObject and VALRERENGlobalData on it, and every frame keeps the screen in a landscape
 * orientation. The Instance getter builds all three pieces the first time m_Instance is null; each
 * other accessor builds only its own piece. OnRemoveCharacter and OnApplicationQuit clear every
 * static reference without destroying any object, so the next access starts again from a fresh
 * lookup.
 */
using UnityEngine;

/// <summary>
/// Persistent hub for the static Brother, CharacterObject and VALRERENGlobalData; each accessor finds
/// or creates the hub GameObject before building its piece.
/// </summary>
public class SingleTon : MonoBehaviour
{
    private static SingleTon m_Instance = null;

    public static Brother m_Brother;

    /// <summary>
    /// When an existing SingleTon is found, the three creators still run, but each one does nothing
    /// if its piece is already set.
    /// </summary>
    public static SingleTon Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = FindObjectOfType(typeof(SingleTon)) as SingleTon;
                if (m_Instance == null)
                {
                    GameObject obj = new GameObject("SingleTon");
                    m_Instance = obj.AddComponent(typeof(SingleTon)) as SingleTon;

                    OnCreateBrother(obj);
                    OnCreateCharacter(obj);
                    OnCreateVALRERENGlobalData(obj);
                }
                else
                {
                    OnCreateBrother(m_Instance.gameObject);
                    OnCreateCharacter(m_Instance.gameObject);
                    OnCreateVALRERENGlobalData(m_Instance.gameObject);
                }
			}

            return m_Instance;
        }
    }

    public static Brother Brother
    {
        get
        {
            if (m_Brother == null)
            {
                // Unlike Instance, this path creates only the Brother, and it reassigns m_Instance
                // from a fresh lookup even when one is already cached.
                m_Instance = FindObjectOfType(typeof(SingleTon)) as SingleTon;
                if (m_Instance == null)
                {
					GameObject obj = new GameObject("SingleTon");
					m_Instance = obj.AddComponent(typeof(SingleTon)) as SingleTon;
				}
                
                OnCreateBrother(m_Instance.gameObject);
            }

            return m_Brother;
        }
    }

    private static CharacterObject m_CharObject = null;

    public static CharacterObject MyChar
    {
        get
        {
            if (m_CharObject == null)
            {
                m_Instance = FindObjectOfType(typeof(SingleTon)) as SingleTon;
                if (m_Instance == null)
                {
					GameObject obj = new GameObject("SingleTon");
					m_Instance = obj.AddComponent(typeof(SingleTon)) as SingleTon;
				}

				OnCreateCharacter(m_Instance.gameObject);
            }

            return m_CharObject;
        }
    }

    private static VALRERENGlobalData m_VALRERENGlobalData = null;

    public static VALRERENGlobalData VALRERENGlobalData
    {
        get
        {
            if (m_VALRERENGlobalData == null)
            {
                m_Instance = FindObjectOfType(typeof(SingleTon)) as SingleTon;
                if (m_Instance == null)
                {
					GameObject obj = new GameObject("SingleTon");
					m_Instance = obj.AddComponent(typeof(SingleTon)) as SingleTon;
				}

                OnCreateVALRERENGlobalData(m_Instance.gameObject);
            }

            return m_VALRERENGlobalData;
        }
    }

    public static void OnRemoveCharacter()
    {
        m_Brother = null;
        m_CharObject = null;
        m_Instance = null;
        m_VALRERENGlobalData = null;
    }

    // Use this for initialization
	void Awake()
	{
		// Passing the component keeps its whole GameObject alive across scene loads, along with
		// anything added to it, such as a CharacterObject.
		DontDestroyOnLoad(this);
    }

    void OnApplicationQuit()
    {
        m_Brother        = null;
        m_CharObject     = null;
        m_Instance       = null;
        m_VALRERENGlobalData = null;
    }

    public static void OnCreateBrother(GameObject obj)
    {
        if (m_Brother == null)
        {
            m_Brother = new Brother(obj);
        }
    }

    /// <summary>
    /// An existing CharacterObject anywhere in the scene is reused; only a newly added one puts obj
    /// on the OBJECT layer. SetUpInfo runs once per assignment, whether the component was found or
    /// added.
    /// </summary>
    public static void OnCreateCharacter(GameObject obj)
    {
        if (m_CharObject == null)
        {
            m_CharObject = FindObjectOfType(typeof(CharacterObject)) as CharacterObject;
            if (m_CharObject == null)
            {
                m_CharObject = obj.AddComponent(typeof(CharacterObject)) as CharacterObject;

                // 物件使用OBJECT层
                obj.layer = LayerMask.NameToLayer("OBJECT");
            }
            m_CharObject.SetUpInfo();
        }
    }

    public static void OnCreateVALRERENGlobalData(GameObject obj)
    {
        if (m_VALRERENGlobalData == null)
        {
			m_VALRERENGlobalData = new VALRERENGlobalData(obj);
        }
    }

    public ScreenOrientation prevScreen = ScreenOrientation.LandscapeLeft;
    bool m_flagScreenSetting = false;

    void Update()
    {
        // Any non-landscape orientation is reverted to the one recorded in the previous frame,
        // which starts as LandscapeLeft.
        if( Screen.orientation != ScreenOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.LandscapeRight )
        {
            // hopefully this fix the screen issue that keeps forcing the game back into portrait when used with an iPad
            Screen.orientation = prevScreen;
        }


         // The screen then follows the device when it is held in either landscape direction; other
         // device orientations leave the screen unchanged.
         if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft
             && Screen.orientation != ScreenOrientation.LandscapeLeft)
         {
             Screen.orientation = ScreenOrientation.LandscapeLeft;
         }
         else if (Input.deviceOrientation == DeviceOrientation.LandscapeRight
             && Screen.orientation != ScreenOrientation.LandscapeRight)
         {
             Screen.orientation = ScreenOrientation.LandscapeRight;
         }

        // Recorded after the corrections so that the next frame reverts to this value.
        prevScreen = Screen.orientation;
    }
}
