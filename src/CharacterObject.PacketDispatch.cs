/*
 * Routes each incoming server packet to a handler chosen by its 16-bit ID, and holds a few of
 * those handlers. OnProcessPacket rejects a null packet, switches on GetID() and calls one handler
 * for each listed ID; an ID not listed is dropped without any effect. The handlers either read the
 * body field by field with ReadByte, ReadWord and ReadDWord, or hand the whole packet to a
 * manager's GetInfoPacket, and store the result in GlobalData, a UIManager view or the battle
 * brother. If any handler throws, the error is logged and, when a login screen exists, a popup is
 * shown and a version request is sent again.
 */
using UnityEngine;
using System;
using System.Diagnostics;

public partial class CharacterObject : MonoBehaviour, FCNGUICreateEventInterface
{
	/// <summary>
	/// Central dispatcher for received packets. It picks the handler from the packet ID alone, so
	/// every handler receives the packet with its body still unread and must consume the body in
	/// the layout the server used. Nothing is returned; each handler's work is done through side
	/// effects on shared state.
	/// </summary>
	void OnProcessPacket( Packet pPacket )
	{
		// A null packet is logged and rejected here, so no handler below ever receives null.
		if( pPacket == null )
		{
			UnityEngine.Debug.Log("OnProcessPacket pPacket is null");
			return;
		}
		
		UInt16 id = 0;
		// If reading the ID throws, the exception is only logged under the "ProcessPacket 1" tag
		// and execution still goes on into the dispatch block, which reads the ID again on its
		// own.
		try
		{
			id = pPacket.GetID();
		}
		catch( Exception e )
		{
			UnityEngine.Debug.Log("ProcessPacket 1 : " + e);
		}
		
		// Everything a handler does runs inside this try, so a failure anywhere in parsing or UI
		// updates ends up in the catch below instead of leaving this method.
		try
		{
			// C# requires every case label to be a distinct constant, so a new packet ID must not
			// repeat one already listed. The order of the cases has no effect on matching, and
			// with no default branch an unknown ID simply falls out of the switch.
			switch( pPacket.GetID() )
			{
				/* login */
				case 8193:
					OnCS_AU_VERSION_ACK( pPacket );
					break;
				case 8195:
					OnCS_AU_LOGIN_ACK( pPacket );
					break;
				case 8249:
					OnCS_AU_LOGINGPLUS_ACK( pPacket );
					break;			
				case 8251:	
					OnCS_AU_ACTIVATE_ACK( pPacket );
					break;
				case 8197:
					OnCS_AU_WORLDINFOLIST_ACK( pPacket );
					break;
				case 8205:
					OnCS_AU_GAMESERVER_ACK( pPacket );
					break;
				case 8211:
					OnCS_AU_NEWACCOUNT_ACK( pPacket );
					break;
				case 8213:
					OnCS_AU_KEYLOGIN_ACK( pPacket );
					break;
				case 8215:
					OnCS_AU_PING_ACK( pPacket );
					break;
				case 8247:
					OnCS_AU_CHANGEACCEPTOK_ACK( pPacket );
					break;
				case 8217:
					OnCS_AU_STARTGAME_ACK( pPacket );
					break;
				case 8219:
					OnCS_AU_ENDGAME_ACK( pPacket );
					break;
				case 8223:
					OnCS_AU_NOTICE_ACK( pPacket );
					break;
				case 8225:
					OnCS_AU_PATCHFILELIST_ACK( pPacket );
					break;
					
				/* mygame */
				case 8449:
					OnCS_MY_LOGIN_ACK( pPacket );
					break;
				case 8451:
					OnCS_MY_LOGOUT_ACK( pPacket );
					break;
				case 8453:
					OnCS_MY_CHARLIST_ACK( pPacket );
					break;
				case 8455:
					OnCS_MY_NEWCHAR_ACK( pPacket );
					break;
				case 8457:
					OnCS_MY_DELCHAR_ACK( pPacket );
					break;
				case 8459:
					OnCS_MY_CHARINFO_ACK( pPacket );
					break;
				case 8461:
					OnCS_MY_PING_ACK( pPacket );
					break;
				case 8463:
					OnCS_MY_MYINFO_ACK( pPacket );
					break;
				case 8465:
					OnCS_MY_NEWMYINFO_ACK( pPacket );
					break;
				case 8467:
					OnCS_MY_DATALOAD_ACK( pPacket );
					break;
				case 8471:
					OnCS_MY_MAKESCHEDULE_ACK( pPacket );
					break;
				case 8473:
					OnCS_MY_UPDATESCHEDULE_ACK( pPacket );
					break;
				case 8475:
					OnCS_MY_DELSCHEDULE_ACK( pPacket );
					break;
				case 8477:
					OnCS_MY_CANCELSCHEDULE_ACK( pPacket );
					break;
				case 8479:
					OnCS_MY_APINFO_ACK( pPacket );
					break;
				case 8481:
					OnCS_MY_CHANGEAPINFO_ACK( pPacket );
					break;
				case 8483:
					OnCS_MY_USEAPINFO_ACK( pPacket );
					break;
				case 8485:
					OnCS_MY_MONEY_ACK( pPacket );
					break;
				case 8543:		
					OnCS_MY_MONEYNEW_ACK( pPacket );	
					break;
				case 8539:
					OnCS_MY_UPDATENEWOPTION_ACK( pPacket );
					break;
				case 8489:
					OnCS_MY_BROTHERSTATUS_ACK( pPacket );
					break;
				case 8491:
					OnCS_MY_SCHEDULERESULT_ACK( pPacket );
					break;
				case 8493:
					OnCS_MY_HONORLIST_ACK( pPacket );
					break;
				case 8495:
					OnCS_MY_NOTORIOUSLIST_ACK( pPacket );
					break;
				case 8497:
					OnCS_MY_RANKLIST_ACK( pPacket );
					break;
				case 8499:
					OnCS_MY_RANKINFO_ACK( pPacket );
					break;
				case 8501:
					OnCS_MY_FAMEINFO_ACK( pPacket );
					break;
				case 8503:
					OnCS_MY_NOTORIOUSINFO_ACK( pPacket );
					break;
				case 8505:
					OnCS_MY_BATTLERESULTINFO_ACK( pPacket );
					break;
				case 8537:
					OnCS_MY_BATTLERESULTINFONEW_ACK( pPacket );
					break;				
				case 8507:
					OnCS_MY_ALERT_ACK( pPacket );
					break;
				case 8509:
					OnCS_MY_UPDATETUTORIAL_ACK( pPacket );
					break;
				case 8545:	
					OnCS_MY_UPDATETUTORIALNEW_ACK( pPacket );
					break;
				case 8511:
					OnCS_MY_TRADEMARKETITEMLIST_ACK( pPacket );
					break;
				case 8513:
					OnCS_MY_CASHINFO_ACK( pPacket );
					break;
				case 8517:
					OnCS_MY_UPDATETITLEINFO_ACK( pPacket );
					break;
				case 8519:
					OnCS_MY_ACHIEVEMENTLIST_ACK( pPacket );
					break;
				case 8521:
					OnCS_MY_ACHIEVEMENTDETAIL_ACK( pPacket );
					break;
				case 8523:
					OnCS_MY_ACHIEVEMENTCOMPLETE_ACK( pPacket );
					break;
				case 8525:
					OnCS_MY_UPDATEACHIEVEMENT_ACK( pPacket );
					break;
				case 8527:
					OnCS_MY_MYGUILDINFO_ACK( pPacket );
					break;
				case 8529:
					OnCS_MY_MYGUILDMEMBERLIST_ACK( pPacket );
					break;
				case 8531:
					OnCS_MY_MYGUILDCHALLENGERESULT_ACK( pPacket );
					break;
				case 8533:
					OnCS_MY_MYGUILDRANK_ACK( pPacket );
					break;
				/* inforequest */
				case 8735:
					OnCS_IF_INVENTORYINFOLIST_ACK( pPacket );
					break;
				case 8737:
					OnCS_IF_INVENTORYINFO_ACK( pPacket );
					break;
				case 8739:
					OnCS_IF_MISSIONLIST_ACK( pPacket );
					break;
				case 8741:
					OnCS_IF_SCHEDULELIST_ACK( pPacket );
					break;
				case 8743:
					OnCS_IF_EVENTLIST_ACK( pPacket );
					break;
				case 8745:
					OnCS_IF_EPISODELIST_ACK( pPacket );
					break;
				case 8747:
					OnCS_IF_MAPDATALOAD_ACK( pPacket );
					break;
				case 8749:
					OnCS_IF_LEVELUP_ACK( pPacket );
					break;
				case 8751:
					OnCS_IF_NEWEVENT_ACK( pPacket );
					break;
				case 8753:
					OnCS_IF_UPDATEEVENT_ACK( pPacket );
					break;
				case 8755:
					OnCS_IF_DELEVENT_ACK( pPacket );
					break;
				case 8757:
					OnCS_IF_NEWMISSION_ACK( pPacket );
					break;
				case 8759:
					OnCS_IF_UPDATEMISSION_ACK( pPacket );
					break;
				case 8761:
					OnCS_IF_DELMISSION_ACK( pPacket );
					break;
				case 8763:
					OnCS_IF_NEWEPISODE_ACK( pPacket );
					break;
				case 8765:
					OnCS_IF_UPDATEEPISODE_ACK( pPacket );
					break;
				case 8767:
					OnCS_IF_DELEPISODE_ACK( pPacket );
					break;
				case 8717:
					OnCS_IF_OBJECTLIFE_ACK( pPacket );
					break;
				case 8719:
					OnCS_IF_OBJECTSTATUS_ACK( pPacket );
					break;
				case 8721:
					OnCS_IF_OBJECTEXP_ACK( pPacket );
					break;
				case 8725:
					OnCS_IF_OBJECTPOWER_ACK( pPacket );
					break;
				case 8727:
					OnCS_IF_MISSIONRESULTINFO_ACK( pPacket );
					break;
				case 8769:
					OnCS_IF_SCHEDULETIME_ACK( pPacket );
					break;
				case 8773:
					OnCS_IF_MISSIONITEM_ACK( pPacket );
					break;
				case 8775:
					OnCS_IF_MESSAGELIST_ACK( pPacket );
					break;
				case 8777:
					OnCS_IF_FRIENDLIST_ACK( pPacket );
					break;
				case 8779:
					OnCS_IF_HOSTILELIST_ACK( pPacket );
					break;
				case 8781:
					OnCS_IF_SENDGIFTLIST_ACK( pPacket );
					break;
				case 8783:
					OnCS_IF_RECVGIFTLIST_ACK( pPacket );
					break;
				case 8785:
					OnCS_IF_SENDPOSTLIST_ACK( pPacket );
					break;
				case 8787:
					OnCS_IF_RECVPOSTLIST_ACK( pPacket );
					break;
				case 8789:
					OnCS_IF_PRAISELIST_ACK( pPacket );
					break;
				case 8791:
					OnCS_IF_ESCORTLIST_ACK( pPacket );
					break;
				case 8793:
					OnCS_IF_RECVESCORTLIST_ACK( pPacket );
					break;
				case 8795:
					OnCS_IF_REGISTESCORTLIST_ACK( pPacket );
					break;
				case 8797:
					OnCS_IF_OBJECTINFO_ACK( pPacket );
					break;
				case 8799:
					OnCS_IF_CONNECTINFO_ACK( pPacket );
					break;
				case 8801:
					OnCS_IF_COMMENTLIST_ACK( pPacket );
					break;
				case 8803:
					OnCS_IF_OBJECTEQUIPINFO_ACK( pPacket );
					break;
				case 8805:		
					OnCS_IF_POSITIVEEFFECTLIST_ACK( pPacket );
					break;
				case 8811:		
					OnCS_IF_BROTHERATTACKER_ACK( pPacket );
					break;					
				case 8813:
					OnCS_IF_WANTEDLIST_ACK( pPacket );
					break;
				case 8815:
					OnCS_IF_MAKEWANTED_ACK( pPacket );
					break;
				case 8817:
					OnCS_IF_ADDWANTED_ACK( pPacket );
					break;
				case 8819:
					OnCS_IF_DELWANTED_ACK( pPacket );
					break;
				case 8821:
					OnCS_IF_SEARCHFRIEND_ACK( pPacket );
					break;
				case 8823:
					OnCS_IF_MATCHFRIEND_ACK( pPacket );
					break;
				case 8825:
					OnCS_IF_REVENGELOGLIST_ACK( pPacket );
					break;
				case 8827:
					OnCS_IF_ADDREVENGELOG_ACK( pPacket );
					break;
				case 8829:
					OnCS_IF_HONORLIST_ACK( pPacket );
					break;
				case 8831:
					OnCS_IF_NOTORIOUSLIST_ACK( pPacket );
					break;
				case 8833:
					OnCS_IF_RANKLIST_ACK( pPacket );
					break;
				case 8835:
					OnCS_IF_LEVELUPGIFT_ACK( pPacket );
					break;
				case 8837:
					OnCS_IF_MISSIONFRIENDINFO_ACK( pPacket );
					break;
				case 8839:
					OnCS_IF_FRIENDHOSTILELIST_ACK( pPacket );
					break;
				case 8841:
					OnCS_IF_REQUESTMAKEUP_ACK( pPacket );
					break;
				case 8843:
					OnCS_IF_REPLYMAKEUP_ACK( pPacket );
					break;
				case 8845:		
					OnCS_IF_NOTICE_ACK( pPacket );	
					break;
				case 8847:
					OnCS_IF_GUILDINFOLIST_ACK( pPacket );
					break;
				case 8849:
					OnCS_IF_GUILDINFO_ACK( pPacket );
					break;
				case 8851:
					OnCS_IF_GUILDMEMBERLIST_ACK( pPacket );
					break;
				case 8853:
					OnCS_IF_GUILDMEMBER_ACK( pPacket );
					break;
				case 8855:
					OnCS_IF_GUILDRANKLIST_ACK( pPacket );
					break;
				case 8857:
					OnCS_IF_OBJECTGUILDINFO_ACK( pPacket );
					break;	
					
					/*nvmsg*/
				case 8961:		
					// Cases 8961 and 8963 call NV handlers. The IF and EC cases that follow them
					// are dispatched the same way despite sitting under this heading.
					OnCS_NV_STARTGAME_ACK( pPacket );	
					break;
				case 8963:		
					OnCS_NV_ENDGAME_ACK( pPacket );		
					break;	
				case 8883:
					OnCS_IF_SURVIVALRANKLIST_ACK( pPacket );
					break;
				case 8885:
					OnCS_IF_SURVIVALRANKINFO_ACK( pPacket );
					break;
				case 8887:
					OnCS_IF_GUILDBATTLETIMETABLE_ACK( pPacket );
					break;
				case 8859:
					OnCS_IF_MAPOCCUPATIONLIST_ACK( pPacket );
					break;
				case 8861:
					OnCS_IF_MAPOCCUPATIONINFO_ACK( pPacket );
					break;	
				case 8871:
					OnCS_IF_GUILDBATTLEAPPLY_ACK( pPacket );
					break;
				case 8865:
					OnCS_IF_GUILDBATTLEAPPLYTIME_ACK( pPacket );
					break;
				case 8863:
					OnCS_IF_GUILDBATTLETIME_ACK( pPacket );
					break;
				case 8867:
					OnCS_IF_GUILDBATTLESTART_ACK( pPacket );
					break;
				case 8869:
					OnCS_IF_GUILDBATTLEEND_ACK( pPacket );
					break;
				case 8873:
					OnCS_IF_GUILDMAPOCCUPATION_ACK( pPacket );
					break;
				case 8875:
					OnCS_IF_GUILDBATTLEINFO_ACK( pPacket );
					break;
				case 8877:
					OnCS_IF_GUILDBATTLESCORE_ACK( pPacket );
					break;
				case 8879:
					OnCS_IF_GUILDMEMBERCONTRIBUTIONLIST_ACK( pPacket );
					break;
				case 8881:
					OnCS_IF_GUILDMEMBERCONTRIBUTION_ACK( pPacket );
					break;
				case 8905:
					OnCS_IF_VERSIONOPTION_ACK( pPacket );
					break;
				case 8907:
					OnCS_IF_GUIDEMISSION_ACK( pPacket );
					break;
				case 8909:
					OnCS_IF_GUIDEMISSIONCOMPLETE_ACK( pPacket );
					break;
				case 8911:
					OnCS_IF_LUCKYCARD_ACK( pPacket );
					break;
				case 8913:
					OnCS_IF_GETLUCKYCARD_ACK( pPacket );
					break;
				case 8915:
					OnCS_IF_SELECTANGELDEVIL_ACK( pPacket );
					break;
				case 8917:
					OnCS_IF_PREPARECASHRECHARGE_ACK( pPacket );
					break;
				case 8919:
					OnCS_IF_APPLEITEMLIST_ACK( pPacket );
					break;
				case 8921:
					OnCS_IF_TSTOREITEMLIST_ACK( pPacket );
					break;
				case 8923:
					OnCS_IF_OLLEHITEMLIST_ACK( pPacket );
					break;
				case 8925:
					OnCS_IF_GOOGLEITEMLIST_ACK( pPacket );
					break;
				case 8927:
					OnCS_IF_COSTINFOLIST_ACK( pPacket );
					break;
				case 8931:
					OnCS_IF_ERRORMESSAGE_ACK( pPacket );
					break;
				case 9749:			
					OnCS_EC_APPLEBUYITEM_ACK( pPacket );  
					break;	
				case 9751:		
					OnCS_EC_TSTOREBUYITEM_ACK( pPacket );  
					break;	
				case 9753:		
					OnCS_EC_OLLEHBUYITEM_ACK( pPacket );  
					break;	
				case 9755:		
					OnCS_EC_GOOGLEBUYITEM_ACK( pPacket );  
					break;	
					/*item*/
				case 9249:
					OnCS_IM_UPGRADEWAREHOUSE_ACK( pPacket );
					break;
				case 9217:
					OnCS_IM_INVENTORYITEMLIST_ACK( pPacket );
					break;
				case 9219:
					OnCS_IM_ADDITEM_ACK( pPacket );
					break;
				case 9221:
					OnCS_IM_DELITEM_ACK( pPacket );
					break;
				case 9223:
					OnCS_IM_CHANGEITEM_ACK( pPacket );
					break;
				case 9225:
					OnCS_IM_MOVEITEM_ACK( pPacket );
					break;
				case 9227:
					OnCS_IM_USEITEM_ACK( pPacket );
					break;
				case 9229:
					OnCS_IM_ITEMAMOUNT_ACK( pPacket );
					break;
				case 9231:		
					OnCS_IM_NEWADDITEM_ACK( pPacket );		
					break;
				case 9233:		
					OnCS_IM_UPGRADEITEM_ACK( pPacket );		
					break;
				case 9235:		
					OnCS_IM_USECASHITEM_ACK( pPacket );		
					break;
				case 9237:		
					OnCS_IM_UPGRADEITEMRESET_ACK( pPacket );
					break;
				case 9239:
					OnCS_IM_OBJECTINVENTORYITEMLIST_ACK( pPacket );
					break;
				case 9241:		
					OnCS_IM_ITEMSTATCHANGE_ACK(pPacket);		
					break;
				case 9243:		
					OnCS_IM_ADDSOCKET_ACK(pPacket);		
					break;
				case 9245:		
					OnCS_IM_RESETSOCKET_ACK(pPacket);		
					break;	
				case 9247:		
					OnCS_IM_INCREASESOCKET_ACK(pPacket);		
					break;	
				// Case 8903 sits among the item cases but calls an IF handler.
				case 8903:		
					OnCS_IF_UPDATEITEM_ACK(pPacket);
					break;	
				case 9473:		
					OnCS_BT_ATTACK_ACK( pPacket );
					break;	
				case 9475:		
					OnCS_BT_POSITIVEEFFECT_ACK( pPacket );
					break;		
				case 9487:		
					OnCS_BT_MISSIONATTACK_ACK( pPacket );
					break;	
				case 9477:		
					OnCS_BT_REVENGEATTACK_ACK( pPacket );
					break;	
				case 9479:		
					OnCS_BT_REVENGERESULT_ACK( pPacket );
					break;	
				case 9481:		
					OnCS_BT_WANTEDATTACK_ACK( pPacket );
					break;	
				case 9483:		
					OnCS_BT_WANTEDRESULT_ACK( pPacket );
					break;	
				case 9485:		
					OnCS_BT_REQUESTMISSION_ACK( pPacket );
					break;
				case 9489:		
					OnCS_BT_GUILDBATTLEATTACK_ACK( pPacket );
					break;
				case 9491:
					OnCS_BT_GUILDBATTLERESULT_ACK( pPacket );
					break;
				/* encounter */
				case 9729:
					OnCS_EC_BUYITEM_ACK( pPacket );
					break;
				case 9731:
					OnCS_EC_SELLITEM_ACK( pPacket );
					break;
				case 9733:		
					OnCS_EC_ADDMARKETITEM_ACK( pPacket );	
					break;	
				case 9735:		
					OnCS_EC_DELMARKETITEM_ACK	( pPacket );	
					break;	
				case 9737:		
					OnCS_EC_UPDATEMARKETITEM_ACK	( pPacket );	
					break;	
				case 9739:		
					OnCS_EC_BUYMARKETITEM_ACK	( pPacket );	
					break;	
				case 9741:		
					OnCS_EC_SEARCHMARKETITEM_ACK( pPacket );	
					break;	
				case 9743:		
					OnCS_EC_BUYCASHITEM_ACK( pPacket );	
					break;	
				case 9745:
					OnCS_EC_SEARCHTRADEITEM_ACK( pPacket );
					break;
				case 9747:
					OnCS_EC_BUYMAP_ACK( pPacket );
					break;	
				/* relation */
				
				case 9985:					
					OnCS_RL_CHAT_ACK( pPacket );
					break;
				case 9987:					
					OnCS_RL_NEWMESSAGE_ACK( pPacket );
					break;
				case 9989:					
					OnCS_RL_UPDATEMESSAGE_ACK( pPacket );
					break;
				case 9991:					
					OnCS_RL_REQUESTFRIEND_ACK( pPacket );
					break;
				case 9993:					
					OnCS_RL_REPLYFRIEND_ACK( pPacket );
					break;
				case 9995:					
					OnCS_RL_MAKEFRIEND_ACK( pPacket );
					break;
				case 9997:					
					OnCS_RL_UPDATEFRIEND_ACK( pPacket );
					break;
				case 9999:					
					OnCS_RL_MAKEHOSTILE_ACK( pPacket );
					break;
				case 10001:					
					OnCS_RL_UPDATEHOSTILE_ACK( pPacket );
					break;
				case 10003:					
					OnCS_RL_SENDGIFT_ACK( pPacket );
					break;
				case 10005:					
					OnCS_RL_RECVGIFT_ACK( pPacket );
					break;
				case 10007:					
					OnCS_RL_UPDATEGIFT_ACK( pPacket );
					break;
				case 10009:					
					OnCS_RL_SENDPOST_ACK( pPacket );
					break;
				case 10011:					
					OnCS_RL_RECVPOST_ACK( pPacket );
					break;
				case 10013:					
					OnCS_RL_UPDATEPOST_ACK( pPacket );
					break;
				case 10015:					
					OnCS_RL_NEWPRAISE_ACK( pPacket );
					break;
				case 10017:					
					OnCS_RL_UPDATEPRAISE_ACK( pPacket );
					break;
				case 10019:					
					OnCS_RL_MAKESCORT_ACK( pPacket );
					break;
				case 10021:					
					OnCS_RL_UPDATEESCORT_ACK( pPacket );
					break;
				case 10023:					
					OnCS_RL_REGISTESCORT_ACK( pPacket );
					break;
				case 10025:					
					OnCS_RL_REQUESTESCORT_ACK( pPacket );
					break;
				case 10027:					
					OnCS_RL_ACCEPTESCORT_ACK( pPacket );
					break;
				case 10029:					
					OnCS_RL_UPDATEREGISTESCORT_ACK( pPacket );
					break;
				case 10031:					
					OnCS_RL_MAKECOMMENT_ACK( pPacket );
					break;
				case 10033:					
					OnCS_RL_DELETECOMMENT_ACK( pPacket );
					break;
				case 10035:					
					OnCS_RL_ADDMYCOMMENT_ACK( pPacket );
					break;
				case 10037:					
					OnCS_RL_MAKEGUILD_ACK( pPacket );
					break;
				case 10039:					
					OnCS_RL_REMOVEGUILD_ACK( pPacket );
					break;
				case 10041:					
					OnCS_RL_ADDGUILDMEMBER_ACK( pPacket );
					break;
				case 10043:					
					OnCS_RL_REMVOEGUILDMEMBER_ACK( pPacket );
					break;
				case 10045:					
					OnCS_RL_INVITEGUILD_ACK( pPacket );
					break;
				case 10047:					
					OnCS_RL_ENTERGUILD_ACK( pPacket );
					break;
				case 10049:					
					OnCS_RL_ACCEPTGUILD_ACK( pPacket );
					break;
				case 10051:					
					OnCS_RL_ACCEPTOKGUILD_ACK( pPacket );
					break;
				case 10053:					
					OnCS_RL_GUILDMESSAGE_ACK( pPacket );
					break;
				case 10055:					
					OnCS_RL_GUILDNOTICE_ACK( pPacket );
					break;
				case 10057:					
					OnCS_RL_GUILDMEMBERCONNECT_ACK( pPacket );
					break;
				case 10059:					
					OnCS_RL_GUILDMEMBERLEVELUP_ACK( pPacket );
					break;
				case 10061:					
					OnCS_RL_ENTERGUILDROOM_ACK( pPacket );
					break;
				case 10063:					
					OnCS_RL_LEAVEGUILDROOM_ACK( pPacket );
					break;
				case 10065:					
					OnCS_RL_CHANGEGUILDDESCRIPTION_ACK( pPacket );
					break;
				case 10067:					
					OnCS_RL_GUILDSTATUS_ACK( pPacket );
					break;
				case 10069:					
					OnCS_RL_GUILDPOWER_ACK( pPacket );
					break;
				case 10071:					
					OnCS_RL_CHANGEGUILDMEMBERLEVEL_ACK( pPacket );
					break;
				case 10073:					
					OnCS_RL_CHANGEGUILDMARKTYPE_ACK( pPacket );
					break;
				case 10075:					
					OnCS_RL_GAINGUILDSCORE_ACK( pPacket );
					break;
				case 10077:					
					OnCS_RL_CHANGEGUILDMEMBERCOUNT_ACK( pPacket );
					break;	
				case 10079:					
					OnCS_RL_VISITOTHERHOME_ACK( pPacket );
					break;
				case 10081:					
					OnCS_RL_UPDATEVISITCOUNT_ACK( pPacket );
					break;
				case 10083:					
					OnCS_RL_GUILDADDMISSION_ACK( pPacket );
					break;
				case 10085:					
					OnCS_RL_GUILDUPDATEMISSION_ACK( pPacket );
					break;
				case 10087:					
					OnCS_RL_GUILDMISSIONRESULT_ACK( pPacket );
					break;
				case 10089:					
					OnCS_RL_GUILDMISSIONLIST_ACK( pPacket );
					break;
				case 10091:					
					OnCS_RL_GUILDCHALLENGEMISSION_ACK( pPacket );
					break;
				case 10093:					
					OnCS_RL_GUILDCHALLENGEMISSIONRESULT_ACK( pPacket );
					break;
				case 10095:					
					OnCS_RL_GUILDCOMMENTLIST_ACK( pPacket );
					break;
				case 10097:					
					OnCS_RL_ADDGUILDCOMMENT_ACK( pPacket );
					break;
				case 10103:
					OnCS_RL_GIVEUPMAPOCCUPATION_ACK( pPacket );
					break;	
				case 8535:
					OnCS_MY_MYCHANGENAME_ACK( pPacket );
					break;
				case 10099:
					OnCS_RL_GUILDBATTLEAPPLY_ACK( pPacket );
					break;
				case 10101:
					OnCS_RL_GUILDBATTLEACCEPT_ACK( pPacket );
					break;
				// The BT survival cases 9493 and 9495 are listed among the relation cases, away
				// from the other BT cases above.
				case 9493:
					OnCS_BT_SURVIVALATTACK_ACK( pPacket );
					break;
				case 9495:
					OnCS_BT_SURVIVALRESULT_ACK( pPacket );
					break;	
				case 8889:
					OnCS_IF_ITEMTEMPLATEFORSALELIST_ACK( pPacket );
					break;	
				case 8893:
					OnCS_IF_OBJECTPOSITIVEEFFECT_ACK( pPacket );
					break;	
				case 8895:
					OnCS_IF_GETITEM_ACK( pPacket );
					break;	
				case 8929:
					OnCS_IF_GETRANDOMITEM_ACK( pPacket );
					break;	
				case 8897:
					OnCS_IF_SYSTEMEVENT_ACK( pPacket );
					break;
				case 8899:
					OnCS_IF_SYSTEMEVENTLIST_ACK( pPacket );
					break;
				case 8901:
					// Case 8901 calls a handler whose name has no On prefix, unlike its
					// neighbours. It is defined at the end of this file under that exact name.
					CS_IF_SETITEMPOWER_ACK( pPacket );
					break;
				case 8541:
					OnCS_MY_NEWOPTIONINFO_ACK( pPacket );
					break;
			}
		}
		catch( Exception e )
		{
			// Both values start at defaults, so the log line below still prints something if the
			// packet cannot be inspected.
			Boolean bpacket = false;
			UInt16 uid = 0;
			if( pPacket != null )
			{
				bpacket = true;
				uid = pPacket.GetID();
			}
			// The log line holds the exception text, whether a packet was present, and its ID. For
			// example, a failure in a handler for 9473 logs "info : True ID : 9473".
			UnityEngine.Debug.Log("OnProcess Exception : " + e + " info : " + bpacket + " ID : " + uid );
			
			// Recovery happens only while the login screen object is set. Without it the exception
			// is logged and nothing else happens.
			if( m_pLoginMain != null )
			{
				// Shows the localized message stored under the CharacterObject_650 key in a popup
				// whose height argument is 50.0f.
				m_pLoginMain.OnPopUpMessageHeight( StringData.GetStringData(StringData.CharacterObject_650), 50.0f);
				
				// The version request is sent again after the popup. A reply arriving with ID 8193
				// is routed by the switch above to OnCS_AU_VERSION_ACK.
				SendCS_AU_VERSION_REQ( true );
			}
		}
	}

	/// <summary>
	/// The whole body is handed to the global for-sale template manager, which parses it with its
	/// own GetInfoPacket.
	/// </summary>
	void OnCS_IF_ITEMTEMPLATEFORSALELIST_ACK( Packet pPacket )
	{
		GlobalData.g_ItemTemplateForSaleMgr.GetInfoPacket(pPacket);
	}
	/// <summary>
	/// Reads a type byte and an object ID, then gives the rest of the body to whichever object has
	/// that ID. The match below tests only poid. At most one target receives the data, so the body
	/// is parsed once at most.
	/// </summary>
	void OnCS_IF_OBJECTPOSITIVEEFFECT_ACK( Packet pPacket )
	{
		Byte				potype = pPacket.ReadByte();
		UInt32				poid = pPacket.ReadDWord();
		
		// Every link in the chain from the other-home view to the friend's brother info is
		// null-checked before its object ID is compared. Because this branch is tested first, it
		// takes the data even when the battle brother has the same ID.
		if( UIManager.m_UIOtherHome != null && 
			UIManager.m_UIOtherHome.m_pCurFriend != null  && 
			UIManager.m_UIOtherHome.m_pCurFriend.m_pBrotherInfo != null &&
			UIManager.m_UIOtherHome.m_pCurFriend.m_pBrotherInfo.m_dwObjectID == poid )
		{
			// A new PositiveEffectMgr replaces the old one before parsing. The effect list
			// therefore reflects only this packet and does not merge with effects received
			// earlier.
			UIManager.m_UIOtherHome.m_pCurFriend.m_pBrotherInfo.m_PositiveEffectMgr = new PositiveEffectMgr();
			UIManager.m_UIOtherHome.m_pCurFriend.m_pBrotherInfo.m_PositiveEffectMgr.GetInfoPacket(pPacket);
		}
		
		// Otherwise the battle brother's effects are rebuilt when one exists and its object ID
		// matches, so only one branch parses the packet.
		else if( m_pBattleBrother != null && m_pBattleBrother.m_dwObjectID == poid )
		{
			// As in the branch above, the battle brother's manager is replaced rather than reused,
			// so effects left from a previous packet do not survive.
			m_pBattleBrother.m_PositiveEffectMgr = new PositiveEffectMgr();
			m_pBattleBrother.m_PositiveEffectMgr.GetInfoPacket(pPacket);
		}
		else
		{
			// When no object took the data, the remaining body is marked as read so the packet is
			// finished.
			pPacket.FinishReadData();
		}
	}
	/// <summary>
	/// Handles a single event. A new SystemEvent parses the body, and the result is added to the
	/// global manager. The list variant below instead lets the manager parse the whole packet
	/// itself.
	/// </summary>
	void OnCS_IF_SYSTEMEVENT_ACK( Packet pPacket )
	{
		SystemEvent 			pEvent = new SystemEvent();
		pEvent.GetInfoPacket(pPacket);
		GlobalData.g_SystemEventMgr.AddEvent(pEvent);
	}
	
	/// <summary>
	/// The list form of the system-event packet. The global manager reads the whole body through
	/// its own GetInfoPacket.
	/// </summary>
	void OnCS_IF_SYSTEMEVENTLIST_ACK( Packet pPacket )
	{
		GlobalData.g_SystemEventMgr.GetInfoPacket(pPacket);
	}
	
	/// <summary>
	/// The leading type byte selects the global record to fill: 1 fills the elder set-item ability
	/// and 2 fills the brother one. For any other value nothing more is read, and the rest of the
	/// body is left unread. Types 1 and 2 both read one DWord object ID and then nine Word rates,
	/// in the order shown, so that order must match the server's field layout exactly.
	/// </summary>
	void CS_IF_SETITEMPOWER_ACK( Packet pPacket )
	{
		Byte 			type = pPacket.ReadByte();
		switch( type )
		{
		case 1:
			// The record keeps the selecting type itself, so after this case bObjectType is 1,
			// matching the branch that filled it.
			GlobalData.m_pElderSetItemEffectAbility.bObjectType = type;
			// The object ID follows the type byte directly. Each rate after it is read with
			// ReadWord, and reordering any of these lines would shift every later field.
			GlobalData.m_pElderSetItemEffectAbility.dwObjectID = pPacket.ReadDWord();
			GlobalData.m_pElderSetItemEffectAbility.wHpRate = pPacket.ReadWord();
			GlobalData.m_pElderSetItemEffectAbility.wApRate = pPacket.ReadWord();
			GlobalData.m_pElderSetItemEffectAbility.wAtkPowerRate = pPacket.ReadWord();
			GlobalData.m_pElderSetItemEffectAbility.wDefPowerRate = pPacket.ReadWord();
			
			// The reads continue the same fixed sequence: block, exp, gold, event and item rates
			// come after the four stat rates.
			GlobalData.m_pElderSetItemEffectAbility.wBlockPowerRate = pPacket.ReadWord();
			GlobalData.m_pElderSetItemEffectAbility.wExpRate = pPacket.ReadWord();
			GlobalData.m_pElderSetItemEffectAbility.wGoldRate = pPacket.ReadWord();
			GlobalData.m_pElderSetItemEffectAbility.wEventRate = pPacket.ReadWord();
			GlobalData.m_pElderSetItemEffectAbility.wItemRate = pPacket.ReadWord();
			break;
		case 2:
			// Same layout as case 1, stored in the brother record; bObjectType ends up as 2.
			GlobalData.m_pBrotherSetItemEffectAbility.bObjectType = type;
			GlobalData.m_pBrotherSetItemEffectAbility.dwObjectID = pPacket.ReadDWord();
			GlobalData.m_pBrotherSetItemEffectAbility.wHpRate = pPacket.ReadWord();
			GlobalData.m_pBrotherSetItemEffectAbility.wApRate = pPacket.ReadWord();
			GlobalData.m_pBrotherSetItemEffectAbility.wAtkPowerRate = pPacket.ReadWord();
			GlobalData.m_pBrotherSetItemEffectAbility.wDefPowerRate = pPacket.ReadWord();
			
			// As in case 1, these five rates follow the four stat rates in the same order.
			GlobalData.m_pBrotherSetItemEffectAbility.wBlockPowerRate = pPacket.ReadWord();
			GlobalData.m_pBrotherSetItemEffectAbility.wExpRate = pPacket.ReadWord();
			GlobalData.m_pBrotherSetItemEffectAbility.wGoldRate = pPacket.ReadWord();
			GlobalData.m_pBrotherSetItemEffectAbility.wEventRate = pPacket.ReadWord();
			GlobalData.m_pBrotherSetItemEffectAbility.wItemRate = pPacket.ReadWord();
			break;
		}
	}
}
