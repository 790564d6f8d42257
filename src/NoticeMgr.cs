using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Queue of timed notices. Type codes (AddNotice's first argument): 0 plain, 1 event, 2 mission,
/// 3 system, 4 brother; the eNT_* codes are the battle-side ones. A notice shows as a sliding
/// RSGuiPopUpNotice, which removes it again when its time is over; while the info screen shows
/// no menu, notices are drawn as text lines instead and age here.
/// </summary>
public class NoticeMgr
{
	public enum eNOTICE_TYPE
	{
		eNOTICE_MSG		= 0,
	}

	public enum eNoticeType
	{
		Normal			= 0,
		System			= 3,
	}

	public const int	eNT_Battle		= 5;
	public const int	eNT_Positive	= 6;
	public const int	eNT_SmallArea	= 7;

	private const int	MAX_SHOW		= 3;

	public bool			m_flagNoticeShow;

	private List<Notice>	m_listNotice = new List<Notice>();
	private uint			m_dwNextID = 1;

	public void AddNotice( int nType, uint dwRefID, string szContent, float fDisplayTime )
	{
		m_listNotice.Add( new Notice( m_dwNextID++, (byte)nType, dwRefID, string.Empty, szContent, fDisplayTime ) );
	}

	public void RemoveNotice( uint dwID )
	{
		Notice pNotice = m_listNotice.Find( p => p.m_dwID == dwID );
		if( pNotice == null )
			return;

		pNotice.OnRemove();
		m_listNotice.Remove( pNotice );
		m_flagNoticeShow = m_listNotice.Exists( p => p.m_RSGuiNotice != null );
	}

	public int GetCount()
	{
		return m_listNotice.Count;
	}

	/// <summary>
	/// Shows the oldest notices as popups, stacked from the top, sliding in from the left.
	/// </summary>
	public void OnNoticeDisplay( GameObject pOwner )
	{
		for( int i = 0; i < m_listNotice.Count && i < MAX_SHOW; ++i )
		{
			if( m_listNotice[i].m_RSGuiNotice == null )
				m_listNotice[i].OnDisplay( pOwner, new Vector3( -0.3f, GetSlotY( i ), 0f ) );
		}
		m_flagNoticeShow = m_listNotice.Count > 0;
	}

	/// <summary>
	/// Moves the shown popups up into the slots freed by removed notices.
	/// </summary>
	public void OnFixedUpdate()
	{
		for( int i = 0; i < m_listNotice.Count && i < MAX_SHOW; ++i )
		{
			RSGuiPopUpNotice pPopup = m_listNotice[i].m_RSGuiNotice;
			if( pPopup == null )
				continue;

			Vector3 vPos = pPopup.transform.position;
			vPos.y = GetSlotY( i );
			pPopup.transform.position = vPos;

			Rect rt = pPopup.m_Rect;
			rt.y = Screen.height - vPos.y * Screen.height - pPopup.m_fHeight;
			pPopup.m_Rect = rt;
		}
	}

	/// <summary>
	/// Called from OnGUI: draws the notices without a popup as lines at the top of the screen and
	/// ages them once a frame (on repaint).
	/// </summary>
	public void OnNoticeChatDisplay()
	{
		bool flagRepaint = Event.current != null && Event.current.type == EventType.Repaint;
		float fY = GlobalData.CalScreenHeight(60);
		for( int i = m_listNotice.Count - 1; i >= 0; --i )
		{
			Notice pNotice = m_listNotice[i];
			if( pNotice.m_RSGuiNotice != null )
				continue;

			if( flagRepaint )
			{
				pNotice.m_fCurTime += Time.deltaTime;
				if( pNotice.m_fCurTime > pNotice.m_fDisplayTime )
				{
					m_listNotice.RemoveAt( i );
					continue;
				}
			}
			GUI.Label( new Rect( GlobalData.CalScreenWidth(200), fY, GlobalData.CalScreenWidth(400), GlobalData.CalScreenHeight(24) ), pNotice.m_szContent, GlobalData.GetGUIStyle( eGUIStyle.Text3 ) );
			fY += GlobalData.CalScreenHeight(24);
		}
	}

	// Viewport height of a slot; the first popup's top sits 10 units below the screen top.
	private float GetSlotY( int nSlot )
	{
		return 0.77f - nSlot * 0.22f;
	}
}

public static class GeneralNoticeMgr
{
	public enum GeneralNoticeType
	{
		eGNT_GuildConnect = 3,
	}
}

public static class GameWallMgr
{
	public enum eStep
	{
		eStep_Originate = 0,
	}
}
