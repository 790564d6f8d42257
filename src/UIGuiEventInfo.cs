/*
 * Precomputes what the schedule screen needs to draw one event row. GuiEventData's constructor
 * lays out four rectangles along the row at fPosY and formats the start time. If the event has a
 * reward template, it also turns the template's five stat values into signed strings, each paired
 * with a GUIStyle, builds the exp and gold text, and takes an item icon from the event's mission.
 * CourseSchedule is a plain holder for a course row's rectangles, three icon sprites and its
 * CourseTemplate.
 */
using System;
using UnityEngine;

////////////////////////////////////////////////////
// 스케쥴 상세 이벤트 정보
public class GuiEventData 
{
    public const int CONST_AR_COUNT = 5;
	public Event m_pEvent;
	public Rect m_RectEventList;
	public Rect m_RectEventTime;
	public Rect m_RectEventText;
	public Rect m_RectEventType;
	public VALRERENSprite[] m_RewardItemTexture;
	public Rect[] m_RectRewardItem;
	public string m_szEventRewardExp;
	public string m_szEventRewardGold;
	public string m_szEventTime;
	public string m_szEventDetailReward1;
	public string m_szEventDetailReward2;
	public string[] m_szArrReward;
	public GUIStyle[] m_RewardStyle;
	
	public GuiEventData(Event pEvent, float fPosY)
	{
		m_pEvent = pEvent;
		// All four rectangles share the top fPosY and the 39-unit height. Across the 262-unit row,
		// time starts at 5, text at 55 and type at 215, and the type box is inset 5 from the top
		// and only 29 tall.
		m_RectEventList = new Rect(GlobalData.CalScreenWidth( 0.0f ), GlobalData.CalScreenHeight( fPosY ), GlobalData.CalScreenWidth( 262.0f ), GlobalData.CalScreenHeight( 39.0f ));
		m_RectEventTime = new Rect(GlobalData.CalScreenWidth( 5.0f ), GlobalData.CalScreenHeight( fPosY ), GlobalData.CalScreenWidth( 40.0f ), GlobalData.CalScreenHeight( 39.0f ));
		m_RectEventText = new Rect(GlobalData.CalScreenWidth( 55.0f ), GlobalData.CalScreenHeight( fPosY ), GlobalData.CalScreenWidth( 160.0f ), GlobalData.CalScreenHeight( 39.0f ));		
		m_RectEventType = new Rect(GlobalData.CalScreenWidth( 215.0f ), GlobalData.CalScreenHeight( fPosY + 5.0f ), GlobalData.CalScreenWidth( 42.0f ), GlobalData.CalScreenHeight( 29.0f ));
		
		// Hour and minute are joined as plain numbers, so 14 and 30 give "14:30".
		m_szEventTime = pEvent.m_StartTime.m_wHour + ":" + pEvent.m_StartTime.m_wMinute;
		
		EventRewardTemplate pEventTemplate = GlobalData.g_EventRewardTemplateMgr.GetEventRewardTemplate( pEvent.m_wEventID );
		if( pEventTemplate == null )
		{
			return;
		}
		m_szArrReward = new string[CONST_AR_COUNT];
		m_szArrReward[0] = pEventTemplate.m_wHappy.ToString();
		m_szArrReward[1] = pEventTemplate.m_wAnnoy.ToString();
		m_szArrReward[2] = pEventTemplate.m_wAtkPwr.ToString();
		m_szArrReward[3] = pEventTemplate.m_wAngel.ToString();
		m_szArrReward[4] = pEventTemplate.m_wDevil.ToString();	
		m_RewardStyle = new GUIStyle[CONST_AR_COUNT];
		// Each value's sign picks its style and prefix. 3 gets Text32 and "+", then becomes "+3"
		// below; -2 gets Text9 and "", so ToString supplies "-2"; 0 gets Text20 and ends as "0".
		for(int i=0;i<CONST_AR_COUNT;i++)
		{
			int nValue = 0;
			try
			{
				nValue = Convert.ToInt32(m_szArrReward[i]);
			}catch(Exception)
			{
				continue;
			}
			if( nValue < 0 )
			{
				m_RewardStyle[i] = GlobalData.GetGUIStyle(eGUIStyle.Text9);
				m_szArrReward[i] = "";
			}
			else if( nValue > 0 )
			{
				m_RewardStyle[i] = GlobalData.GetGUIStyle(eGUIStyle.Text32);
				m_szArrReward[i] = "+";	
			}
			else
			{
				m_RewardStyle[i] = GlobalData.GetGUIStyle(eGUIStyle.Text20);
				m_szArrReward[i] = "";
			}
		}
		m_szArrReward[0] += pEventTemplate.m_wHappy.ToString();
		m_szArrReward[1] += pEventTemplate.m_wAnnoy.ToString();
		m_szArrReward[2] += pEventTemplate.m_wAtkPwr.ToString();
		m_szArrReward[3] += pEventTemplate.m_wAngel.ToString();
		m_szArrReward[4] += pEventTemplate.m_wDevil.ToString();
		
		uint dwExp = pEvent.m_dwExp;
		uint dwGold = pEvent.m_dwMoney;
		m_szEventDetailReward2 = string.Empty;
		m_RewardItemTexture = new VALRERENSprite[1];
		if( m_pEvent.m_dwMissionID > 0 )
		{
			Mission pMission = SingleTon.m_Brother.m_MissionMgr.GetMission( m_pEvent.m_dwMissionID );
			if( pMission != null )
			{
				if( pMission.m_wRefItemID > 0 )
				{			
					ItemTemplate pItemTemplate = GlobalData.g_ItemTemplateMgr.GetItemTemplate( pMission.m_wRefItemID );
					// The icon sprite is loaded on first use and then kept on the item template
					// for later rows.
					if( pItemTemplate.m_sptIconTexture == null )
					{
						pItemTemplate.OnIconLoad( pItemTemplate.m_szIconName );	
					}
					m_RewardItemTexture[0] = pItemTemplate.m_sptIconTexture;
				}
			}
		}	
		m_szEventDetailReward1 = "Exp+" + dwExp.ToString();
		m_szEventDetailReward2 += GlobalData.CalGoldComma( dwGold );
		
		m_RectRewardItem = new Rect[4];
	}
	
	public void SetRectRewardItem( byte bIndex, Rect pRect )
	{
		// m_szArrReward is set only when a reward template was found, which is the same path that
		// allocates the four-slot m_RectRewardItem, so it marks that the array exists; bIndex must
		// be 0 to 3.
		if( m_szArrReward == null )
		{
			return;	
		}
		m_RectRewardItem[bIndex] = pRect;
	}
}

public class CourseSchedule
{
    public Rect m_RectCourseList;
	public Rect m_RectCourseListName;
	public Rect m_RectCourseListIcon1;
	public Rect m_RectCourseListIcon2;
	public Rect m_RectCourseListIcon3;	
	public VALRERENSprite m_TexCourseIcon1;
	public VALRERENSprite m_TexCourseIcon2;
	public VALRERENSprite m_TexCourseIcon3;	
	public CourseTemplate m_pCourseTemplate;
	
	public CourseSchedule()
	{
		
	}
}
