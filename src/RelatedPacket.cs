using UnityEngine;

public enum ePacketIDBase
{
	/// <summary>
	/// PROTOCOL_VERSION and the range offsets are kept apart; each CS range takes 0x100 ids, so
	/// 0x2100 - 0x2000 = 256.
	/// </summary>
	PROTOCOL_VERSION = 0x1000,	// 4096

	OFFSET_CS = 0x2000,			// 8192
	/// <summary>
	/// OFFSET_CS_AU has the same value as OFFSET_CS, so the AU range is the first CS range.
	/// </summary>
	OFFSET_CS_AU = 0x2000,
	OFFSET_CS_MY = 0x2100,
	OFFSET_CS_IF = 0x2200,
	OFFSET_CS_NV = 0x2300,
	OFFSET_CS_IM = 0x2400,
	OFFSET_CS_BT = 0x2500,
	OFFSET_CS_EC = 0x2600,
	OFFSET_CS_RL = 0x2700,
};

#region AU
public enum ePacketID_AU
{
	/// <summary>
	/// START sits one below the base offset, so the next member gets the offset itself;
	/// CS_AU_VERSION_REQ is therefore 0x2000, or 8192.
	/// </summary>
	START = ((int)ePacketIDBase.OFFSET_CS_AU - 1),

	// 버전 체크
	CS_AU_VERSION_REQ,										// 8192
	CS_AU_VERSION_ACK,										// 8193

	// 로그인
	CS_AU_LOGIN_REQ,										// 8194
	CS_AU_LOGIN_ACK,										// 8195

	// worldinfo
	CS_AU_WORLDINFOLIST_REQ,								// 8196
	CS_AU_WORLDINFOLIST_ACK,								// 8197
	CS_AU_WORLDINFO_REQ,									// 8198
	CS_AU_WORLDINFO_ACK,									// 8199

	CS_AU_CHANNELINFOLIST_REQ,								// 8200	
	CS_AU_CHANNELINFOLIST_ACK,								// 8201

	// 채널 선택
	CS_AU_SELECTCHANNEL_REQ,								// 8202
	CS_AU_SELECTCHANNEL_ACK,								// 8203

	// 게임 서버 정보
	CS_AU_GAMESERVER_REQ,									// 8204
	CS_AU_GAMESERVER_ACK,									// 8205

	// message
	CS_AU_WORLDCHANNELINFOLIST_REQ,							// 8206
	CS_AU_WORLDCHANNELINFOLIST_ACK,							// 8207


	CS_AU_CHAT_REQ,											// 8208
	CS_AU_CHAT_ACK,											// 8209

	///////////////
	// add

	// 새계정
	CS_AU_NEWACCOUNT_REQ,									// 8210																							
	CS_AU_NEWACCOUNT_ACK,									// 8211																							
	//키로그인
	CS_AU_KEYLOGIN_REQ,										// 8212																							
	CS_AU_KEYLOGIN_ACK,										// 8213

	CS_AU_PING_REQ,											// 8214
	CS_AU_PING_ACK,											// 8215

	CS_AU_STARTGAME_REQ, // 8216
	CS_AU_STARTGAME_ACK, // 8217
	CS_AU_ENDGAME_REQ, // 8218
	CS_AU_ENDGAME_ACK, // 8219
	
	CS_AU_PUSHKEY_REQ, // 8220
	CS_AU_PUSHKEY_ACK, // 8221

	CS_AU_NOTICE_REQ, // 8222
	CS_AU_NOTICE_ACK, // 8223

	CS_AU_PATCHFILELIST_REQ, // 8224
	CS_AU_PATCHFILELIST_ACK, // 8225

	CS_AU_CHECKVERSION_REQ, // 8226
	CS_AU_CHECKVERSION_ACK, // 8227
	
	CS_AU_REGISTVERSION_REQ, // 8228
	CS_AU_REGISTVERSION_ACK, // 8229

	// 구글 tstore(tag store) 인앱 아이템 리스트
	CS_AU_TSTOREITEMLIST_REQ, // 8230
	CS_AU_TSTOREITEMLIST_ACK, // 8231

	// 구글 tstore(tag store) 인앱 아이템 구매 요청
	CS_AU_TSTOREBUYITEM_REQ, // 8232
	CS_AU_TSTOREBUYITEM_ACK, // 8233

	// 구글 android 인앱 아이템 리스트. Vending 방식 구버전 호환 패킷.
	CS_AU_ANDROIDITEMLIST_REQ, // 8234
	CS_AU_ANDROIDITEMLIST_ACK, // 8235

	// 구글 android 인앱 아이템 구매 완료 결과 보고. Vending 방식 구버전 호환 패킷.
	CS_AU_ANDROIDBUYITEM_REQ, // 8236
	CS_AU_ANDROIDBUYITEM_ACK, // 8237

	CS_AU_TSTORETABITEMLIST_REQ, // 8238
	CS_AU_TSTORETABITEMLIST_ACK, // 8239

	CS_AU_TSTORETABBUYITEM_REQ, // 8240
	CS_AU_TSTORETABBUYITEM_ACK, // 8241

	// 애플 AppleStore 인앱 아이템 리스트
	CS_AU_APPLEITEMLIST_REQ, // 8242
	CS_AU_APPLEITEMLIST_ACK, // 8243

	// 애플 AppleStore 인앱 아이템 구매 확인 요청
	CS_AU_APPLEBUYITEM_REQ, // 8244
	CS_AU_APPLEBUYITEM_ACK, // 8245

	CS_AU_CHANGEACCEPTOK_REQ, // 8246
	CS_AU_CHANGEACCEPTOK_ACK, // 8247

	//---------------------------------------------
	END, // 8248
}
#endregion
