/*
 * Holds one mailbox entry. GetInfoPacket reads the fields from a packet in a fixed order, builds
 * the date strings and a provisional title, and sets the status label. OnSetContent then rewrites
 * the title and text from localized strings chosen by m_bType. SetUIData resolves the item icon
 * and lays out the row rectangles for a given vertical position. MessageMgr calls GetInfoPacket
 * before OnSetContent, so OnSetContent can use the provisional title, the raw packet text and the
 * per-type extra fields (item ID and amount, money) as format arguments.
 */
using UnityEngine;

public partial class Message
{
	public uint		m_dwID;
	public byte		m_bType;
	/// <summary>
	/// Besides an ID, several types use this as a number. Types 23, 24 and 47 pass it to
	/// CalGoldComma, and types 14, 22 and 50 print it in decimal. Type 25 casts it to ushort for an
	/// achievement template lookup, and type 49 does the same for an item template lookup.
	/// </summary>
	public uint		m_dwRefID;//미션 ID나 아이템 ID
	public uint		m_dwSenderID;
	public string	m_szSenderName;
	public string	m_szMessage;
	/// <summary>
	/// Status code from the packet. SetStatus maps it to m_szStatus, and MessageMgr treats 0 as
	/// unread for its new flag.
	/// </summary>
	public byte		m_bStatus;
	/// <summary>
	/// Read from the packet only for type 10; a nonzero value makes SetUIData load the item icon.
	/// </summary>
	public ushort	m_wRefItemID;
	public ushort	m_wAmount;
	/// <summary>
	/// Read only for types 18 and 21, and formatted with CalGoldComma in OnSetContent.
	/// </summary>
	public uint		m_dwMoney;
	public RSTime	m_CreateTime;

	public ItemTemplate	m_pItemTemplate;
	/// <summary>
	/// Cached icon sprite; once it is set, SetUIData no longer looks up the item template.
	/// </summary>
	public VALRERENSprite	m_TexItem;
	//
	public string	m_szStatus;
	/// <summary>
	/// Starts as the first 15 characters of the packet text; OnSetContent usually replaces it, and
	/// several types pass this provisional value in as a format argument.
	/// </summary>
	public string	m_szTitle;
	/// <summary>
	/// Built in GetInfoPacket as year/month/day with no zero padding, so a single-digit month
	/// prints as one digit.
	/// </summary>
	public string	m_szDateYMD;
	public string	m_szDateYMDHM;	
	//
	public Rect		m_RectMessageList;
	//
	public Rect		m_RectSendTime;
	public Rect		m_RectDiv1;
	public Rect		m_RectSenderName;
	public Rect		m_RectDiv2;
	public Rect		m_RectMessage;
	public Rect		m_RectTypeIcon;
	public Rect		m_RectCloseLetterIcon;
	public Rect		m_RectOpenLetterIcon;
	public Rect		m_RectDelBtn;
	public Rect		m_RectNew;

	/// <summary>
	/// m_CreateTime is created here because GetInfoPacket reads into the existing object instead of
	/// replacing it.
	/// </summary>
	public Message()
	{
		m_dwID				= 0;
		m_bType				= 0;
		m_dwRefID			= 0;
		m_dwSenderID		= 0;
		m_bStatus			= 0;
		m_wRefItemID		= 0;
		m_wAmount			= 0;
		m_dwMoney			= 0;
		m_CreateTime		= new RSTime();
	}
	/// <summary>
	/// Must run after GetInfoPacket, because many branches format the current m_szTitle,
	/// m_szMessage or m_szSenderName, so the order of assignments inside a branch matters. Types
	/// with no case (26 to 29, 39 to 46 and above 50) keep the provisional title and the raw text.
	/// </summary>
	public void OnSetContent()
	{
		switch( m_bType )
		{
		case 0:// RECORD_TYPE_MSG_GUIDE
			m_szTitle = StringData.GetStringData( StringData.Message_0, m_szTitle );
			break;
		case 1:// RECORD_TYPE_MSG_ITEMS
			if( m_dwRefID > 0 )//미션 완료로 받은 선물
				m_szTitle = StringData.GetStringData( StringData.Message_1, m_szTitle );
			else
				m_szTitle = StringData.GetStringData( StringData.Message_2, m_szTitle );
			break;
		case 2:// RECORD_TYPE_MSG_LEVEL
			m_szTitle = StringData.GetStringData( StringData.Message_3, m_szTitle );
			break;
		case 3:// RECORD_TYPE_MSG_UPGRADE
			m_szTitle = StringData.GetStringData( StringData.Message_4, m_szTitle );
			break;
		case 4:// RECORD_TYPE_MSG_RUNAWAY
			// Uses a fixed title and puts the sender name into the body, discarding the packet
			// text.
			m_szTitle = StringData.GetStringData( StringData.Message_5 );
			m_szMessage = StringData.GetStringData( StringData.Message_6, m_szSenderName );
			break;
		case 5:// RECORD_TYPE_MSG_WARNING
			m_szTitle = StringData.GetStringData( StringData.Message_7, m_szTitle );
			break;
		case 6:// RECORD_TYPE_MSG_REQ_POINT
			// Both branches use the same title; only status 8 selects the first body string, and
			// any other status gets the second.
			if( m_bStatus == 8 )
			{	
				m_szTitle = StringData.GetStringData( StringData.Message_8 );
				m_szMessage = StringData.GetStringData( StringData.Message_9, m_szSenderName );
			}
			else
			{
				m_szTitle = StringData.GetStringData( StringData.Message_8 );
				m_szMessage = StringData.GetStringData( StringData.Message_10, m_szSenderName );
			}
			break;
			
		case 7:// RECORD_TYPE_MSG_FIND_CODE
			m_szTitle = StringData.GetStringData( StringData.Message_11, m_szTitle );
			break;
			
		case 8:// RECORD_TYPE_MSG_LEVELTRY
			m_szTitle = StringData.GetStringData( StringData.Message_12, m_szTitle );
			break;

		case 9:// RECORD_TYPE_MSG_FIND_LFS
			m_szTitle = StringData.GetStringData( StringData.Message_13, m_szTitle );
			break;
			
		case 10:// RECORD_TYPE_MSG_REQ_ITEM
			m_szTitle = StringData.GetStringData( StringData.Message_14 );
			m_szMessage = StringData.GetStringData( StringData.Message_15, m_szSenderName );
			break;
			
		case 11:// RECORD_TYPE_MSG_ACK_ITEM
			m_szTitle = StringData.GetStringData( StringData.Message_16 );
			m_szMessage = StringData.GetStringData( StringData.Message_17, m_szSenderName );
			break;
			
		case 12:// RECORD_TYPE_MSG_REQ_MONEY
			m_szTitle = StringData.GetStringData( StringData.Message_18 );
			m_szMessage = StringData.GetStringData( StringData.Message_19, m_szSenderName );
			break;
			
		case 13:// RECORD_TYPE_MSG_ACK_MONEY
			m_szTitle = StringData.GetStringData( StringData.Message_20 );
			m_szMessage = StringData.GetStringData( StringData.Message_21, m_szSenderName );
			break;

		case 14:// RECORD_TYPE_MSG_BUREAU_MISSION_1
			m_szTitle = StringData.GetStringData( StringData.Message_22 );
			// The reference ID is printed as a plain decimal number here, not passed through
			// CalGoldComma.
			m_szMessage = StringData.GetStringData( StringData.Message_23, m_szSenderName, m_dwRefID.ToString() );
			break;
			
		case 15:// RECORD_TYPE_MSG_BUREAU_MISSION_2
			m_szTitle = StringData.GetStringData( StringData.Message_24 );
			m_szMessage = StringData.GetStringData( StringData.Message_25, m_szSenderName );
			break;

		case 16:// RECORD_TYPE_MSG_BOOST
			m_szTitle = StringData.GetStringData( StringData.Message_26 );
			m_szMessage = StringData.GetStringData( StringData.Message_27, m_szSenderName );
			break;
			
		case 17:// RECORD_TYPE_MSG_SYSTEM_GIFT
			m_szTitle = StringData.GetStringData( StringData.Message_28 );
			m_szMessage = StringData.GetStringData( StringData.Message_29 );
			// Assigned after the body is built, and the body takes no sender argument; this
			// replaces whatever name the packet carried.
			m_szSenderName = "?";
			break;

		case 18:// RECORD_TYPE_MSG_REQ_MONEY_ACK_ITEM
			m_szTitle = StringData.GetStringData( StringData.Message_30 );
			m_szMessage = StringData.GetStringData( StringData.Message_31, m_szSenderName, GlobalData.CalGoldComma(m_dwMoney) );
			break;

		case 19:// RECORD_TYPE_MSG_RUNAWAY_BY_LIMITATION
			m_szTitle = StringData.GetStringData( StringData.Message_32 );
			m_szMessage = StringData.GetStringData( StringData.Message_33, m_szSenderName );
			break;

		case 20:// RECORD_TYPE_MSG_SPY
			m_szTitle = StringData.GetStringData( StringData.Message_34 );
			m_szMessage = StringData.GetStringData( StringData.Message_35, m_szSenderName );
			break;

		case 21:// RECORD_TYPE_MSG_REQ_MONEY_ACK_ITEM_NO_MONEY
			m_szTitle = StringData.GetStringData( StringData.Message_36 );
			// The original packet text is passed as an argument before m_szMessage is overwritten
			// with the formatted result.
			m_szMessage = StringData.GetStringData( StringData.Message_37, m_szSenderName, m_szMessage, GlobalData.CalGoldComma(m_dwMoney));
			break;
		
		case 22:// 생존 요원 시설 건설 완료
			m_szTitle = StringData.GetStringData( StringData.Message_38 );
			m_szMessage = StringData.GetStringData( StringData.Message_39, m_szMessage, m_dwRefID.ToString() );
			break;

		case 23:// 생존 요원 자원 생산 완료
			m_szTitle = StringData.GetStringData( StringData.Message_40 );
			m_szMessage = StringData.GetStringData( StringData.Message_41, m_szMessage, GlobalData.CalGoldComma(m_dwRefID) );
			break;
			
		case 24:// RECORD_TYPE_MSG_FAKE_PVP_REVENGE_CONSTRUCTION_FAIL
			m_szTitle = StringData.GetStringData( StringData.Message_42 );
			m_szMessage = StringData.GetStringData( StringData.Message_43, GlobalData.CalGoldComma(m_dwRefID) );
			break;
			
		case 25:
			m_szTitle = StringData.GetStringData( StringData.Message_44 );
			// The 32-bit reference ID is truncated to ushort for the lookup; an unknown ID falls
			// back to a body string that takes no title name.
			AchievementTemplate pata = GlobalData.g_AchievementTemplateMgr.GetTemplate( (ushort)m_dwRefID );
			if( pata != null ) {
				m_szMessage = StringData.GetStringData( StringData.Message_45, pata.m_szTitleName );
			}
			else {
				m_szMessage = StringData.GetStringData( StringData.Message_46 );
			}
			break;

		case 30:// RECORD_TYPE_RETURN_REQ_POINT
			m_szTitle = StringData.GetStringData( StringData.Message_47 );
			// Types 30 to 34 and 36 to 38 share this body format of sender plus packet text and
			// differ only in title.
			m_szMessage = StringData.GetStringData( StringData.Message_48, m_szSenderName, m_szMessage );
			break;
			
		case 31:// RECORD_TYPE_RETURN_REQ_ITEM
			m_szTitle = StringData.GetStringData( StringData.Message_49);
			m_szMessage = StringData.GetStringData( StringData.Message_48, m_szSenderName, m_szMessage);
			break;
			
		case 32:// RECORD_TYPE_RETURN_REQ_MONEY
			m_szTitle = StringData.GetStringData( StringData.Message_50);
			m_szMessage = StringData.GetStringData( StringData.Message_48, m_szSenderName, m_szMessage );
			break;
			
		case 33:
			m_szTitle = StringData.GetStringData( StringData.Message_51);
			m_szMessage = StringData.GetStringData( StringData.Message_48, m_szSenderName, m_szMessage );
			break;
			
		case 34:// RECORD_TYPE_MSG_SYSTEM__GIFT_BUREAU
			m_szTitle = StringData.GetStringData( StringData.Message_52);
			m_szMessage = StringData.GetStringData( StringData.Message_48, m_szSenderName, m_szMessage);
			break;
			
		case 35:// RECORD_TYPE_RETURN_REQ_SEL_POINT
			m_szTitle = StringData.GetStringData( StringData.Message_53 );
			// Unlike its neighbours, this body is built by concatenation, e.g. sender A and text
			// hi give [A]hi.
			m_szMessage = "[" + m_szSenderName + "]" + m_szMessage;
			break;

		case 36:// RECORD_TYPE_MSG_RETURN_SYSTEM_GIFT
			m_szTitle = StringData.GetStringData( StringData.Message_54);
			m_szMessage = StringData.GetStringData( StringData.Message_48, m_szSenderName, m_szMessage);
			break;

		case 37:	// RECORD_TYPE_MSG_RETURN_REQ_TROOPER
			m_szTitle =  StringData.GetStringData( StringData.Message_55);
			m_szMessage = StringData.GetStringData( StringData.Message_48, m_szSenderName, m_szMessage);
			break;
			
		case 38:	// RECORD_TYPE_MSG_RETURN_GIFT_TROOPER
			m_szTitle =  StringData.GetStringData( StringData.Message_56);
			m_szMessage = StringData.GetStringData( StringData.Message_48, m_szSenderName, m_szMessage);
			break;

		case 47:	// RECORD_TYPE_MSG_REQ_MONEY_ACK_BOX
			m_szTitle = StringData.GetStringData( StringData.Message_60 );
			// The gold amount for this type comes from m_dwRefID, not m_dwMoney.
			string szMoney1 = GlobalData.CalGoldComma(m_dwRefID);
			m_szMessage = StringData.GetStringData( StringData.GetStringData( StringData.Message_61, szMoney1 ) );
			break;
			
		case 48:// RECORD_TYPE_REDICE_DVDPROMO
			m_szTitle = StringData.GetStringData( StringData.Message_62);
			break;

		case 49:	// RECORD_TYPE_OPERATOR_SEND_ITEM
			{
				// Operator messages use a literal title rather than a localized string.
				m_szTitle = "[System]";
				ItemTemplate pItemTemplateMsg = GlobalData.g_ItemTemplateMgr.GetItemTemplate( (ushort)m_dwRefID );
				// When the item template is unknown, the body keeps the raw packet text.
				if( pItemTemplateMsg != null ) {
					m_szMessage = StringData.GetStringData( StringData.Message_63, pItemTemplateMsg.m_szName );
				}
			}			
			break;

		case 50:	// RECORD_TYPE_OPERATOR_GIVE_IRONBOX
			m_szTitle = "[System]";
			m_szMessage = StringData.GetStringData( StringData.Message_64, m_dwRefID.ToString() );
			break;
		}
	}

	// MSG 에 내용을 채우자.
	public void GetInfoPacket( Packet packet )
	{
		// Fields are read in wire order. Inserting or reordering a read shifts every later field,
		// and the conditional reads after the create time must match what the sender appends for
		// types 10, 18 and 21.
		m_dwID				= packet.ReadDWord();
		m_bType				= packet.ReadByte();
		m_dwRefID			= packet.ReadDWord();//아이템 refID , 미션 refID
		m_dwSenderID		= packet.ReadDWord();
		m_szSenderName		= packet.ReadString();
		m_szMessage			= packet.ReadString();
		m_bStatus			= packet.ReadByte();
		// Reads into the RSTime created in the constructor.
		m_CreateTime.GetInfoPacket( packet, true );
		if( m_bType == 10 )
		{
			m_wRefItemID		= packet.ReadWord();
			m_wAmount			= packet.ReadWord();
		}

		if( m_bType == 18 )
		{
			m_dwMoney			= packet.ReadDWord();
		}
		if( m_bType == 21 )
		{
			m_dwMoney			= packet.ReadDWord();
		}

		m_szDateYMD  = m_CreateTime.m_wYear + "/" + m_CreateTime.m_wMonth + "/" + m_CreateTime.m_wDay;
		m_szDateYMDHM  = m_CreateTime.m_wYear + "/" + m_CreateTime.m_wMonth + "/" + m_CreateTime.m_wDay + "/" + m_CreateTime.m_wHour + ":" + m_CreateTime.m_wMinute;
		
		// Text longer than 15 characters is cut to its first 15 (e.g. 20 characters give 15); text
		// of 15 or fewer is kept whole.
		if( m_szMessage.Length > 15 )
		{
			m_szTitle = m_szMessage.Substring(0,15);
		}
		else
		{
			m_szTitle = m_szMessage;//만들어줌,
		}

		// Passes the field back to itself so the status label is derived from the value just read.
		SetStatus( m_bStatus );
	}
	//////////////////////////////////////////////////////////////////////
	// ui 세팅
	//////////////////////////////////////////////////////////////////////
	public void SetUIData( float fPosY )
	{
		// The icon is resolved once per message: only when no sprite is cached and an item ID was
		// read. If the template has no icon yet, OnIconLoad is called before the sprite is taken.
		// A missing template leaves m_TexItem null, so the lookup repeats on the next call.
		if( m_TexItem == null && m_wRefItemID != 0 )
		{
			m_pItemTemplate = GlobalData.GetItemTemplate( m_wRefItemID );

			if( m_pItemTemplate != null )
			{
				m_pItemTemplate.SetDisplyaItemInfo();

				if( m_pItemTemplate.m_sptIconTexture == null )
				{
					m_pItemTemplate.OnIconLoad( m_pItemTemplate.m_szIconName );
				}
				
				m_TexItem = m_pItemTemplate.m_sptIconTexture;
			}
		}
		
		// Every rectangle is recomputed on each call from fPosY, the row top in layout units, and
		// the row is 56 tall. Columns run left to right: send time 0 to 97, divider, sender 98 to
		// 198, divider, message 205 to 557, type icon, letter icons at 582, and the delete button
		// 616 to 666.
		m_RectMessageList	= new Rect( GlobalData.CalScreenWidth(0),	GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(669),	GlobalData.CalScreenHeight(56) );
		//
		m_RectSendTime		= new Rect( GlobalData.CalScreenWidth(0),	GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(97),	GlobalData.CalScreenHeight(56) );
		m_RectDiv1 			= new Rect( GlobalData.CalScreenWidth(97),	GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(1),	GlobalData.CalScreenHeight(56) );
		m_RectSenderName	= new Rect( GlobalData.CalScreenWidth(98),	GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(100),	GlobalData.CalScreenHeight(56) );
		m_RectDiv2 			= new Rect( GlobalData.CalScreenWidth(198),	GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(1),	GlobalData.CalScreenHeight(56) );
		m_RectMessage		= new Rect( GlobalData.CalScreenWidth(205),	GlobalData.CalScreenHeight(fPosY),	GlobalData.CalScreenWidth(352),	GlobalData.CalScreenHeight(56) );
		// Icons are offset downward to sit inside the 56-unit row; the type icon uses 17 + 22 + 17
		// = 56, so it is centred vertically.
		m_RectTypeIcon		= new Rect( GlobalData.CalScreenWidth(557),	GlobalData.CalScreenHeight(fPosY + 17), GlobalData.CalScreenWidth(22),  GlobalData.CalScreenHeight(22) );
		m_RectCloseLetterIcon	= new Rect( GlobalData.CalScreenWidth(582),	GlobalData.CalScreenHeight(fPosY + 20), GlobalData.CalScreenWidth(25),  GlobalData.CalScreenHeight(15) );
		m_RectOpenLetterIcon	= new Rect( GlobalData.CalScreenWidth(582),	GlobalData.CalScreenHeight(fPosY + 15), GlobalData.CalScreenWidth(25),  GlobalData.CalScreenHeight(22) );
		m_RectDelBtn		= new Rect( GlobalData.CalScreenWidth(616),	GlobalData.CalScreenHeight(fPosY + 9), GlobalData.CalScreenWidth(50),  GlobalData.CalScreenHeight(39) );
		// The new marker starts at x 90, overlapping the end of the send-time column.
		m_RectNew			= new Rect( GlobalData.CalScreenWidth(90), GlobalData.CalScreenHeight(fPosY), GlobalData.CalScreenWidth(40), GlobalData.CalScreenHeight(37));
	}

	/// <summary>
	/// Maps the status code to a label. Codes 1 and 2, and the pair 8 and 9, use localized strings;
	/// 0 gives the literal New, and any other code shows its number in brackets, e.g. 5 gives [5].
	/// </summary>
	public void SetStatus( byte bStatus )
	{
		m_bStatus = bStatus;
		switch( m_bStatus )
		{
		case 1:
			m_szStatus	= StringData.GetStringData( StringData.Message_57 );
			break; 
		case 2:
			m_szStatus	= StringData.GetStringData( StringData.Message_58 );
			break; 
		case 8:
		case 9:
			m_szStatus	= StringData.GetStringData( StringData.Message_59 );
			break; 
		default:
			if( m_bStatus == 0 )				m_szStatus = "New";
			else m_szStatus	= "[" + m_bStatus + "]";
			break;
		}
	}
}
