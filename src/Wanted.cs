/*
 * Holds one wanted entry read from a Packet, together with the registrations made against it, and
 * lays out the screen rectangles used to draw it. GetInfoPacket fills both the header fields and
 * m_listRegister, while GetShortInfoPacket fills only the header. The two query methods compare
 * registrations with SingleTon.MyChar.m_dwObjectID.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class Wanted
{
	public	uint					m_dwID;					// μσΑ­ ID
	public  uint					m_dwObjectID;			// λ©μ€ν° ID
	public	string					m_szName;				// κ³νμ
	public  ushort					m_wLevel;
	public	ushort					m_wFame;				// μΆ©μ±λ
	public	ushort					m_wKillCount;
	public	ushort					m_wDeathCount;
	public  uint					m_dwMoney;
	public  uint					m_dwExp;
	public  ushort					m_wCount;				// μ’μμμ
	public  ushort					m_wRemainMinute;		// λ¨μμκ°

	public	bool					m_flagLoad;				// μ΄κ³³μμλ μμ μν€λ©΄ ν 
	public	BrotherObjectInfo		m_pBrotherInfo;			// μ 저μλ² ννμ 보
	public	GameObjectInfo			m_pElderInfo;			// μ΄λ³΄μλ² μΏ ννμ 보

	/// <summary>
	/// Holds WantedRegister items, filled only by GetInfoPacket and cast back when read.
	/// </summary>
	public	ArrayList				m_listRegister;			// μ’μκΈμ‘ 리μ€νΈ

	public Rect m_RectList;
	public Rect m_RectLevelGapIcon;
	public Rect m_RectName;
	public Rect m_RectLevel;
	public Rect m_RectMoney;
	public Rect m_RectMoneyText;
	public Rect m_RectCount;
	public List<Rect> m_RectRegisteList = new List<Rect>();
	public Wanted()
	{
		m_dwID				= 0;
		m_dwObjectID		= 0;
		m_szName			= string.Empty;
		m_wLevel			= 0;
		m_wFame				= 0;
		m_wKillCount		= 0;
		m_wDeathCount		= 0;
		m_dwMoney			= 0;
		m_dwExp				= 0;
		m_wCount			= 0;
		m_wRemainMinute		= 0;
		m_flagLoad			= false;

		m_pBrotherInfo		= new BrotherObjectInfo();
		m_pElderInfo		= new GameObjectInfo();

		m_listRegister = new ArrayList();
		m_flagLoad = false;
	}

	// μ 보 ν¨ν·
	public void GetInfoPacket(Packet packet)
	{
		// Fields must be read in the sender's order: ID, object ID, name, level, money, exp,
		// remaining minutes and count. Then come count registrations, each made of object ID, name
		// and money.
		m_dwID		= packet.ReadDWord();
		m_dwObjectID = packet.ReadDWord();
		m_szName	= packet.ReadString();
		m_wLevel	= packet.ReadWord();
		m_dwMoney	= packet.ReadDWord();
		m_dwExp		= packet.ReadDWord();
		m_wRemainMinute = packet.ReadWord();
		m_wCount	= packet.ReadWord();

		// Cleared first so a re-read replaces the registrations. A count of 0 leaves the list
		// empty.
		m_listRegister.Clear();
		for (ushort cnt = 0; cnt < m_wCount; ++cnt)
		{
			WantedRegister wr = new WantedRegister();
			wr.m_dwObjectID = packet.ReadDWord();
			wr.m_szName		= packet.ReadString();
			wr.m_dwMoney	= packet.ReadDWord();
			m_listRegister.Add(wr);
		}
	}

	// μ 보 ν¨ν·
	public void GetShortInfoPacket(Packet packet)
	{
		// Reads the same header as GetInfoPacket but no registrations, leaving m_listRegister as
		// it was. m_wCount may then differ from the list's Count.
		m_dwID		= packet.ReadDWord();
		m_dwObjectID = packet.ReadDWord();
		m_szName	= packet.ReadString();
		m_wLevel	= packet.ReadWord();
		m_dwMoney	= packet.ReadDWord();
		m_dwExp		= packet.ReadDWord();
		m_wRemainMinute = packet.ReadWord();
		m_wCount	= packet.ReadWord();
	}

	// λ΄κ° μΌλ§ λ±λ‘νλμ§ μ‘°μ¬
	public uint GetRegistMyMoney()
	{
		// Sums every registration by the local character, not just the first. Entries of 100 and
		// 250 give 350, and an empty list gives 0.
		uint my = 0;
		for (int cnt = 0; cnt < m_listRegister.Count; ++cnt)
		{
			WantedRegister wr = (WantedRegister)m_listRegister[cnt];
			if (wr.m_dwObjectID == SingleTon.MyChar.m_dwObjectID)
			{
				my += wr.m_dwMoney;
			}
		}

		return my;
	}

	// λ΄κ° μ’μμΈμ§ μ‘°μ¬
	public bool CheckMyRegist()
	{
		// Stops at the first registration by the local character. Returns false when the list is
		// empty.
		for (int cnt = 0; cnt < m_listRegister.Count; ++cnt)
		{
			WantedRegister wr = (WantedRegister)m_listRegister[cnt];
			if (wr.m_dwObjectID == SingleTon.MyChar.m_dwObjectID)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// UIλ κ΅¬ν©λλ€.
	/// </summary>
	/// <param name="fPosY"></param>
	public void SetUIData(float fPosY)
	{
		// Sizes are reference units scaled by CalScreenWidth and CalScreenHeight. Each rect of the
		// row sits 8 below fPosY, and the money icon sits 3 lower still.
		m_RectList = new Rect(GlobalData.CalScreenWidth(20),
				GlobalData.CalScreenHeight(fPosY + 8),
				GlobalData.CalScreenWidth(262),
				GlobalData.CalScreenHeight(39));

		m_RectLevelGapIcon = new Rect(GlobalData.CalScreenWidth(20),
				GlobalData.CalScreenHeight(fPosY + 8 + 8),
				GlobalData.CalScreenWidth(24),
				GlobalData.CalScreenHeight(22));

		m_RectName = new Rect(GlobalData.CalScreenWidth(20 + 20),
				GlobalData.CalScreenHeight(fPosY + 8),
				GlobalData.CalScreenWidth(90),
				GlobalData.CalScreenHeight(39));

		m_RectLevel = new Rect(GlobalData.CalScreenWidth(120),
				GlobalData.CalScreenHeight(fPosY + 8),
				GlobalData.CalScreenWidth(50),
				GlobalData.CalScreenHeight(39));

		m_RectMoney = new Rect(GlobalData.CalScreenWidth(168),
				GlobalData.CalScreenHeight(fPosY + 3 + 8),
				GlobalData.CalScreenWidth(32),
				GlobalData.CalScreenHeight(32));

		m_RectMoneyText = new Rect(GlobalData.CalScreenWidth(202),
				GlobalData.CalScreenHeight(fPosY + 8),
				GlobalData.CalScreenWidth(80),
				GlobalData.CalScreenHeight(39));

		// Registration rows ignore fPosY: they start at 0 and step down by 25 with height 21, so
		// the third row sits at 50.
		float fPosY_Anonymous = 0.0f;

		m_RectRegisteList.Clear();
		for (int i = 0; i < m_listRegister.Count; ++i)
		{
			m_RectRegisteList.Add(new Rect(GlobalData.CalScreenWidth(0.0f),
					GlobalData.CalScreenHeight(fPosY_Anonymous),
					GlobalData.CalScreenWidth(300),
					GlobalData.CalScreenHeight(21)));

			fPosY_Anonymous += 25.0f;
		}
	}
}
