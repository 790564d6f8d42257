/*
 * Holds one timed notice and owns the popup object that shows it. OnDisplay creates the popup on
 * first use; later calls only move and reactivate it. OnHide deactivates the popup, and OnRemove
 * schedules its destruction.
 */
using UnityEngine;

public class Notice
{
	public uint						m_dwID;
	public byte						m_bType;
	public uint						m_dwRefID;// ObjectID
	public string					m_szName;
	public string					m_szContent;
	public float					m_fDisplayTime;
	public float					m_fCurTime;

	// delegate display
	public RSGuiPopUpNotice			m_RSGuiNotice;

	//////////////////////////////////////////////////////////////////////
	// constructor
	public Notice( uint dwID, byte bType, uint dwRefID, string szName, string szContent, float fDisplayTime )
	{
		m_dwID				= dwID;
		m_bType				= bType;
		m_dwRefID			= dwRefID;
		m_szName			= szName;
		m_szContent			= szContent;
		
		m_fDisplayTime		= fDisplayTime;
		m_fCurTime			= 0;
		m_RSGuiNotice		= null;
	}
	
	public void OnDisplay( GameObject pGameObject, Vector3 vPos )
	{
		if( m_RSGuiNotice == null )
		{
			// The popup is created at zero scale and is given this notice and the passed object
			// through SetUpInfo.
			GameObject pgo = new GameObject( "notice_" + m_dwID );// 새로 만들고 넣어주고
			m_RSGuiNotice = pgo.AddComponent<RSGuiPopUpNotice>();
			// PositionSetting
			pgo.transform.position			= vPos;
			pgo.transform.localScale		= new Vector3( 0, 0, 0 );
			
			m_RSGuiNotice.SetUpInfo( this, pGameObject, null, true );
		}
		else
		{
			m_RSGuiNotice.gameObject.transform.position = vPos;
			m_RSGuiNotice.gameObject.active = true;
		}
	}

	public void OnHide()
	{
		if( m_RSGuiNotice != null )
		{
			m_RSGuiNotice.gameObject.active = false;
		}
	}

	public void OnRemove()
	{
		if( m_RSGuiNotice != null )
		{
			// Destruction is delayed by 0.05 seconds rather than done at once.
			GameObject.Destroy( m_RSGuiNotice.gameObject, 0.05f );
		}
	}
}
