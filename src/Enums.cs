using UnityEngine;

/// <summary>
/// Values are implicit and counted from zero, so a new style has to go at the end to leave the
/// numbers of existing styles unchanged.
/// </summary>
public enum eGUIStyle
{
	None,
	
	Text1,
	Btn1,
	TextField1,
	TextField2,
	TextField3,
	
	Menu1,
	Menu2,

// new added
	Text3,
	Text4,
	Btn4,

	Text7,
	Text8, // 온플레이 + 회원탈퇴팝업 알림말
	Text9, // 온플레이
	Text10, // 제목 in 팝업
	Text12, // 선물하기 팝업
	Text16, // 회원탈퇴팝업 입력필드

	// 길드
	Text17,
	Text18,

	Text20,	// 스케줄 리스트 내용
	Text21,	// 스케줄 리스트 점수
	Text22, // 상점 전체/ 패키지/ 코인, 무기, 방어구, 기타, 보석, 기력/ 별 옆 number
	Text23, // 상점 상품 이름

	Text25, // 상점 가격표시
	Text26, // 일정, 별조각, 미션
	Text27, // 일정이름/ 스테미나증가/ 나타구 레벨
	Text28, // 별조각이름
	Text29, // 그랑 포튜네이션
	Text30, //미션탭
	Text31, // 미션 수락 완료했습니다. 왼쪽
	Text32, // 미션 수락 완료했습니다. 오른쪽
	Text33, // 보스 미션 내용
	Text34, // 보스 미션 도전해야할곳
	Text35, // 별조각 상점 필드바탕 글씨
	Text36, // 별조각 상점 필드내용
	Text37, // 설정할 때 필드 내용
	Text38, // 구입한 아이템 상세 사용기간
	Text39, // 선물옵션
	Text40, // 새로소식 탭 옆에 창
	Text41, // 선물함-선물목록 옆에 창
	Text42, // 선물함 세부 이용료 필드
	Text43, // 회원탈퇴 팝업 세부 필드
	Text44, // 선물받은 아이템 기간 필드
	Text45, // 선물보내기 메시지 필드
	Text46, //현재 StaminaRate 는 수치명시Text.
	Text47, // pc방 객실이용 시간 옵션 4개 탭
	Text48, // 구입한 아이템 타이틀 옆
	Text49, // 플레포 필드 옵션
	Text50, // 길드

	ScheduleRightArrow,
	ScheduleLeftArrow,
	ShopLeftTab1,
	ShopLeftTab2,
	ShopLeftTab3,
	ShopLeftTab4,
	ShopRightTab1,
	ShopRightTab2,
	ShopTopTab1,
	ShopTopTab2,
	ShopTopTab3,
	ShopTopTab4,
	StatLeftTab1,
	StatLeftTab2,
	ScheduleLeftTab1,
	ScheduleLeftTab2,
	MissionLeftTab1,
	MissionLeftTab2,
	RadioBtn,	// name_radbtn 부분

	MsgTopTab1,
	MsgTopTab2,
	MsgTopTab3,
	MsgTopTab4,

	ComLeftTab1,
	ComLeftTab2,
	ComLeftTab3,
	ComLeftTab4,

	MsgLeftTab1,
	MsgLeftTab2,

	// BaseUIMenu 버튼전용
	SwitchingBtn,	// 계정/내정보 등 왼쪽 배경 버튼 전용

	BattleExit, // 종료버튼: 종료나가기 취소버튼 네모창

	Btn1_Selected,
	Menu1_Selected,
	Menu1_Disable,
	
	Text1_Yellow,
	Text1_Left,

	OnlyTestImage,	// 테스트용

// 길드 좌측 탭
	_InGuild_btn_LeftTap_Basic_SideButton_0,
	_InGuild_btn_LeftTap_Basic_SideButton_1,
	_InGuild_btn_LeftTap_HelpMe_SideButton_0,
	_InGuild_btn_LeftTap_HelpMe_SideButton_1,
	_InGuild_btn_LeftTap_GuildRank_SideButton_0,
	_InGuild_btn_LeftTap_GuildRank_SideButton_1,
	_InGuild_btn_LeftTap_GuildWall_SideButton_0,
	_InGuild_btn_LeftTap_GuildWall_SideButton_1,

	Text_White_ML_MG15,

	TextField_CM_BW,

	TextRed,
	

	///////////////////////////////////////////////
	/// MsgBox 계열
	TEXT_WHITE_MR,
	TEXT_BLUE_ML,
	TEXT_PURPLE_ML,
	TEXT_GREEN_MR,

	///////////////////////////////////////////////
	/// AreaInfo
	_AreaInfo_btn_LeftTap_1stPlace_SideButton_0,
	_AreaInfo_btn_LeftTap_1stPlace_SideButton_1,
	_AreaInfo_btn_LeftTap_2ndPlace_SideButton_0,
	_AreaInfo_btn_LeftTap_2ndPlace_SideButton_1,
	_AreaInfo_btn_LeftTap_3rdtPlace_SideButton_0,
	_AreaInfo_btn_LeftTap_3rdtPlace_SideButton_1,
	_AreaInfo_btn_LeftTap_4thPlace_SideButton_0,
	_AreaInfo_btn_LeftTap_4thPlace_SideButton_1,
	TEXT_GREEN_UR,
	TEXT_PURPLE_MR,
	TEXT_BLUE_MR,
	_AreaInfo_btn_LeftTap_5thPlace_SideButton_0,
	_AreaInfo_btn_LeftTap_5thPlace_SideButton_1,
	TEXT_RED_MR,
	InGuild_GuildWar_0,
	InGuild_GuildWar_1,
	TEXT_WHITE_ML_TRUE_CLIP,

	ElderHealingButton,

	TEXT_WHITE_CM,

	TEXT_BROWN_UR,
	TEXT_BROWN_UL,

	/// <summary>
	/// Text15 and Text5 sit at the end with larger values than Text16 and Text50, so the number
	/// part of a name says nothing about its value.
	/// </summary>
	Text15,	// 상점 골드결제, 현금결제 텍스트 보라색
	Text5,

	TEXT_PERCENT_CM,


}

public enum eSisterAnimationKind
{
	///////////////////////////////////////////////////////////////
	// vaild animation block start. do not change order

	// battle type
	eSAK_BATTLE_NO_WEAPON_WEAK,
	eSAK_BATTLE_NO_WEAPON_STRONG,
	eSAK_BATTLE_WEAPON_WEAK,
	eSAK_BATTLE_WEAPON_STRONG,
	eSAK_BATTLE_LEG_WEAK,
	eSAK_BATTLE_LEG_STRONG,
	eSAK_BATTLE_SPECIAL,
	eSAK_BATTLE_HITTED_WEAK_00,
	eSAK_BATTLE_HITTED_WEAK_01,
	eSAK_BATTLE_HITTED_STORONG,
	eSAK_BATTLE_GUARD,				// 막을때의 에니메이션
	eSAK_BATTLE_AVOID,				// 피할때의 에니메이션	
	eSAK_BATTLE_AVOID_NO_WEAPON_WEAK,
	eSAK_BATTLE_AVOID_NO_WEAPON_STRONG,
	eSAK_BATTLE_AVOID_WEAPON_WEAK,
	eSAK_BATTLE_AVOID_WEAPON_STRONG,
	eSAK_BATTLE_AVOID_LEG_WEAK,
	eSAK_BATTLE_AVOID_LEG_STRONG,
	eSAK_BATTLE_AVOID_SPECIAL,
	eSAK_BATTLE_GUARD_NO_WEAPON_WEAK,
	eSAK_BATTLE_GUARD_NO_WEAPON_STRONG,
	eSAK_BATTLE_GUARD_WEAPON_WEAK,
	eSAK_BATTLE_GUARD_WEAPON_STRONG,
	eSAK_BATTLE_GUARD_LEG_WEAK,
	eSAK_BATTLE_GUARD_LEG_STRONG,
	eSAK_BATTLE_GUARD_SPECIAL,
	eSAK_BATTLE_AVOID_COMBO1,
	eSAK_BATTLE_AVOID_COMBO2,
	
	eSAK_BATTLE_GUARD_D0001,
	eSAK_BATTLE_GUARD_D0003,
	eSAK_BATTLE_GUARD_D0006,
	eSAK_BATTLE_GUARD_D0002,
	eSAK_BATTLE_GUARD_D0001_D0005,
	eSAK_BATTLE_GUARD_D0003_D0006,
	eSAK_BATTLE_GUARD_D0007,
	eSAK_BATTLE_GUARD_D0002_D0005,
	eSAK_BATTLE_GUARD_D0002_D0004,
	eSAK_BATTLE_GUARD_D0001_D0007,
	eSAK_BATTLE_GUARD_D0007_D0013,
	eSAK_BATTLE_GUARD_D0002_D0005_D0004,
	eSAK_BATTLE_GUARD_D0007_D0001_D0013,
	eSAK_BATTLE_AVOID_D0001,
	eSAK_BATTLE_AVOID_D0003,
	eSAK_BATTLE_AVOID_D0006,
	eSAK_BATTLE_AVOID_D0002,
	eSAK_BATTLE_AVOID_D0001_D0005,
	eSAK_BATTLE_AVOID_D0003_D0006,
	eSAK_BATTLE_AVOID_D0007,
	eSAK_BATTLE_AVOID_D0002_D0005,
	eSAK_BATTLE_AVOID_D0002_D0004,
	eSAK_BATTLE_AVOID_D0001_D0007,
	eSAK_BATTLE_AVOID_D0007_D0013,
	eSAK_BATTLE_AVOID_D0002_D0005_D0004,
	eSAK_BATTLE_AVOID_D0007_D0001_D0013,
	
	/// <summary>
	/// Alias members reuse the values of earlier members, so each combo name and the attack it
	/// points to are the same number, and a switch cannot list both as separate cases.
	/// </summary>
	eSAK_BATTLE_COMBO_D0001 = eSAK_BATTLE_NO_WEAPON_WEAK,
	eSAK_BATTLE_COMBO_D0003 = eSAK_BATTLE_WEAPON_WEAK,
	eSAK_BATTLE_COMBO_D0006 = eSAK_BATTLE_LEG_STRONG,
	eSAK_BATTLE_COMBO_D0002 = eSAK_BATTLE_NO_WEAPON_STRONG,
	/// <summary>
	/// Numbering restarts one past the last avoid member so that the combos without a single-attack
	/// twin get values of their own rather than continuing on from the alias before.
	/// </summary>
	eSAK_BATTLE_COMBO_D0001_D0005 = eSAK_BATTLE_AVOID_D0007_D0001_D0013 + 1,
	eSAK_BATTLE_COMBO_D0003_D0006,
	eSAK_BATTLE_COMBO_D0007 = eSAK_BATTLE_SPECIAL,
	/// <summary>
	/// This restart skips over the value just assigned to eSAK_BATTLE_COMBO_D0007 and carries on
	/// one past eSAK_BATTLE_COMBO_D0003_D0006, keeping this run of combo values unbroken.
	/// </summary>
	eSAK_BATTLE_COMBO_D0002_D0005 = eSAK_BATTLE_COMBO_D0003_D0006 + 1,
	eSAK_BATTLE_COMBO_D0002_D0004,
	eSAK_BATTLE_COMBO_D0001_D0007,
	eSAK_BATTLE_COMBO_D0007_D0013,
	eSAK_BATTLE_COMBO_D0002_D0005_D0004,
	eSAK_BATTLE_COMBO_D0007_D0001_D0013,
	
	/// <summary>
	/// eSAK_BATTLE_IDLE follows the last combo member, so it counts on from that combo's value, not
	/// from the avoid block.
	/// </summary>
	eSAK_BATTLE_IDLE,	
	eSAK_BATTLE_LIFEPERCENT_0,
	eSAK_BATTLE_SKILL,
	eSAK_BATTLE_LIFEPERCENT_50,
	eSAK_BATTLE_LIFEPERCENT_20,
	eSAK_BATTLE_LIFEPERCENT_10,
	
	// emotion type
	eSAK_EMOTION_VERTIGO,			// 어지럼증
	eSAK_EMOTION_LOUD_LAUGHT,		// 큰 웃음
	eSAK_EMOTION_LINK_ARMS,			// 팔짱
	eSAK_EMOTION_SIGHED_DEEPLY,		// 한숨
	eSAK_EMOTION_FALL_DOWN,			// 심쿵해서 거의 주저 앉음
	eSAK_EMOTION_ANGRY,				// 화냄
	eSAK_EMOTION_SULK,				// 삐징
	eSAK_EMOTION_BROWBEAT,			// 윽밧
	eSAK_EMOTION_VICTORY_V,			// V 모양
	eSAK_EMOTION_ELDER_LEVELUP,		// 장로융기
	eSAK_EMOTION_BEGGED,			// 빌기사케
	eSAK_EMOTION_APOLOGIZED,		// 사과
	eSAK_EMOTION_WELCOME,			// 어서오세요
	eSAK_EMOTION_BYEBYE,			// 잘가세요
	eSAK_EMOTION_HEREIAM,			// 여기여기!
	eSAK_EMOTION_CRYING,			// 엉엉
	eSAK_EMOTION_SHY,				// 부끄업
	eSAK_EMOTION_NOD,				// 끄덕끄덕
	eSAK_EMOTION_SLAP_ELDER_FACE,	// 장로 찰싹
	eSAK_EMOTION_NO_00,				// 안돼
	eSAK_EMOTION_NO_ANGEL_00,		// 안돼 : tone: angel
	eSAK_EMOTION_NO_DEVIL_00,		// 안돼 : tone: devil
	eSAK_EMOTION_NO_ANGEL_01,
	eSAK_EMOTION_NO_DEVIL_01,
	eSAK_EMOTION_NO_ANGEL_02,
	eSAK_EMOTION_NO_DEVIL_02,
	eSAK_EMOTION_NO_ANGEL_03,
	eSAK_EMOTION_NO_DEVIL_03,
	eSAK_EMOTION_TOUCH_HEAD,		// 장로 머리쓰담
	eSAK_EMOTION_TICKLE_TYPE_00,	// 간지럼 타입 00
	eSAK_EMOTION_TICKLE_TYPE_01,	// 간지럼 타입 01
	eSAK_EMOTION_SISTER_LEVELUP,	// 동생융기!
	eSAK_EMOTION_LOOKING_CLOTH,		// 옷 훔쳐보기
	eSAK_EMOTION_THANKYOU,			// 감사
	eSAK_EMOTION_UNDEFINE_00,
	eSAK_EMOTION_UNDEFINE_01,
	
	// anegel devil
	eSAK_ANGELDEVIL_HEART,			// 하트
	eSAK_ANGELDEVIL_BIRTHDAY,		// 생일연출
	eSAK_ANGELDEVIL_WINK,			// 윙크
	eSAK_ANGELDEVIL_TADPOLE,		// 올챙이
	eSAK_ANGELDEVIL_ORANGECARAMEL,	// 오렌지카라멜
	eSAK_ANGELDEVIL_GUITAR,			// 기타타기
	eSAK_ANGELDEVIL_KARA_JUMPING,	// 출동하면서 카라 펄쩍 뛰기
	eSAK_ANGELDEVIL_KARA_MISTER,	// 출동하면서 카라 뿅하고 등장
	
	// general
	eSAK_GENERAL_WALK,				// 걷기
	eSAK_GENERAL_IDLE,				// 기본 IDLE
	eSAK_GENERAL_IDLE_RANDOM_00,	// 출동하면서 심심에니메이션
	eSAK_GENERAL_IDLE_RANDOM_01,	// 출동하면서 긴장에니메이션
	eSAK_GENERAL_SWING_WEAPON,		// 무기휘두르기

	// vaild animation block end. do not change order
	///////////////////////////////////////////////////////////////
}

public enum eUITopTab
{
	/// <summary>
	/// TopTapNone is set to zero so that the first real tab is 1 and the tab numbers count upward
	/// from there.
	/// </summary>
	TopTapNone = 0,
	
	TopTap1 = 1,
	TopTap2,
	TopTap3,
	TopTap4,
	
	TopTap5,

}

public enum eUILeftTab
{
	GOLD,
	INDIVIDUAL,
	CASH,
	GUILD,
	STAR,	
}

internal enum eUIMM_Mode : byte
{
	BASIC,

	INFO,
	SCHEDULE,
	MISSION,

	MESSAGE,

	CUMMNITY,

	SHOP,

	GUILD,

	AREA_INFO,

	OTHER_FRIEND,
	
	/// <summary>
	/// NONE's value equals the number of modes in front of it, and the enum is stored as a byte.
	/// </summary>
	NONE, SELECTING_BROTHER

};

internal enum eUIMessageMode
{
	MESSAGE,
	POST,
};

//내가 선물받은 놈
//내가 선물보낸 놈
public enum eUIPostMode
{
	RECEIVE,
	SEND,
};

//전체 전체한정 등록 카운트
internal enum eUIMessageKindMode
{
	TOTAL,
	NOTICE, // 전체공지 + 전체한정
	COMMUNITY,
	BATTLE
};

///////////////////////////////////////
public enum eItemCass
{
	eIC_NONE,
	eIC_ELDER,	
	eIC_SISTER,
};

public enum eItemUseFlag
{
	/// <summary>
	/// Zero means no flag is set, so a bit test against None always comes out false.
	/// </summary>
	eItemUseFlag_None = 0,
	
	/// <summary>
	/// These are single-bit flags meant to be combined with bitwise or; a new flag needs the next
	/// unused power of two, 1 &lt;&lt; 3.
	/// </summary>
	eItemUseFlag_ShowShop = 1 << 0,
	eItemUseFlag_ShopSale = 1 << 1,
	
	eItemUseFlag_CanSell = 1 << 2,
};

public enum eItemGrade
{
	/// <summary>
	/// The trailing comments give the implicit values and have to be kept in step if the members
	/// are reordered.
	/// </summary>
	eItemGrade_White,	// 0
	eItemGrade_Green,	// 1
	eItemGrade_Blue,	// 2
	eItemGrade_Purple,	// 3
};

///////////////////////////////////////

internal enum eSTRING_LIMIT
{
	/// <summary>
	/// These are maximum lengths, and the wall text and normal message limits are the same value,
	/// 100.
	/// </summary>
	eSL_WALL_TEXT = 100,
	eSL_WALL_HELLOTEXT = 35,
	eSL_NORMAL_MESSAGE_TEXT = 100,
};

internal enum ePAGE_LIMIT
{
	ePL_NORMAL_PAGEMAX = 100,
};
