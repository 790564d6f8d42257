/*
 * Builds every layout rectangle, atlas sprite and button style that the community screen uses, and
 * stores each one in a field of the partial class UICommunity. Each position and size is a
 * literal. The literal passes through GlobalData.CalScreenWidth for x and width, and through
 * GlobalData.CalScreenHeight for y and height, so all rects share one coordinate space and differ
 * only in their numbers. The work runs in groups: the main frame, the side and top tabs, the
 * friend and foe detail panels, the ranking tabs, the paging row, the wall, the popups, the wanted
 * sheet and the like popup. Until initGUI has run, these fields keep their defaults: zero Rects
 * and null references. The method ends by calling initGUITap, after every field here has been
 * assigned.
 */
using System.Collections;
using UnityEngine;

public partial class UICommunity {
#region SET GUI

    /// <summary>
    /// Calling initGUI again recomputes every rect from the same literals, looks up every sprite
    /// and style again, and replaces m_pPostItemList with a new empty list, so anything the old
    /// list held is no longer reachable through that field.
    /// </summary>
    public void initGUI()
    {
        //지속값들 계산후 초기화
        m_RectBlackFrame        = new Rect(GlobalData.CalScreenWidth(88), GlobalData.CalScreenHeight(122), GlobalData.CalScreenWidth(676), GlobalData.CalScreenHeight(297));
        // Both black frames end at the same right and bottom edges: 88+676=764 and 122+297=419,
        // and 195+224=419. The wall version starts 73 units lower, at 195. That leaves space above
        // it for m_RectWallMyWriting, which spans y 120 to 185.
        m_RectWallBlackFrame    = new Rect(GlobalData.CalScreenWidth(88), GlobalData.CalScreenHeight(195), GlobalData.CalScreenWidth(676), GlobalData.CalScreenHeight(224));

        //각좌표 기준값 입력
		m_TexFrame				  = VALRERENAtlasManager.Instance.getVALRERENSprite("window"			 , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
        // Every sprite in this method comes from the community atlas, requested by its name
        // through VALRERENAtlasManager.Instance. The name strings must match the atlas entries
        // exactly, spaces included.
        m_TexPopup                = VALRERENAtlasManager.Instance.getVALRERENSprite("window_small"       , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
		m_TexBlackFrame			  = VALRERENAtlasManager.Instance.getVALRERENSprite("window_inbox"	     , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
		m_TexDivide				  = VALRERENAtlasManager.Instance.getVALRERENSprite("notification_blackbox_line" , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);

		// "Frame_Top_Friend list" is requested here for m_TexFrameText and again further down for
		// m_TexFirendText, so two fields hold the result of the same lookup.
		m_TexFrameText			  = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_Friend list"  , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
		m_TexOnline				  = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Community_On"  , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
		m_TexOffline			  = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Community_Off" , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);

        // The outer frame spans x 55 to 795 and y 63 to 481. The frame title rect runs from x 75
        // to 187, and the count text starts 8 units after it at 195 and runs to 395 on nearly the
        // same line.
        m_RectFrame		          = new Rect(GlobalData.CalScreenWidth(55), GlobalData.CalScreenHeight(63), GlobalData.CalScreenWidth(740), GlobalData.CalScreenHeight(418));
		m_RectFrameText	          = new Rect(GlobalData.CalScreenWidth(75), GlobalData.CalScreenHeight(74), GlobalData.CalScreenWidth(112), GlobalData.CalScreenHeight(27));
		m_RectCountText	          = new Rect(GlobalData.CalScreenWidth(195), GlobalData.CalScreenHeight(81), GlobalData.CalScreenWidth(200), GlobalData.CalScreenHeight(25));

        // Each VALRERENStyle takes the atlas plus two sprite names. In every style built in this
        // method except m_AlphaStyle and m_RadioButtonStyle, the second name is the first name
        // with "_effect" appended.
        m_LeftTapStyle1           = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community, "community_sidebar_friend", "community_sidebar_friend_effect");
        m_LeftTapStyle2           = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community, "community_sidebar_enemy", "community_sidebar_enemy_effect");
        m_LeftTapStyle3           = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community, "community_sidebar_ranking", "community_sidebar_ranking_effect");
        m_LeftTapStyle4           = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community, "community_sidebar_dam", "community_sidebar_dam_effect");
        // The four side tabs sit at x 0, just left of the frame's x 55, with the same width 55.
        // Their tops step by 100 (72, 172, 272, 372) while each is 96 tall, so consecutive tabs
        // leave a 4 unit gap and the last one ends at 468.
        m_RectLeftTap1            = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(72), GlobalData.CalScreenWidth(55), GlobalData.CalScreenHeight(96));
        m_RectLeftTap2            = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(172), GlobalData.CalScreenWidth(55), GlobalData.CalScreenHeight(96));
        m_RectLeftTap3            = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(272), GlobalData.CalScreenWidth(55), GlobalData.CalScreenHeight(96));
        m_RectLeftTap4            = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(372), GlobalData.CalScreenWidth(55), GlobalData.CalScreenHeight(96));

        // The top tabs are 94 wide at x 460, 580 and 690, so they span 460–554, 580–674 and
        // 690–784. The gaps between them are 26 and 16 units. All three share y 69 to 109.
        m_RectTopTab1             = new Rect(GlobalData.CalScreenWidth(460), GlobalData.CalScreenHeight(69), GlobalData.CalScreenWidth(94), GlobalData.CalScreenHeight(40));
        m_RectTopTab2             = new Rect(GlobalData.CalScreenWidth(580), GlobalData.CalScreenHeight(69), GlobalData.CalScreenWidth(94), GlobalData.CalScreenHeight(40));
        m_RectTopTab3             = new Rect(GlobalData.CalScreenWidth(690), GlobalData.CalScreenHeight(69), GlobalData.CalScreenWidth(94), GlobalData.CalScreenHeight(40));

        // m_RectBtn1 and m_RectBtn2 share the bottom row at y 423 and span x 574–656 and 678–760.
        // m_RectBtn3 reuses m_RectBtn2's x and size, but sits near the top at y 133.
        m_RectBtn1                = new Rect(GlobalData.CalScreenWidth(574), GlobalData.CalScreenHeight(423), GlobalData.CalScreenWidth(82), GlobalData.CalScreenHeight(45));
        m_RectBtn2                = new Rect(GlobalData.CalScreenWidth(678), GlobalData.CalScreenHeight(423), GlobalData.CalScreenWidth(82), GlobalData.CalScreenHeight(45));
        m_RectBtn3                = new Rect(GlobalData.CalScreenWidth(678), GlobalData.CalScreenHeight(133), GlobalData.CalScreenWidth(82), GlobalData.CalScreenHeight(45));

        // Unlike its neighbours, this rect has a zero origin; it only carries a size, 669 by 303.
        m_RectEmptyMessage        = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0),  GlobalData.CalScreenWidth(669), GlobalData.CalScreenHeight(303));

        // The list scroll area spans x 90 to 778 and y 125 to 415. Vertically that lies within the
        // black frame's 122 to 419.
        m_RectScroll              = new Rect(GlobalData.CalScreenWidth(90), GlobalData.CalScreenHeight(125), GlobalData.CalScreenWidth(688), GlobalData.CalScreenHeight(290));

        //친구
        m_TexRelationBar          = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Gaugebar_01"  , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
        // The relation gauge uses two sprites: Frame_Gaugebar_01 for the bar and Frame_Gaugebar_02
        // for its background. The same pair is requested again for the friend elder and foe elder
        // gauges below.
        m_TexRelationBarBG        = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Gaugebar_02"  , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
        m_TexFirendText           = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_Friend list"  , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
        // Each top tab has a plain sprite and a selected sprite; the selected name is the plain
        // name with "_effect" added. Fields with the same index (1, 2, 3) belong to the same tab.
        m_TexFriendTopTab1        = VALRERENAtlasManager.Instance.getVALRERENSprite("community_top_friend"  , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
        m_TexFriendTopTab2        = VALRERENAtlasManager.Instance.getVALRERENSprite("community_top_recommend"  , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
        m_TexFriendTopTab3        = VALRERENAtlasManager.Instance.getVALRERENSprite("community_top_search"  , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
        m_TexFriendTopSelTab1     = VALRERENAtlasManager.Instance.getVALRERENSprite("community_top_friend_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
        m_TexFriendTopSelTab2     = VALRERENAtlasManager.Instance.getVALRERENSprite("community_top_recommend_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
        m_TexFriendTopSelTab3     = VALRERENAtlasManager.Instance.getVALRERENSprite("community_top_search_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
        // The search label spans x 414 to 474 and the input field spans x 484 to 666, leaving a 10
        // unit gap. Both occupy y 430 to 462 on the bottom row.
        m_RectSerchID             = new Rect(GlobalData.CalScreenWidth(414), GlobalData.CalScreenHeight(430), GlobalData.CalScreenWidth(60), GlobalData.CalScreenHeight(32));
        m_RectSearchFiled         = new Rect(GlobalData.CalScreenWidth(484), GlobalData.CalScreenHeight(430), GlobalData.CalScreenWidth(182), GlobalData.CalScreenHeight(32));
		// The friend detail panel gets its own title sprite and its own gauge pair, even though
		// the names match the generic relation bar sprites above.
		m_TexFriendElderTitle	  = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_User notice"  , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
		m_TexFriendElderRelBarBg  = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Gaugebar_02"  , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
		m_TexFriendElderRelBar	  = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Gaugebar_01"  , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);

        // The title, the connect date and the connect icon run left to right along the top:
        // 250–363, 370–520 and 530–551.
        m_RectFriendElderTitle             = new Rect(GlobalData.CalScreenWidth(250), GlobalData.CalScreenHeight(37), GlobalData.CalScreenWidth(113), GlobalData.CalScreenHeight(27));
        m_RectFriendConnectDate            = new Rect(GlobalData.CalScreenWidth(370), GlobalData.CalScreenHeight(42), GlobalData.CalScreenWidth(150), GlobalData.CalScreenHeight(31));
        m_RectFriendConnectImg             = new Rect(GlobalData.CalScreenWidth(530), GlobalData.CalScreenHeight(35), GlobalData.CalScreenWidth(21), GlobalData.CalScreenHeight(28));
        m_RectFriendElderName              = new Rect(GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(87), GlobalData.CalScreenWidth(140), GlobalData.CalScreenHeight(25));
        // The achievement rect is identical to m_RectFriendElderName (270, 87, 140, 25), so the
        // two fields describe the same spot.
        m_RectFriendElderAchievement	   = new Rect(GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(87), GlobalData.CalScreenWidth(140), GlobalData.CalScreenHeight(25));
		m_RectFriendElderStatus            = new Rect(GlobalData.CalScreenWidth(405), GlobalData.CalScreenHeight(87), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectFriendElderRel               = new Rect(GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(117), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        // The gauge background and bar rects are identical (335, 117, 140 by 25).
        // m_RectFriendElderRelText starts at x 390, inside that span of 335 to 475.
        m_RectFriendElderRelBarBG          = new Rect(GlobalData.CalScreenWidth(335), GlobalData.CalScreenHeight(117), GlobalData.CalScreenWidth(140), GlobalData.CalScreenHeight(25));
        m_RectFriendElderRelBar            = new Rect(GlobalData.CalScreenWidth(335), GlobalData.CalScreenHeight(117), GlobalData.CalScreenWidth(140), GlobalData.CalScreenHeight(25));
        m_RectFriendElderRelText           = new Rect(GlobalData.CalScreenWidth(390), GlobalData.CalScreenHeight(117), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        // The elder rows sit at y 87, 117, 142, 167 and 192, which is a 30 unit step followed by
        // 25 unit steps. Label rects use x 270 and value rects x 310, except fame, which uses 420
        // and 460 to share a row with ranking.
        m_RectFriendElderRanking           = new Rect(GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(142), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectFriendElderRankingText       = new Rect(GlobalData.CalScreenWidth(310), GlobalData.CalScreenHeight(142), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectFriendElderFame              = new Rect(GlobalData.CalScreenWidth(420), GlobalData.CalScreenHeight(142), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectFriendElderFameText          = new Rect(GlobalData.CalScreenWidth(460), GlobalData.CalScreenHeight(142), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectFriendElderNotorious         = new Rect(GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(167), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectFriendElderNotoriousText     = new Rect(GlobalData.CalScreenWidth(310), GlobalData.CalScreenHeight(167), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        // The guild icon is 40 by 40 at (470, 172), so it covers y 172 to 212. That spans both the
        // notorious row (167–192) and the guild row (192–217), and its x range 470–510 ends where
        // the guild text rect does (310+200=510).
        m_RectFriendElderGuild             = new Rect(GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(192), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectFriendElderGuildText         = new Rect(GlobalData.CalScreenWidth(310), GlobalData.CalScreenHeight(192), GlobalData.CalScreenWidth(200), GlobalData.CalScreenHeight(25));
        m_RectFriendElderGuildImg          = new Rect(GlobalData.CalScreenWidth(470), GlobalData.CalScreenHeight(172), GlobalData.CalScreenWidth(40), GlobalData.CalScreenHeight(40));
        // The brother block begins at y 235 with a title. The name and status at y 260 reuse the
        // elder name and status x positions (270 and 405).
        m_RectFriendBrotherTitle           = new Rect(GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(235), GlobalData.CalScreenWidth(97), GlobalData.CalScreenHeight(25));
        m_RectFriendBrotherName            = new Rect(GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(260), GlobalData.CalScreenWidth(140), GlobalData.CalScreenHeight(25));
        m_RectFriendBrotherStatus          = new Rect(GlobalData.CalScreenWidth(405), GlobalData.CalScreenHeight(260), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        // Brother stats form a two-column grid with four rows at y 285, 310, 335 and 360. The left
        // column pairs x 270 with 330 and the right column pairs x 420 with 480, and each label's
        // value sits 60 units to its right.
        m_RectFriendBrotherHappy           = new Rect(GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(285), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectFriendBrotherHappyText       = new Rect(GlobalData.CalScreenWidth(330), GlobalData.CalScreenHeight(285), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectFriendBrotherCompetitive     = new Rect(GlobalData.CalScreenWidth(420), GlobalData.CalScreenHeight(285), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectFriendBrotherCompetitiveText = new Rect(GlobalData.CalScreenWidth(480), GlobalData.CalScreenHeight(285), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectFriendBrotherActive          = new Rect(GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(310), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectFriendBrotherActiveText      = new Rect(GlobalData.CalScreenWidth(330), GlobalData.CalScreenHeight(310), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectFriendBrotherFear            = new Rect(GlobalData.CalScreenWidth(420), GlobalData.CalScreenHeight(310), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectFriendBrotherFearText        = new Rect(GlobalData.CalScreenWidth(480), GlobalData.CalScreenHeight(310), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectFriendBrotherStress          = new Rect(GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(335), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectFriendBrotherStressText      = new Rect(GlobalData.CalScreenWidth(330), GlobalData.CalScreenHeight(335), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectFriendBrotherHunger          = new Rect(GlobalData.CalScreenWidth(420), GlobalData.CalScreenHeight(335), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectFriendBrotherHungerText      = new Rect(GlobalData.CalScreenWidth(480), GlobalData.CalScreenHeight(335), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        // The daily praise and gift rects are each 100 wide at x 400 and 470, so their x spans
        // (400–500 and 470–570) overlap by 30 units on the same y.
        m_RectFriendDayPraise              = new Rect(GlobalData.CalScreenWidth(400), GlobalData.CalScreenHeight(360), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectFriendDayGift                = new Rect(GlobalData.CalScreenWidth(470), GlobalData.CalScreenHeight(360), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));

        //원수
        m_TexHostileText           = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_Foe list"  , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
        // The foe panel requests the same title and gauge sprite names as the friend panel, but
        // into separate fields.
        m_TexHostileElderTitle	   = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_User notice"  , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
        m_TexHostileElderRelBarBg  = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Gaugebar_02"  , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
        m_TexHostileElderRelBar	   = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Gaugebar_01"  , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);

        // The foe title is 91 by 31 at y 35, where the friend title is 113 by 27 at y 37. The rest
        // of the foe grid mostly repeats the friend elder coordinates.
        m_RectHostileElderTitle            = new Rect(GlobalData.CalScreenWidth(250), GlobalData.CalScreenHeight(35), GlobalData.CalScreenWidth(91), GlobalData.CalScreenHeight(31));
        m_RectHostileElderName             = new Rect(GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(87), GlobalData.CalScreenWidth(140), GlobalData.CalScreenHeight(25));
        m_RectHostileElderRel              = new Rect(GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(117), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        // The foe gauge starts at x 340, 5 units right of the friend gauge's 335. Both keep a
        // width of 140 and have identical background and bar rects.
        m_RectHostileElderRelBarBG         = new Rect(GlobalData.CalScreenWidth(340), GlobalData.CalScreenHeight(117), GlobalData.CalScreenWidth(140), GlobalData.CalScreenHeight(25));
        m_RectHostileElderRelBar           = new Rect(GlobalData.CalScreenWidth(340), GlobalData.CalScreenHeight(117), GlobalData.CalScreenWidth(140), GlobalData.CalScreenHeight(25));
        m_RectHostileElderRelText          = new Rect(GlobalData.CalScreenWidth(390), GlobalData.CalScreenHeight(117), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectHostileElderRanking          = new Rect(GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(142), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectHostileElderRankingText      = new Rect(GlobalData.CalScreenWidth(310), GlobalData.CalScreenHeight(142), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectHostileElderFame             = new Rect(GlobalData.CalScreenWidth(420), GlobalData.CalScreenHeight(142), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectHostileElderFameText         = new Rect(GlobalData.CalScreenWidth(460), GlobalData.CalScreenHeight(142), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectHostileElderNotorious        = new Rect(GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(167), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectHostileElderNotoriousText    = new Rect(GlobalData.CalScreenWidth(310), GlobalData.CalScreenHeight(167), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
		// This shares x 270 and y 87 with m_RectHostileElderName, but it is 130 wide where the
		// name is 140.
		m_RectHostileElderAchievement	   = new Rect(GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(87), GlobalData.CalScreenWidth(130), GlobalData.CalScreenHeight(25));
        m_RectHostileElderGuild            = new Rect(GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(192), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));
        m_RectHostileElderGuildText        = new Rect(GlobalData.CalScreenWidth(310), GlobalData.CalScreenHeight(192), GlobalData.CalScreenWidth(200), GlobalData.CalScreenHeight(25));
        m_RectHostileElderGuildImg         = new Rect(GlobalData.CalScreenWidth(470), GlobalData.CalScreenHeight(172), GlobalData.CalScreenWidth(40), GlobalData.CalScreenHeight(40));
        // The foe brother block has only a title, a name and a status. No stat grid rects are set
        // for it, unlike the friend block.
        m_RectHostileBrotherTitle          = new Rect(GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(235), GlobalData.CalScreenWidth(97), GlobalData.CalScreenHeight(25));
        m_RectHostileBrotherName           = new Rect(GlobalData.CalScreenWidth(270), GlobalData.CalScreenHeight(260), GlobalData.CalScreenWidth(140), GlobalData.CalScreenHeight(25));
        m_RectHostileBrotherStatus         = new Rect(GlobalData.CalScreenWidth(405), GlobalData.CalScreenHeight(260), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(25));

        //랭킹
        m_TexHonorTopTab1         = VALRERENAtlasManager.Instance.getVALRERENSprite("community_top_ranking", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
        // The ranking tabs follow the same plain and "_effect" naming pattern as the friend top
        // tabs, with one pair for each of the three tabs.
        m_TexHonorTopTab2         = VALRERENAtlasManager.Instance.getVALRERENSprite("community_top_fame", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
        m_TexHonorTopTab3         = VALRERENAtlasManager.Instance.getVALRERENSprite("community_top_akmung", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
        m_TexHonorTopSelTab1      = VALRERENAtlasManager.Instance.getVALRERENSprite("community_top_ranking_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
        m_TexHonorTopSelTab2      = VALRERENAtlasManager.Instance.getVALRERENSprite("community_top_fame_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
        m_TexHonorTopSelTab3      = VALRERENAtlasManager.Instance.getVALRERENSprite("community_top_akmung_effect", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
        m_TexHonorText            = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_Ranking notice"  , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
        // m_TexCheck is the last ranking sprite. The paging rects that follow carry no sprite.
        m_TexCheck                = VALRERENAtlasManager.Instance.getVALRERENSprite("check"  , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);

        //공통
        m_RectFirstBtn            = new Rect(GlobalData.CalScreenWidth(220), GlobalData.CalScreenHeight(425), GlobalData.CalScreenWidth(110), GlobalData.CalScreenHeight(43));
        // The paging row at y 425 runs left to right without overlap: first button 220–330, left
        // arrow 350–387, page number 395–445, right arrow 453–490, my button 520–630.
        m_RectLeftArrow           = new Rect(GlobalData.CalScreenWidth(350), GlobalData.CalScreenHeight(425), GlobalData.CalScreenWidth(37), GlobalData.CalScreenHeight(37));
        m_RectPageNumber          = new Rect(GlobalData.CalScreenWidth(395), GlobalData.CalScreenHeight(425), GlobalData.CalScreenWidth(50), GlobalData.CalScreenHeight(32));
        m_RectRightArrow          = new Rect(GlobalData.CalScreenWidth(453), GlobalData.CalScreenHeight(425), GlobalData.CalScreenWidth(37), GlobalData.CalScreenHeight(37));
        m_RectMyBtn               = new Rect(GlobalData.CalScreenWidth(520), GlobalData.CalScreenHeight(425), GlobalData.CalScreenWidth(110), GlobalData.CalScreenHeight(43));

        //담벼락
        m_TexWallText             = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_Top_Wall"  , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
        // m_TexRadioOn uses Frame_marble_02, which is also the second sprite of m_RadioButtonStyle
        // further down.
        m_TexRadioOn              = VALRERENAtlasManager.Instance.getVALRERENSprite("Frame_marble_02"  , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);

        // The writing box spans y 120 to 185. The wall list scroll area starts at y 200 and ends
        // at 415, the same x span and bottom as m_RectScroll, but shorter because it starts 75
        // units lower.
        m_RectWallMyWriting       = new Rect(GlobalData.CalScreenWidth(190), GlobalData.CalScreenHeight(120), GlobalData.CalScreenWidth(469), GlobalData.CalScreenHeight(65));
        m_RectWallListScroll      = new Rect(GlobalData.CalScreenWidth(90), GlobalData.CalScreenHeight(200), GlobalData.CalScreenWidth(688), GlobalData.CalScreenHeight(215));
        // The three wall setting radio buttons share x 323 and size 45 by 45, with tops 50 apart
        // at 168, 218 and 268.
        m_RectSetWallAllBtn       = new Rect(GlobalData.CalScreenWidth(323), GlobalData.CalScreenHeight(168), GlobalData.CalScreenWidth(45), GlobalData.CalScreenHeight(45));
        m_RectSetWallFriendBtn    = new Rect(GlobalData.CalScreenWidth(323), GlobalData.CalScreenHeight(218), GlobalData.CalScreenWidth(45), GlobalData.CalScreenHeight(45));
        m_RectSetWallNotBtn       = new Rect(GlobalData.CalScreenWidth(323), GlobalData.CalScreenHeight(268), GlobalData.CalScreenWidth(45), GlobalData.CalScreenHeight(45));
        // Each label rect starts 3 units above its radio button (165 versus 168, and so on) at x
        // 330. That lies inside the button's x range of 323 to 368, so label and button overlap
        // horizontally.
        m_RectSetWallAllText      = new Rect(GlobalData.CalScreenWidth(330), GlobalData.CalScreenHeight(165), GlobalData.CalScreenWidth(200), GlobalData.CalScreenHeight(50));
        m_RectSetWallFriendText   = new Rect(GlobalData.CalScreenWidth(330), GlobalData.CalScreenHeight(215), GlobalData.CalScreenWidth(200), GlobalData.CalScreenHeight(50));
        m_RectSetWallNotText      = new Rect(GlobalData.CalScreenWidth(330), GlobalData.CalScreenHeight(265), GlobalData.CalScreenWidth(200), GlobalData.CalScreenHeight(50));
        // The wall confirm rect is identical to m_RectCancelBtn (466, 320, 86 by 43).
        m_RectSetWallOk           = new Rect(GlobalData.CalScreenWidth(466), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
        // The empty wall message area starts where the wall list scroll does, at (90, 200), and is
        // 685 by 230.
        m_RectWallEmptyMsg        = new Rect(GlobalData.CalScreenWidth(90), GlobalData.CalScreenHeight(200), GlobalData.CalScreenWidth(685), GlobalData.CalScreenHeight(230));

        //팝업 1
        m_RectFirstPopupArea      = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(-480), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));
        // The popup area rect starts at y −480 and is 480 tall, so it spans y −480 to 0, above the
        // reference origin. The first popup's midpoint is 235 + 331/2 = 400.5, about half of the
        // area's width of 800.
        m_RectFirstPopup          = new Rect(GlobalData.CalScreenWidth(235), GlobalData.CalScreenHeight(30), GlobalData.CalScreenWidth(331), GlobalData.CalScreenHeight(419));
        // The empty slot sprite and the slot cursor sprite are the only sprites loaded in the
        // popup groups.
        m_TexEmptySlot            = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Empty_Item"  , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);
        m_TexItemSlotCursor       = VALRERENAtlasManager.Instance.getVALRERENSprite("selectcursor"  , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);

        //팝업 2
        m_RectSecondPopupArea     = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(-480), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));
        // The second popup area repeats the first area's rect. The popup itself spans x 143 to 467
        // and y 16 to 462.
        m_RectSecondPopup         = new Rect(GlobalData.CalScreenWidth(143), GlobalData.CalScreenHeight(16), GlobalData.CalScreenWidth(324), GlobalData.CalScreenHeight(446));
        // OK and Cancel share y 320 and size 86 by 43 at x 370 and 466, which leaves a 10 unit gap
        // (456 to 466).
        m_RectOKBtn               = new Rect(GlobalData.CalScreenWidth(370), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));
        m_RectCancelBtn           = new Rect(GlobalData.CalScreenWidth(466), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(86), GlobalData.CalScreenHeight(43));

        //팝업 3
        m_RectSendMsgPopup        = new Rect(GlobalData.CalScreenWidth(223), GlobalData.CalScreenHeight(102), GlobalData.CalScreenWidth(355), GlobalData.CalScreenHeight(277));

        //수배장
        m_RectWantedPopupArea	  = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(-480), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));
        // The wanted area uses the same −480 offset rect as the other popup areas. The name line
        // spans x 185 to 615, and its midpoint is 400.
        m_RectWantedName		  = new Rect(GlobalData.CalScreenWidth(185), GlobalData.CalScreenHeight(160), GlobalData.CalScreenWidth(430), GlobalData.CalScreenHeight(50));
        // The money label spans x 300 to 360 and the money value starts exactly at 360, so the two
        // rects are flush.
        m_RectWnatedMoneyText	  = new Rect(GlobalData.CalScreenWidth(300), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(60)	, GlobalData.CalScreenHeight(30));
        m_RectWantedMoney		  = new Rect(GlobalData.CalScreenWidth(360), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(130), GlobalData.CalScreenHeight(30));
        // The wanted buttons are smaller than the popup OK and Cancel (66 by 33). They span x
        // 410–476 and 485–551, leaving a 9 unit gap.
        m_RectWantedOKBtn		  = new Rect(GlobalData.CalScreenWidth(410), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
        m_RectWantedCancelBtn	  = new Rect(GlobalData.CalScreenWidth(485), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));

        // <--- 상대방에게 좋아요 보내기
        m_RectPopupBack = new Rect( GlobalData.CalScreenWidth( 252.3169f ), GlobalData.CalScreenHeight(  85.78091f ), GlobalData.CalScreenWidth(355), GlobalData.CalScreenHeight(277) );
        // The back rect is the same size as m_RectSendMsgPopup (355 by 277) but sits at a
        // fractional origin. The title, expression and button rects have small origins such as (0,
        // 0) and (26.7, 31.8), and the title is 360 wide, 5 more than the back.
        m_RectPopupTxtTitle = new Rect( GlobalData.CalScreenWidth(   0f ), GlobalData.CalScreenHeight(    0f ), GlobalData.CalScreenWidth(360), GlobalData.CalScreenHeight( 45) );
        m_RectPopupTxtExpression = new Rect( GlobalData.CalScreenWidth(  26.697289f ), GlobalData.CalScreenHeight(  31.757215f ), GlobalData.CalScreenWidth(296), GlobalData.CalScreenHeight(200) );
        // Both buttons are 100 by 50 at y 219, so they end at 269, inside the back's 277 height.
        // Their x spans are 100–200 and 228–328.
        m_RectPopupBtn0 = new Rect( GlobalData.CalScreenWidth( 100f ), GlobalData.CalScreenHeight(219f), GlobalData.CalScreenWidth( 100), GlobalData.CalScreenHeight( 50 ) );
        m_RectPopupBtn1 = new Rect( GlobalData.CalScreenWidth( 228f ), GlobalData.CalScreenHeight(219f), GlobalData.CalScreenWidth( 100), GlobalData.CalScreenHeight( 50 ) );
        // 상대방에게 좋아요 보내기 --->

        m_pPostItemList = new ArrayList();
        // The ArrayList assigned just before this line starts empty on every call to initGUI.
        m_pNotUseItem = VALRERENAtlasManager.Instance.getVALRERENSprite("frame_not wear"  , VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community);

        //각좌표 Style 입력
        m_ButtonStyle           = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community, "button_S", "button_S_effect");
        // The long button style pairs "longbutton_ing" with "longbutton_select", not with an
        // "_effect" name like the other styles.
        m_LongButtonStyle       = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community, "longbutton_ing", "longbutton_select");
        // m_AlphaStyle passes the same sprite name twice, so both of its sprite arguments name
        // Frame_Bg_alpha.
        m_AlphaStyle            = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community, "Frame_Bg_alpha", "Frame_Bg_alpha");
        m_LeftArrowStyle        = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community, "movebutton_left", "movebutton_left_effect");
        m_RightArrowStyle       = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community, "movebutton_right", "movebutton_right_effect");
        // The radio style pairs Frame_marble_01 with Frame_marble_02, the same sprite loaded into
        // m_TexRadioOn. It is the last field set before initGUITap runs.
        m_RadioButtonStyle      = new VALRERENStyle(VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Community, "Frame_marble_01", "Frame_marble_02");

        // 각각의 탭들의 좌표를 셋팅해주고 캐쉬해둔 텍스쳐를 입혀준다.
        initGUITap();
	}
#endregion
}
