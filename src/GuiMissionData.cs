/*
 * Builds the display data for one mission row in a list: screen rectangles laid out from a
 * vertical offset, plus a title, a level and three reward texts read from a Mission and an NPC
 * template. The constructor fills everything once, SetMissionRewardDisplay can later refresh the
 * reward texts and portrait from the same Mission, and getPositionRect picks one of four reward
 * icon slots by how many are visible. Element and TempleElement missions take the portrait from
 * template 500 and the name from the elder object. Other missions look up the NPC by the mission's
 * target ID, falling back to template 500 and a stock name.
 */
using UnityEngine;
using System;

public class GuiMissionData  {

	// 퀘스트 정보
	public Mission		m_pMission;
	
	public Texture2D	m_CharTexture;
	public Rect 		m_RectList;
	public Rect 		m_RectLevelGapIcon;
	public Rect 		m_RectName;
	public Rect 		m_RectResult;
	public Rect 		m_RectIcon2;
	public Rect 		m_RectIcon3;	
	public Rect 		m_RectIcon4;	
	public Rect 		m_RectIcon1;
	public Rect			m_RectNew;
	
	public string		m_szName;
	public string		m_szLevel;
	public string		m_szInfoArt;
	/// <summary>
	/// Reward texts in fixed order: [0] AP cost, [1] experience, [2] gold with comma grouping.
	/// </summary>
	public string[]		m_szInfoText = new string[3];
	
	bool				m_flagNew;
	
	/// <summary>
	/// Copied from the mission on every path except the element path of the constructor, where
	/// index 1 is computed from the level instead.
	/// </summary>
	uint				m_dwExp;

	/// <summary>
	/// fPos is the row's vertical offset in base units; each rect adds a fixed offset before
	/// CalScreenHeight scales it, so fPos 100 puts the name at base 105 and the icons at 113.
	/// </summary>
	public GuiMissionData(Mission pMission, float fPos)
	{
		m_pMission = pMission;

		m_RectList 		  = new Rect(GlobalData.CalScreenWidth(20),  GlobalData.CalScreenHeight(fPos + 8), GlobalData.CalScreenWidth(262), GlobalData.CalScreenHeight(39));
		m_RectLevelGapIcon = new Rect(GlobalData.CalScreenWidth(20),  GlobalData.CalScreenHeight(fPos + 8 + 8), GlobalData.CalScreenWidth(24), GlobalData.CalScreenHeight(22));
		m_RectName        = new Rect(GlobalData.CalScreenWidth(50),  GlobalData.CalScreenHeight(fPos - 3 + 8), GlobalData.CalScreenWidth(250), GlobalData.CalScreenHeight(39));
		m_RectResult         = new Rect(GlobalData.CalScreenWidth(130), GlobalData.CalScreenHeight(fPos + 8), GlobalData.CalScreenWidth(38), GlobalData.CalScreenHeight(38));
		
		// Four reward icon slots 40 base units apart (x 120, 160, 200, 240), each 42 wide.
		m_RectIcon1       = new Rect(GlobalData.CalScreenWidth(120), GlobalData.CalScreenHeight(fPos + 5 + 8), GlobalData.CalScreenWidth(42), GlobalData.CalScreenHeight(29));
		m_RectIcon2       = new Rect(GlobalData.CalScreenWidth(160), GlobalData.CalScreenHeight(fPos + 5 + 8), GlobalData.CalScreenWidth(42), GlobalData.CalScreenHeight(29));
		m_RectIcon3       = new Rect(GlobalData.CalScreenWidth(200), GlobalData.CalScreenHeight(fPos + 5 + 8), GlobalData.CalScreenWidth(42), GlobalData.CalScreenHeight(29));
		m_RectIcon4       = new Rect(GlobalData.CalScreenWidth(240), GlobalData.CalScreenHeight(fPos + 5 + 8), GlobalData.CalScreenWidth(42), GlobalData.CalScreenHeight(29));
		
		m_RectNew         = new Rect(GlobalData.CalScreenWidth(0),   GlobalData.CalScreenHeight(fPos), GlobalData.CalScreenWidth(40), GlobalData.CalScreenHeight(37));
		
		// 제목 세팅 (npc 이름 or 캐릭터의 이름 or 시련퀘)
		if(m_pMission.m_bTargetType == (byte)MissionTarget.Element || m_pMission.m_bTargetType == (byte)MissionTarget.TempleElement)
		{
			// The name comes from the elder object when there is one.
			if( m_pMission.m_pElderObject != null )
				m_szName 	  = m_pMission.m_pElderObject.m_szName;			
			
			// Shows the higher of the two levels: an elder at 12 with the mission at 10 gives "
			// [Lv.12]". With no elder, the mission level is used.
			if( m_pMission.m_pElderObject != null && m_pMission.m_pElderObject.m_wLevel > m_pMission.m_wLevel )
			{
				m_szLevel  = " [Lv." + m_pMission.m_pElderObject.m_wLevel + "]";
			}
			else
			{
				m_szLevel  = " [Lv." + m_pMission.m_wLevel + "]";
			}

			
			m_szInfoArt       = StringData.GetStringData(StringData.UIMission_0);
			m_szInfoText[0]   = ((int)(m_pMission.m_pMissionTemplate.m_wUseAp)).ToString();
			// Experience here is derived from the level, not from m_dwExp: level 10 gives "70".
			m_szInfoText[1]   = (7u * m_pMission.m_wLevel).ToString();
			m_szInfoText[2]   = GlobalData.CalGoldComma(m_pMission.m_dwMoney);
			
			NpcTemplate npcMale = GlobalData.g_NpcTemplateMgr.GetNpcTemplate((ushort)500);
			m_CharTexture   = npcMale.m_pTexture;
		}
		else 
		{
			// The target ID is cut to 16 bits to serve as an NPC template ID.
			NpcTemplate npc = GlobalData.g_NpcTemplateMgr.GetNpcTemplate((UInt16)m_pMission.m_dwTargetID);
			
			if( npc != null )
			{
				m_CharTexture     = npc.m_pTexture;
				m_szName          = npc.m_szName;
				m_szLevel         = " [Lv." + m_pMission.m_wLevel + "]";
				m_szInfoArt       = StringData.GetStringData(StringData.UIMission_0);
				m_szInfoText[0]   = ((int)(m_pMission.m_pMissionTemplate.m_wUseAp)).ToString();
				m_dwExp           = m_pMission.m_dwExp;				
				m_szInfoText[1]   = m_dwExp.ToString();
				m_szInfoText[2]   = GlobalData.CalGoldComma(m_pMission.m_dwMoney);
			}
			else
			{
				// When no template matches the target, the portrait comes from template 500 and
				// the name from a stock string.
				npc = GlobalData.g_NpcTemplateMgr.GetNpcTemplate((ushort)500);
				
				m_CharTexture     = npc.m_pTexture;
                m_szName          = StringData.GetStringData( StringData.UIMission_1 );
				m_szLevel         = " [Lv." + m_pMission.m_wLevel + "]";
				m_szInfoArt       = StringData.GetStringData(StringData.UIMission_0);
				m_szInfoText[0]   = ((int)(m_pMission.m_pMissionTemplate.m_wUseAp)).ToString();
				m_dwExp           = m_pMission.m_dwExp;				
				m_szInfoText[1]   = m_dwExp.ToString();
				m_szInfoText[2]   = GlobalData.CalGoldComma(m_pMission.m_dwMoney);			
			}
		}
	}

	// 화면에 보여지는 것에 따른 리워드 포지션
	public Rect getPositionRect(int nVisibleCount)
	{
		// Count 0 gives the rightmost slot (Icon4, x 240) and 3 the leftmost (Icon1, x 120), so
		// slots fill right to left.
		switch(nVisibleCount)
		{
			case 0:	
				return m_RectIcon4;
			case 1:	
				return m_RectIcon3;
			case 2:	
				return m_RectIcon2;
			case 3:	
				return m_RectIcon1;
		}
		
		// Any other count, including negatives and values of 4 or more, falls back to the
		// rightmost slot.
		return m_RectIcon4;
	}
	
	
	// 보상 
	public void SetMissionRewardDisplay()
	{
		// Unlike the constructor, this path leaves the name and level untouched and shows m_dwExp
		// as the experience instead of 7 times the level.
		if(m_pMission.m_bTargetType == (byte)MissionTarget.Element || m_pMission.m_bTargetType == (byte)MissionTarget.TempleElement)
		{
			
			m_szInfoArt       = StringData.GetStringData(StringData.UIMission_0);
			m_szInfoText[0]   = ((int)(m_pMission.m_pMissionTemplate.m_wUseAp)).ToString();
			m_dwExp           = m_pMission.m_dwExp;
			m_szInfoText[1]   = m_dwExp.ToString();
			m_szInfoText[2]   = GlobalData.CalGoldComma(m_pMission.m_dwMoney);
			
			NpcTemplate npcMale = GlobalData.g_NpcTemplateMgr.GetNpcTemplate((ushort)500);
			// The portrait is replaced only when template 500 exists; otherwise the earlier
			// texture stays.
			if( npcMale != null ) {
				m_CharTexture   = npcMale.m_pTexture;
			}	
		}
		else 
		{
			NpcTemplate npc = GlobalData.g_NpcTemplateMgr.GetNpcTemplate((UInt16)m_pMission.m_dwTargetID);
			if( npc != null )
			{
				m_CharTexture     = npc.m_pTexture;
				m_szName          = npc.m_szName;
				m_szLevel         = " [Lv." + m_pMission.m_wLevel + "]";
				m_szInfoArt       = StringData.GetStringData(StringData.UIMission_0);
				m_szInfoText[0]   = ((int)(m_pMission.m_pMissionTemplate.m_wUseAp)).ToString();
				m_dwExp           = m_pMission.m_dwExp;	
				
				m_szInfoText[1]   = m_dwExp.ToString();
				m_szInfoText[2]   = GlobalData.CalGoldComma(m_pMission.m_dwMoney);
			}
			else
			{
				npc = GlobalData.g_NpcTemplateMgr.GetNpcTemplate((ushort)500);

				// If template 500 is also missing, nothing is changed and the previous texts and
				// portrait stay.
				if( npc != null ) {
					m_CharTexture     = npc.m_pTexture;
					m_szName          = StringData.GetStringData(StringData.UIMission_1);
					m_szLevel         = " [Lv." + m_pMission.m_wLevel + "]";
					m_szInfoArt       = StringData.GetStringData(StringData.UIMission_0);
					m_szInfoText[0]   = ((int)(m_pMission.m_pMissionTemplate.m_wUseAp)).ToString();
					m_dwExp           = m_pMission.m_dwExp;				
					
					m_szInfoText[1]   = m_dwExp.ToString();
					m_szInfoText[2]   = GlobalData.CalGoldComma(m_pMission.m_dwMoney);
				}
			}
		}
	}
}
