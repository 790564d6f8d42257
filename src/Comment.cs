/*
 * Models one wall comment. GetInfoPacket fills the fields from a packet and builds a display date
 * string. The two layout methods place the rectangles one list row needs at a given vertical
 * position.
 */
using UnityEngine;

public partial class Comment
{
	public uint 		m_dwID;
	public byte 		m_bType;
	public uint 		m_dwWriterID;
	public string		m_szWriterName;
	public string		m_szMessage;
	public uint			m_dwRefID;
	public byte 		m_bStep;
	public RSTime 		m_CreateTime;
	public string		m_szCreateDate;
	
	//	UI 리스트 사용시
	public Rect			m_RectList;
	public Rect			m_RectLevel;
	public Rect			m_RectDiv1;
	public Rect			m_RectWriterName;
	public Rect			m_RectTime;
	public Rect			m_RectDiv2;
	public Rect			m_RectMessage;
	public Rect			m_RectDiv3;
	public Rect			m_RectReply;
	public Rect			m_RectDiv4;
	public Rect			m_RectDelBtn;
	
	public Comment()
	{
		m_dwID = 0;
		m_bType = 0;
		m_dwWriterID = 0;
		m_dwRefID = 0;
		// The step starts at GameWallMgr's eStep_Originate until a packet overwrites it. The
		// writer name, message and date string stay null until GetInfoPacket runs.
		m_bStep = (byte)GameWallMgr.eStep.eStep_Originate;
		m_CreateTime = new RSTime();
	}
	
	/// <summary>
	/// Fields are read in a fixed wire order: ID, type, writer ID, writer name, message, reference
	/// ID, step, then the creation time. Changing this order misreads every field that follows.
	/// </summary>
	public void GetInfoPacket(Packet packet)
	{
		m_dwID = packet.ReadDWord();
		m_bType = packet.ReadByte();
		m_dwWriterID = packet.ReadDWord();
		m_szWriterName = packet.ReadString();
		m_szMessage = packet.ReadString();

		m_dwRefID = packet.ReadDWord();
		m_bStep = packet.ReadByte();
		m_CreateTime.GetInfoPacket(packet, true);
		// The parts are joined without zero padding as year/month/day/hour:minute, so hour 9 and
		// minute 5 end in "9:5".
		m_szCreateDate = m_CreateTime.m_wYear.ToString() + "/" + m_CreateTime.m_wMonth.ToString() + "/" + m_CreateTime.m_wDay.ToString() + "/" + m_CreateTime.m_wHour.ToString() + ":" + m_CreateTime.m_wMinute.ToString();
	}
	
	/// <summary>
	/// Lays out one row 669 units wide and 56 high, in the units given to GlobalData.CalScreenWidth
	/// and CalScreenHeight. Time spans 0–137, name 138–245, message 250–550, the reply button
	/// 560–610 and the delete button 615–665. One-unit dividers sit at 137, 245, 555 and 612.
	/// </summary>
	public void	SetOhterWallUI(float fPosY)
	{
		// The list rectangle covers the whole row, under all the column rectangles.
		m_RectList = new Rect(GlobalData.CalScreenWidth(0.0f),		GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(669), GlobalData.CalScreenHeight(56));
		m_RectTime = new Rect(GlobalData.CalScreenWidth(0.0f),		GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(137), GlobalData.CalScreenHeight(56));
		m_RectDiv1 = new Rect(GlobalData.CalScreenWidth(137),		GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(1), 	GlobalData.CalScreenHeight(56));
		m_RectWriterName = new Rect(GlobalData.CalScreenWidth(138),	GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(107), GlobalData.CalScreenHeight(56));
		m_RectDiv2 = new Rect(GlobalData.CalScreenWidth(245),		GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(1),	GlobalData.CalScreenHeight(56));
		m_RectMessage = new Rect(GlobalData.CalScreenWidth(250),	GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(56));
		m_RectDiv3 = new Rect(GlobalData.CalScreenWidth(555),		GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(1), 	GlobalData.CalScreenHeight(56));
		// Buttons are 39 high and start 9 units down, which leaves 8 below them inside the 56-unit
		// row.
		m_RectReply = new Rect(GlobalData.CalScreenWidth(560),		GlobalData.CalScreenHeight(fPosY + 9.0f),	GlobalData.CalScreenWidth(50), 	GlobalData.CalScreenHeight(39));
		m_RectDiv4 = new Rect(GlobalData.CalScreenWidth(612),		GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(1),	GlobalData.CalScreenHeight(56));
		m_RectDelBtn = new Rect(GlobalData.CalScreenWidth(615),		GlobalData.CalScreenHeight(fPosY + 9.0f),	GlobalData.CalScreenWidth(50),	GlobalData.CalScreenHeight(39));
	}

	/// <summary>
	/// Sets every rectangle to the same values as SetOhterWallUI, so both walls draw identical
	/// rows.
	/// </summary>
	public void	SetMyWallUI(float fPosY)
	{
		m_RectList = new Rect(GlobalData.CalScreenWidth(0.0f),		GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(669), GlobalData.CalScreenHeight(56));
		m_RectTime = new Rect(GlobalData.CalScreenWidth(0.0f),		GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(137), GlobalData.CalScreenHeight(56));
		m_RectDiv1 = new Rect(GlobalData.CalScreenWidth(137),		GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(1), 	GlobalData.CalScreenHeight(56));
		m_RectWriterName = new Rect(GlobalData.CalScreenWidth(138),	GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(107), GlobalData.CalScreenHeight(56));
		m_RectDiv2 = new Rect(GlobalData.CalScreenWidth(245),		GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(1),	GlobalData.CalScreenHeight(56));
		m_RectMessage = new Rect(GlobalData.CalScreenWidth(250),	GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(56));
		m_RectDiv3 = new Rect(GlobalData.CalScreenWidth(555),		GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(1), 	GlobalData.CalScreenHeight(56));
		m_RectReply = new Rect(GlobalData.CalScreenWidth(560),		GlobalData.CalScreenHeight(fPosY + 9.0f),	GlobalData.CalScreenWidth(50), 	GlobalData.CalScreenHeight(39));
		m_RectDiv4 = new Rect(GlobalData.CalScreenWidth(612),		GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(1),	GlobalData.CalScreenHeight(56));
		m_RectDelBtn = new Rect(GlobalData.CalScreenWidth(615),		GlobalData.CalScreenHeight(fPosY + 9.0f),	GlobalData.CalScreenWidth(50),	GlobalData.CalScreenHeight(39));
	}
	
}
