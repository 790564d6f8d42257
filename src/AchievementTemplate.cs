/*
 * Holds one achievement row: its ID, text, two condition/value pairs, a completion target, points,
 * rewards and a title color, plus three label styles for drawing the title. SetUpInfo fills the
 * fields from a string row, derives m_Difficulty from the points, and then calls AfterLoadXml.
 * AfterLoadXml turns the stored 0–1 color floats into centered, left and right GUIStyles that
 * share the global font. XML skips those styles, so AfterLoadXml must also run after the object is
 * deserialized. OnDrawTitle picks a style through GetStyle and draws the title with it.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

public class AchievementTemplate : CLoadXmlDataInterface<AchievementTemplate>
{
	public ushort m_wID;							// 업적 번호
	public string m_szTitleName;					// 타이틀명
	public string m_szDescription;					// 설명

	public ushort m_wAchievementType;				// 업적 타입

	public byte m_bConditionTyp1;					// 업적 달성 조건1
	public ulong m_biCondition1;					// 업적 달성 조건1의 Value

	public byte m_bConditionTyp2;					// 업적 달성 조건2
	public ulong m_biCondition2;					// 업적 달성 조건2의 Value

	public ulong m_biCompleteValue;					// 업적 달성값
	
	public int m_dwAchievementPoint;				// 업적 점수
	public int m_dwRewardGold;						// 보상 골드
	public int m_dwRewardItemID1;					// 보상 아이템	ID1
	public int m_dwRewardItemID2;					// 보상 아이템	ID2

	/// <summary>
	/// Derived in SetUpInfo from m_dwAchievementPoint; it is not read from the row.
	/// </summary>
	public Difficulty m_Difficulty;
	
	/// <summary>
	/// Values start at 1, so the default 0 matches no named member; MAX equals 6.
	/// </summary>
	public enum Difficulty
	{
		Easy			= 1, 
		EasyNormal		= 2, 
		Normal			= 3, 
		HardNormal		= 4, 
		Hard			= 5, 
		MAX,
	};

	/// <summary>
	/// Stored as fractions of 255 so they can go straight into Color; a row value of 128 becomes
	/// about 0.502.
	/// </summary>
	public float			m_fColorRed;			//폰트색상(red) 1.0(255) 
	public float			m_fColorGreen;			//폰트색상(green) 1.0(255) 
	public float			m_fColorBlue;			//폰트색상(blue) 1.0(255) 

    /// <summary>
    /// Excluded from XML and rebuilt by AfterLoadXml, so these stay null until it runs.
    /// </summary>
    [XmlIgnore]
	public GUIStyle			m_CenterStyle = null;
    [XmlIgnore]
	public GUIStyle			m_LeftStyle	= null;
    [XmlIgnore]
	public GUIStyle			m_RightStyle= null;

	public AchievementTemplate()
	{
		m_wID					= 0;
		m_wAchievementType		= 0;
		m_bConditionTyp1		= 0;
		m_biCondition1			= 0;
		m_bConditionTyp2		= 0;
		m_biCondition2			= 0;
		m_biCompleteValue		= 0;
		m_dwAchievementPoint	= 0;
		m_dwRewardGold			= 0;
		m_dwRewardItemID1		= 0;
		m_dwRewardItemID2		= 0;
		m_fColorRed				= 0.0f;
		m_fColorGreen			= 0.0f;
		m_fColorBlue			= 0.0f;
	}

	/// <summary>
	/// Needs at least 16 entries; index 0 is not read because the ID arrives as wID. Convert.ToByte
	/// throws for color values above 255, and the Convert calls throw on non-numeric text.
	/// </summary>
	public void SetUpInfo(ushort wID, string[] strData)
	{
		m_wID					= wID;
		m_szTitleName			= strData[1];
		m_szDescription			= strData[2];
		m_wAchievementType		= Convert.ToUInt16	(strData[3]);
		m_bConditionTyp1		= Convert.ToByte	(strData[4]);
		m_biCondition1			= Convert.ToUInt64	(strData[5]);
		m_bConditionTyp2		= Convert.ToByte	(strData[6]);
		m_biCondition2			= Convert.ToUInt64	(strData[7]);
		m_biCompleteValue		= Convert.ToUInt64	(strData[8]);
		m_dwAchievementPoint	= Convert.ToInt32	(strData[9]);
		m_dwRewardGold			= Convert.ToInt32	(strData[10]);
		m_dwRewardItemID1		= Convert.ToInt32	(strData[11]);
		m_dwRewardItemID2		= Convert.ToInt32	(strData[12]);
		byte red				= Convert.ToByte	(strData[13]);
		byte green				= Convert.ToByte	(strData[14]);
		byte blue				= Convert.ToByte	(strData[15]);
		m_fColorRed				= (float)red / 255.0f;		//Red 
		m_fColorGreen			= (float)green / 255.0f;	//Green
		m_fColorBlue			= (float)blue / 255.0f;		//Blue

		// Points map to difficulty in steps of ten: 0–10 Easy, 11–20 EasyNormal, 21–30 Normal,
		// 31–40 HardNormal, 41–50 Hard. Negative points and anything above 50 also land on Hard,
		// e.g. 75 gives Hard.
		if(0 <= m_dwAchievementPoint && m_dwAchievementPoint <= 10)
		{
			m_Difficulty = Difficulty.Easy;
		}
		else if(10 < m_dwAchievementPoint && m_dwAchievementPoint <= 20)
		{
			m_Difficulty = Difficulty.EasyNormal;
		}
		else if(20 < m_dwAchievementPoint && m_dwAchievementPoint <= 30)
		{
			m_Difficulty = Difficulty.Normal;
		}
		else if(30 < m_dwAchievementPoint && m_dwAchievementPoint <= 40)
		{
			m_Difficulty = Difficulty.HardNormal;
		}
		else if(40 < m_dwAchievementPoint && m_dwAchievementPoint <= 50)
		{
			m_Difficulty = Difficulty.Hard;
		}
		else
		{
			m_Difficulty = Difficulty.Hard;
		}

		// The styles read the colors set above, so this call must come after them.
		AfterLoadXml();
	}

	/// <summary>
	/// Any anchor other than the three middle ones, such as UpperLeft, falls back to the centered
	/// style.
	/// </summary>
	public GUIStyle GetStyle(TextAnchor align)
	{
		if(align == TextAnchor.MiddleCenter)
		{
			return m_CenterStyle;
		}
		else if(align == TextAnchor.MiddleLeft)
		{
			return m_LeftStyle;
		}
		else if(align == TextAnchor.MiddleRight)
		{
			return m_RightStyle;
		}

		return m_CenterStyle;
	}

	public void OnDrawTitle(Rect rect, TextAnchor align)
	{
		GUI.Label(rect, m_szTitleName, GetStyle(align));
	}

	/// <summary>
	/// Loads the shared font on demand so the styles do not take a null font; each call replaces
	/// all three styles with new objects.
	/// </summary>
	public void AfterLoadXml()
	{
		if(GlobalData.g_RSFont == null)
		{
			GlobalData.OnLoadTextFont();
		}

		//GUI Style 설정 
		m_CenterStyle							= new GUIStyle();
		m_CenterStyle.font						= GlobalData.g_RSFont;
		m_CenterStyle.alignment					= TextAnchor.MiddleCenter;
		m_CenterStyle.normal.textColor			= new Color(m_fColorRed, m_fColorGreen, m_fColorBlue);

		m_LeftStyle								= new GUIStyle();
		m_LeftStyle.font						= GlobalData.g_RSFont;
		m_LeftStyle.alignment					= TextAnchor.MiddleLeft;
		m_LeftStyle.normal.textColor			= new Color(m_fColorRed, m_fColorGreen, m_fColorBlue);
		
		m_RightStyle							= new GUIStyle();
		m_RightStyle.font						= GlobalData.g_RSFont;
		m_RightStyle.alignment					= TextAnchor.MiddleRight;
		m_RightStyle.normal.textColor			= new Color(m_fColorRed, m_fColorGreen, m_fColorBlue);
	}
}
