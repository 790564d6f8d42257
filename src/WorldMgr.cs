/*
 * Describes selectable servers as World records, each carrying a status text and list-row
 * rectangles. WorldMgr keeps them in an ArrayList that is searched linearly by world ID.
 */
using System.Collections;
using UnityEngine;

public class World
{
	public byte					m_bWorldID;					// μλ² ID
	public string				m_szWorldName;				// μλ²μ΄λ¦
	public byte					m_bOnLineStatus;			// μΌλ° or νΌμ¦
	public string				m_szOnLineStatus;			// λ¬Έμμ΄ μΌλ° or νΌμ¦
	public ushort				m_wPlayerCount;				// μ ν μμ
	public bool					m_flagExistBrother;			// μ 저μ‘΄μ¬μ”¨
	public Rect					m_RectWorldSelectList;
	public Rect					m_RectWorldName;
	public Rect					m_RectWorldStatus;
	public Rect					m_RectWorldBrother;
	public CommentMgr			m_CommentMgr;

	public World(byte bWorldID, string szWorldName, byte bOnLineStatus, ushort wPlayerCount, bool flagExistBrother)
	{
		m_bWorldID				= bWorldID;
		m_szWorldName			= szWorldName;

		m_bOnLineStatus			= bOnLineStatus;
		
		// Only status 0 and 1 get a text. Any other value leaves m_szOnLineStatus null.
		if (0 == bOnLineStatus)
		{
			m_szOnLineStatus	= StringData.GetStringData(StringData.World_0); // "μΌλ°"
		}
		else if (1 == bOnLineStatus)
		{
			m_szOnLineStatus	= StringData.GetStringData(StringData.World_1); // "νΌμ¦";
		}

		m_wPlayerCount			= wPlayerCount;
		m_flagExistBrother		= flagExistBrother;
	}

	/// <summary>
	/// UIλ₯Ό κ΅¬ν©λλ€.
	/// </summary>
	/// <param name="fPosY"></param>
	public void SetUIData(float fPosY)
	{
		// Rows sit at fPosY in reference units converted by CalScreenWidth and CalScreenHeight.
		// The brother icon is a 60×60 square at x 220, 8 below the row top.
		m_RectWorldSelectList = new Rect(GlobalData.CalScreenWidth(0),
				GlobalData.CalScreenHeight(fPosY),
				GlobalData.CalScreenWidth(280),
				GlobalData.CalScreenHeight(70));

		m_RectWorldName = new Rect(GlobalData.CalScreenWidth(32),
				GlobalData.CalScreenHeight(fPosY),
				GlobalData.CalScreenWidth(150),
				GlobalData.CalScreenHeight(70));

		m_RectWorldStatus	= new Rect(GlobalData.CalScreenWidth(98),
				GlobalData.CalScreenHeight(fPosY),
				GlobalData.CalScreenWidth(150),
				GlobalData.CalScreenHeight(70));

		m_RectWorldBrother	= new Rect(GlobalData.CalScreenWidth(220),
				GlobalData.CalScreenHeight(fPosY+8),
				GlobalData.CalScreenWidth(60),
				GlobalData.CalScreenHeight(60));
	}	
}

// νμ΄λ¨Έ
public class WorldMgr
{
	private	ArrayList			m_listData;							// μ¬λ½λ‘ _listDataλ₯Ό μ μ₯ν λ©μ€

	public WorldMgr()
	{
		m_listData			= new ArrayList();
	}

	// μλ² μ»κΈ°
	public World GetWorld(byte bWorldID)
	{
		// Returns the first match, so when IDs repeat, later worlds cannot be reached here.
		for (byte cnt = 0; cnt < m_listData.Count; ++cnt)
		{
			World pWorld = (World)m_listData[cnt];
			if (bWorldID == pWorld.m_bWorldID)
			{
				return pWorld;
			}
		}

		return null;
	}

	// μλ² μΆκ°
	public void AddWorld(World pWorld)
	{
		// No duplicate check: adding a world whose ID is already present keeps both.
		m_listData.Add(pWorld);
	}

	// μλ² μ­μ 
	public World RemoveWorld(byte bWorldID)
	{
		// Removes only the first world with that ID and returns it, or returns null when none
		// matches.
		World pWorld = GetWorld(bWorldID);
		if (null != pWorld)
		{
			m_listData.Remove(pWorld);
		}

		return pWorld;
	}

	// μλ² λͺ¨λ μ­μ 
	public void RemoveAll()
	{
		m_listData.Clear();
	}

	// μ μ μλ² μΈμ
	public int GetCount()
	{
		return m_listData.Count;
	}

	// _listData
	public ArrayList GetList()
	{
		// Returns the internal list itself, so changes made through it alter the manager's
		// contents.
		return m_listData;
	}
}
