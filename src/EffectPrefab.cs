/*
 * Loads one effect prefab from an asset bundle on demand and keeps its instance hidden at a fixed
 * home or battle position until Play shows it and Stop destroys it.
 */
using UnityEngine;

class EffectPrefab : MonoBehaviour
{
	private string m_szPrefab;
	public GameObject m_pPrefab;

	private Vector3 m_vPosBattle = new Vector3(0.0f, 5.36872f, 0.6255062f);
	private Vector3 m_vPosHome = new Vector3(0.0f, 5.36872f, -6.093336f);

	/// <summary>
	/// Loads only when a name is set and no instance exists, so calling setEffect with a new name
	/// does not replace a loaded instance. A failed load also destroys this component.
	/// </summary>
	void LoadPrefab(bool bHome = false)
	{
		if(m_szPrefab != null && m_pPrefab == null)
		{
			try
			{
				Object pPrefab = AssetBundleModule.Load("Effect/Prefab/" + m_szPrefab, typeof(GameObject)) as GameObject;
				m_pPrefab = Instantiate( pPrefab ) as GameObject;
				m_pPrefab.active = false;

				if(bHome)
				{
					m_pPrefab.transform.position = m_vPosHome;
				}
				else
				{
					m_pPrefab.transform.position = m_vPosBattle;
				}
			}
			catch(System.Exception _pException)
			{
				DestroyPrefab();
			}
		}
	}

	public bool setEffect(string szPrefabName, bool bHome = false)
	{
		m_szPrefab = szPrefabName;
		LoadPrefab(bHome);
		return true;
	}

	public void Play()
	{
		if (null != m_pPrefab)
		{
			if (false == m_pPrefab.active)
			{
				m_pPrefab.active = true;
			}
		}
		else
		{
			LoadPrefab();
			if (null != m_pPrefab)
			{
				m_pPrefab.active = true;
			}
		}
	}

	/// <summary>
	/// Destroy finishes at the end of the frame. After that m_pPrefab compares equal to null, so
	/// the next Play loads a new instance at the battle position.
	/// </summary>
	public void Stop()
	{
		if (null != m_pPrefab)
		{
			m_pPrefab.active = false;
			Destroy(m_pPrefab);
		}
	}

	void Awake()
	{

	}

	void Start()
	{

	}


	// Update is called once per frame
	void Update ()
	{
	}

	void FixedUpdate()
	{

	}

	public void DestroyPrefab()
	{
		Destroy(m_pPrefab);
		Destroy(this);
	}
}
