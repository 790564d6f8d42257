/*
 * Handles the server's guild and home-visit reply packets for the character. Each handler reads
 * fields from the Packet in exactly the order they arrive, then updates the shared guild state in
 * m_MyGuild, m_ObjectInfo and, when it is open, the UIGuild window. Most handlers read a result
 * byte first: zero takes the success path, and any other value becomes a popup whose text comes
 * from a switch that overrides a default message built from the numeric code. Popups and notices
 * are mostly gated on GlobalData.g_BLoaded, while state changes happen either way. The guild
 * mission handlers also move the game into guild mission battle mode and can send a result request
 * back to the server.
 */
using UnityEngine;

public partial class CharacterObject : MonoBehaviour, FCNGUICreateEventInterface
{
	/// <summary>
	/// On success every guild field on the character is cleared and the guild window is reset. On
	/// failure an error popup is shown, headed by StringManager_102.
	/// </summary>
	void OnCS_RL_REMOVEGUILD_ACK( Packet pPacket )
	{
		byte byResult = pPacket.ReadByte();
		// A result of zero is the only success value; every nonzero code goes to the error branch.
		if(byResult == 0)
		{
			if(GlobalData.g_BLoaded)
			{
				// The guild name is read from m_MyGuild here, before m_MyGuild is set to null
				// further down. If this popup moved after that reset, it would dereference null.
				string szMessage = string.Empty;
				szMessage += "[" + m_MyGuild.m_szName+ "]";
				string szTemp = StringData.GetStringData( StringData.StringManager_101 );			
				szMessage += szTemp;
				OnPopupMessage( szMessage );
			}
			
			// The master ID is read only on success, after the popup, so a failure reply is
			// expected to hold only the result byte.
			uint dwGuildMasterID = pPacket.ReadDWord();
			
			// Resetting the ID, name and level in m_ObjectInfo leaves the character's own object
			// info with no guild. The three guild objects below are dropped as well.
			m_ObjectInfo.m_dwGuildID = 0;
			m_ObjectInfo.m_szGuildName = string.Empty;
			m_ObjectInfo.m_bGuildLevel = 0;
			
			// The guild, its challenge result and its comment manager are released together, so
			// none of them outlives the others.
			m_MyGuild = null;
			m_MyGuildChallengeResult = null;
			m_GuildCommentMgr = null;
			
			// ResetUI is called only if the guild window currently exists.
			if(UIManager.m_UIGuild!=null)
				UIManager.m_UIGuild.ResetUI();
		}
		else
		{
			if(GlobalData.g_BLoaded)
			{
				// The format string holding the numeric code is the fallback. For example, result
				// 5 matches no case, so the popup shows that text with "5" filled in, while result
				// 2 replaces it with CharacterObject_11.
				string szTemp = StringData.GetStringData( StringData.CharacterObject_432, byResult.ToString() );
				switch(byResult)
				{	
				case 1: 
					szTemp = StringData.GetStringData( StringData.CharacterObject_433 ); 
					break;
					
				case 2:		 
					szTemp = StringData.GetStringData( StringData.CharacterObject_11 ); 
					break;
					
				case 3:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_434 ); 
					break;	
					
				case 9:	
					szTemp = StringData.GetStringData( StringData.CharacterObject_435 ); 
					break;
					
				case 100:  
					szTemp = StringData.GetStringData( StringData.CharacterObject_584 ); 
					break;
				}
				// The final popup is the heading line, a newline, then the code-specific text.
				string szMessage = StringData.GetStringData( StringData.StringManager_102 );			
				szMessage += "\n";			
				szMessage += szTemp;
				OnPopupMessage( szMessage );
			}
		}
	}
	
	/// <summary>
	/// The result and character ID are read before branching, so both are present in every reply.
	/// On success a full member record follows them.
	/// </summary>
	void OnCS_RL_ADDGUILDMEMBER_ACK( Packet pPacket )
	{
		byte byResult = pPacket.ReadByte();
		uint dwCharID = pPacket.ReadDWord();
		
		if(byResult == 0)
		{
			if(m_MyGuild!=null)
			{
				// GetInfoPacket reads the member's full record from the rest of the packet, while
				// applicants elsewhere use the short form.
				GuildMember cGuildMember = new GuildMember();
				cGuildMember.GetInfoPacket( pPacket );
				m_MyGuild.m_GuildMemberMgr.AddGuildMember( cGuildMember );
				// The new member is moved rather than duplicated. It is added to the member
				// manager and removed from the entry list by the same character ID, both in the
				// data and in the open window.
				m_MyGuild.RemoveGuildEntryMember( dwCharID );
				// The count is recomputed from the manager rather than incremented, so it stays
				// equal to the number of stored members. The int count is cast to ushort.
				m_MyGuild.m_wMemberCount = (ushort)m_MyGuild.m_GuildMemberMgr.GetCount();
				if(UIManager.m_UIGuild!=null)
				{
					UIGuild pGuild = UIManager.m_UIGuild;
					pGuild.addGuildMember( cGuildMember );
					pGuild.delGuildEntryMember( dwCharID );
					
					// This confirmation popup appears only while the guild window exists, and it
					// is not gated on g_BLoaded.
					string szMessage = StringData.GetStringData( StringData.StringManager_112 );			
					OnPopupMessage( szMessage + "[" + cGuildMember.m_szElderName + "]" );
				}
			}
		}
		else
		{
			// This failure popup is built and shown without a g_BLoaded check, unlike the
			// guild-removal handler.
			string szTemp = StringData.GetStringData( StringData.CharacterObject_436, byResult.ToString() );
			switch(byResult)
			{	
			case 1: 
				szTemp = StringData.GetStringData( StringData.CharacterObject_437 ); 
				break;
				
			case 2:		 
				szTemp = StringData.GetStringData( StringData.CharacterObject_438 ); 
				break;
				
			case 3:	 
				szTemp = StringData.GetStringData( StringData.CharacterObject_434 ); 
				break;	
				
			case 9:	
				szTemp = StringData.GetStringData( StringData.CharacterObject_435 ); 
				break;	
				
			case 100:  
				szTemp = StringData.GetStringData( StringData.CharacterObject_584 ); 
				break;
			}
			
			string szMessage = StringData.GetStringData( StringData.StringManager_114 );			
			szMessage += "\n";			
			szMessage += szTemp;
			OnPopupMessage( szMessage );
		}
	}
	
	/// <summary>
	/// byRemoveMemberType 1 removes a full member; any other value removes a pending entry
	/// applicant. Both paths do nothing when m_MyGuild is null.
	/// </summary>
	void OnCS_RL_REMVOEGUILDMEMBER_ACK( Packet pPacket )
	{
		byte byResult= pPacket.ReadByte();
		byte byRemoveMemberType= pPacket.ReadByte();
		uint dwCharID = pPacket.ReadDWord();
		
		if(byResult == 0)
		{
			if(byRemoveMemberType == 1)
			{
				if(m_MyGuild != null)
				{
					// When the removed ID is this character's own, the whole local guild state is
					// dropped, matching the guild-removal handler.
					if(dwCharID == m_dwObjectID)
					{
						if(GlobalData.g_BLoaded)
						{
							// RemoveGuildMember on the character's own ID runs only inside the
							// g_BLoaded block, but the guild object is discarded right after
							// either way.
							m_MyGuild.RemoveGuildMember( dwCharID );
						
							string szMessage = StringData.GetStringData( StringData.StringManager_104 );
							OnPopupMessage( szMessage );
						}
						m_ObjectInfo.m_dwGuildID = 0;
						m_ObjectInfo.m_szGuildName = string.Empty;
						m_ObjectInfo.m_bGuildLevel = 0;
							
						m_MyGuild = null;
						m_MyGuildChallengeResult = null;
						m_GuildCommentMgr = null;
						
						// GlobalData.BInGuild is cleared only when the guild window exists.
						if(UIManager.m_UIGuild!=null)
						{
							UIManager.m_UIGuild.ResetUI();
							GlobalData.BInGuild = false;
						}
					}
					else
					{
						// The member is looked up before RemoveGuildMember below, so its elder
						// name is still available for the popup.
						GuildMember cGuildMember = m_MyGuild.GetGuildMember( dwCharID );
						
						if(GlobalData.g_BLoaded)
						{
							string strName = cGuildMember.m_szElderName;
							strName+= StringData.GetStringData( StringData.StringManager_105 );
							OnPopupMessage(strName);
						}
						m_MyGuild.RemoveGuildMember( dwCharID );
						// As in the add handler, the count is recomputed from the manager after
						// removal rather than decremented.
						m_MyGuild.m_wMemberCount = (ushort)m_MyGuild.m_GuildMemberMgr.GetCount();
						
						if(UIManager.m_UIGuild!=null)
						{
							UIGuild pGuild = UIManager.m_UIGuild;
							pGuild.delGuildMember( dwCharID );
						}
					}
				}
			}
			else
			{
				// Applicant removals touch only the entry list and its view. The member count is
				// left unchanged.
				if(m_MyGuild != null)
				{
					m_MyGuild.RemoveGuildEntryMember( dwCharID );
					
					if(UIManager.m_UIGuild!=null)
					{
						UIGuild pGuild = UIManager.m_UIGuild;
						pGuild.delGuildEntryMember( dwCharID );
					}
				}
			}
		}
		else
		{
			// This switch has a case 4 that the add-member failure switch lacks. Unlisted codes
			// fall back to CharacterObject_439 with the number inserted.
			string szTemp = StringData.GetStringData( StringData.CharacterObject_439, byResult.ToString() );
			switch(byResult)
			{	
			case 1: 
				szTemp = StringData.GetStringData( StringData.CharacterObject_433 ); 
				break;
				
			case 2:		 
				szTemp = StringData.GetStringData( StringData.CharacterObject_440 ); 
				break;
				
			case 3:	 
				szTemp = StringData.GetStringData( StringData.CharacterObject_441 ); 
				break;	
				
			case 4:	
				szTemp = StringData.GetStringData( StringData.CharacterObject_442 ); 
				break;	
				
			case 9:	
				szTemp = StringData.GetStringData( StringData.CharacterObject_435 ); 
				break;	
				
			case 100: 
				szTemp = StringData.GetStringData( StringData.CharacterObject_584 );  
				break;
			}
			
			string szMessage = StringData.GetStringData( StringData.StringManager_107 );			
			szMessage += "\n";			
			szMessage += szTemp;
			OnPopupMessage( szMessage );
		}
	}
	
	/// <summary>
	/// The invited name is read before branching, so it is present on failure too, but only the
	/// success popup shows it.
	/// </summary>
	void OnCS_RL_INVITEGUILD_ACK( Packet pPacket )
	{
		byte byResult= pPacket.ReadByte();
		string pName= pPacket.ReadString();
			
		if(byResult == 0)
		{
			if(GlobalData.g_BLoaded)
			{
				string szMessage = pName;
				szMessage += StringData.GetStringData( StringData.StringManager_108 );	
				OnPopupMessage( szMessage );
			}
		}
		else
		{		
			if(GlobalData.g_BLoaded)
			{
				// This switch covers codes 1 to 7, 9, 11 and 100. Codes such as 8 or 10 keep the
				// formatted fallback.
				string szTemp = StringData.GetStringData( StringData.CharacterObject_443, byResult.ToString() );
				switch(byResult)
				{	
				case 1: 
					szTemp = StringData.GetStringData( StringData.CharacterObject_444 ); 
					break;	
					
				case 2:	
					szTemp = StringData.GetStringData( StringData.CharacterObject_445 ); 
					break;	
				
				case 3:	
					szTemp = StringData.GetStringData( StringData.CharacterObject_446 ); 
					break;
				
				case 4:	
					szTemp = StringData.GetStringData( StringData.CharacterObject_447 ); 
					break;
				
				case 5:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_448 ); 
					break;
				
				case 6:						
					szTemp = StringData.GetStringData( StringData.CharacterObject_449 ); 
					break;
				
				case 7:		 
					szTemp = StringData.GetStringData( StringData.CharacterObject_450 ); 
					break;
				
				case 9:	
					szTemp = StringData.GetStringData( StringData.CharacterObject_435 ); 
					break;	
				
				case 11:	
					szTemp = StringData.GetStringData( StringData.CharacterObject_451 ); 
					break;
				
				case 100: 
					szTemp = StringData.GetStringData( StringData.CharacterObject_584 );  
					break;
				}
				string szMessage = StringData.GetStringData( StringData.StringManager_109 );			
				szMessage += "\n";			
				szMessage += szTemp;
				OnPopupMessage( szMessage );
			}
		}
	}
	
	/// <summary>
	/// On success the packet carries the master ID followed by a short applicant record. Both are
	/// read whether or not this character has a guild.
	/// </summary>
	void OnCS_RL_ENTERGUILD_ACK( Packet pPacket )
	{
		byte byResult= pPacket.ReadByte();
		
		
		if(byResult == 0)
		{
			uint dwMasterID = pPacket.ReadDWord();//characterid
			
			GuildMember cGuildMember = new GuildMember();
			cGuildMember.GetShortInfoPacket( pPacket );
			
			// The applicant goes into the entry list, not the member list. The add-member handler
			// later moves them across by character ID.
			if(IsHaveGuild())
			{
				m_MyGuild.m_GuildEntryMemberMgr.AddGuildMember( cGuildMember );
				
				// The announcement depends on this character's own rank in the guild. With
				// m_bLevel 3 the popup shows, with 4 or more it does not, and a null lookup
				// suppresses it as well.
				GuildMember cMyGuildMember = SingleTon.MyChar.m_MyGuild.m_GuildMemberMgr.GetGuildMember(SingleTon.MyChar.m_dwObjectID);
				if(cMyGuildMember != null && cMyGuildMember.m_bLevel < 4)
				{
					if(GlobalData.g_BLoaded)
					{
						string strMessage = "[" + cGuildMember.m_szElderName + "]" + cGuildMember.m_szBrotherName;
    		 			strMessage += StringData.GetStringData( StringData.StringManager_110 );
						OnPopupMessage( strMessage );
					}
				}
					
				if(UIManager.m_UIGuild!=null)
				{
					UIGuild pGuild = UIManager.m_UIGuild;
					pGuild.addGuildEntryMember( cGuildMember );
				}
			}
			else
			{
				// Without a guild, the success reply only produces a StringManager_111 popup, and
				// the parsed applicant is not stored.
				if(GlobalData.g_BLoaded)
				{
					string szMessage = StringData.GetStringData( StringData.StringManager_111 );			
					OnPopupMessage( szMessage );
				}
			}
		}
		else
		{			
			// Here the fallback is an empty string and the switch runs only when loaded. An
			// unlisted code such as 8 therefore yields the heading followed by an empty line. The
			// popup below is outside the g_BLoaded check.
			string szTemp = string.Empty;
			
			if(GlobalData.g_BLoaded)
			{
				switch(byResult)
				{	
				case 1: 
					szTemp = StringData.GetStringData( StringData.CharacterObject_452 ); 
					break;	
					
				case 2:		 
					szTemp = StringData.GetStringData( StringData.CharacterObject_435 ); 
					break;	
				
				case 9:		 
					szTemp = StringData.GetStringData( StringData.CharacterObject_453 ); 
					break;	
				
				case 3:	
					szTemp = StringData.GetStringData( StringData.CharacterObject_454 ); 
					break;	
				
				case 4:	
					szTemp = StringData.GetStringData( StringData.CharacterObject_455 ); 
					break;	
				
				case 5:		 
					szTemp = StringData.GetStringData( StringData.CharacterObject_444 ); 
					break;	
				
				case 6:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_456 ); 
					break;
				
				case 7:		 
					szTemp = StringData.GetStringData( StringData.CharacterObject_457 ); 
					break;
				
				case 11:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_458 ); 
					break;
				
				case 100:
					szTemp = StringData.GetStringData( StringData.CharacterObject_584 );  
					break;	
				}
			}
			
			// StringManager_109 is the same heading used by the invite failure popup.
			string szMessage = StringData.GetStringData( StringData.StringManager_109 );			
			szMessage += "\n";			
			szMessage += szTemp;
			OnPopupMessage( szMessage );
		}
	}
	
	/// <summary>
	/// On success the master ID and a short member record are read in that order. The popup below
	/// appears only when IsHaveGuild returns false.
	/// </summary>
	void OnCS_RL_ACCEPTGUILD_ACK( Packet pPacket )
	{
		byte byResult= pPacket.ReadByte();
		
		if(byResult == 0)
		{
			uint dwMasterID = pPacket.ReadDWord();//characterid
			
			GuildMember cGuildMember = new GuildMember();
			cGuildMember.GetShortInfoPacket( pPacket );
			
			if(IsHaveGuild())
			{
			}
			else
			{
				if(GlobalData.g_BLoaded)
				{
					string szMessage = StringData.GetStringData( StringData.StringManager_113 );			
					OnPopupMessage( szMessage );
				}
			}
		}
		else
		{
			if(GlobalData.g_BLoaded)
			{	
				// Codes 9 and 19 map to the same CharacterObject_453 text, and codes 7 and 11 both
				// map to CharacterObject_462.
				string szTemp = StringData.GetStringData( StringData.CharacterObject_459, byResult.ToString() );
				switch(byResult)
				{	
				case 1: 
					szTemp = StringData.GetStringData( StringData.CharacterObject_460 ); 
					break;
					
				case 2:		
					szTemp = StringData.GetStringData( StringData.CharacterObject_435 ); 
					break;
				
				case 9:	
					szTemp = StringData.GetStringData( StringData.CharacterObject_453 ); 
					break;
				
				case 3:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_454 ); 
					break;
				
				case 4:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_455 ); 
					break;
				
				case 5:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_444 ); 
					break;
				
				case 6:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_461 ); 
					break;	
				
				case 7:	
					szTemp = StringData.GetStringData( StringData.CharacterObject_462 ); 
					break;	
				
				case 11:	
					szTemp = StringData.GetStringData( StringData.CharacterObject_462 ); 
					break;	
				
				case 19:
					szTemp = StringData.GetStringData( StringData.CharacterObject_453 ); 
					break;	
				case 100:	
					szTemp = StringData.GetStringData( StringData.CharacterObject_584 );  
					break;	
				}
				
				// StringManager_114 is also the heading of the add-member failure popup.
				string szMessage = StringData.GetStringData( StringData.StringManager_114 );			
				szMessage += "\n";			
				szMessage += szTemp;
				OnPopupMessage( szMessage );
			}
		}
	}
	
	/// <summary>
	/// The success layout matches the accept reply: master ID, then a short member record.
	/// </summary>
	void OnCS_RL_ACCEPTOKGUILD_ACK( Packet pPacket )
	{
		byte byResult= pPacket.ReadByte();
		
		if(byResult == 0)
		{
			uint dwMasterID = pPacket.ReadDWord();//characterid
			
			GuildMember cGuildMember = new GuildMember();
			cGuildMember.GetShortInfoPacket( pPacket );
			
			if(IsHaveGuild())
			{
				
			}
		}
		else
		{
			if(GlobalData.g_BLoaded)
			{
				// Unlike most handlers, the failure popup shows only the mapped text, without a
				// heading line. Code 8 has its own text here.
				string szTemp =StringData.GetStringData( StringData.CharacterObject_463, byResult.ToString() );
				switch(byResult)
				{	
				case 1: 
					szTemp = StringData.GetStringData( StringData.CharacterObject_460 ); 
					break;	
					
				case 2:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_435 ); 
					break;	
				
				case 9:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_453 ); 
					break;	
				
				case 3:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_454 ); 
					break;	
				
				case 4:	
					szTemp = StringData.GetStringData( StringData.CharacterObject_455 ); 
					break;	
				
				case 5:	
					szTemp = StringData.GetStringData( StringData.CharacterObject_444 ); 
					break;	
				
				case 6:	
					szTemp = StringData.GetStringData( StringData.CharacterObject_461 ); 
					break;
				
				case 7:	
					szTemp = StringData.GetStringData( StringData.CharacterObject_464 ); 
					break;	
				
				case 8:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_465 ); 
					break;	
				
				case 11:   
					szTemp = StringData.GetStringData( StringData.CharacterObject_462 ); 
					break;
				
				case 19:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_453 ); 
					break;
				
				case 100:	
					szTemp = StringData.GetStringData( StringData.CharacterObject_584 );  
					break;
				}
				OnPopupMessage(szTemp);
			}
		}
	}
	
	/// <summary>
	/// The message string is read before the result is checked. The whole handler does nothing
	/// unless g_BLoaded is set.
	/// </summary>
	void OnCS_RL_GUILDMESSAGE_ACK( Packet pPacket )
	{
		byte byResult= pPacket.ReadByte();
		string lpszMessage= pPacket.ReadString();
		
		if(GlobalData.g_BLoaded)
		{
			if(byResult == 0)
			{
				// On success the server's text is inserted into CharacterObject_466 and shown as a
				// guild-connect notice rather than a popup.
				lpszMessage = StringData.GetStringData( StringData.CharacterObject_466, lpszMessage.ToString() );
				OnDisplayNoticePopup( lpszMessage,  (byte)GeneralNoticeMgr.GeneralNoticeType.eGNT_GuildConnect );
			}
			else
			{
				string szTemp = StringData.GetStringData( StringData.CharacterObject_467, byResult.ToString() );
				switch(byResult)
				{	
				case 1: 
					szTemp = StringData.GetStringData( StringData.CharacterObject_444 ); 
					break;	
					
				case 2:		
					szTemp = StringData.GetStringData( StringData.CharacterObject_468 ); 
					break;	
				
				case 9:		
					szTemp = StringData.GetStringData( StringData.CharacterObject_453 ); 
					break;	
				
				case 3:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_469 ); 
					break;
				}
				OnPopupMessage(szTemp);
			}
		}
	}
	
	/// <summary>
	/// On success the notice text is stored in m_MyGuild, which must be non-null when a success
	/// reply arrives.
	/// </summary>
	void OnCS_RL_GUILDNOTICE_ACK( Packet pPacket )
	{
		byte byResult= pPacket.ReadByte();
		string lpszNotice= pPacket.ReadString();
		
		if(byResult == 0)
		{
			m_MyGuild.m_szNotice = lpszNotice;
			if(GlobalData.g_BLoaded)
			{
				// The brother display is reached through SingleTon.MyChar rather than this
				// instance, and the mini notice is shown only if that display exists.
				UIBrotherDisplay pBrotherDisplay = SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay;
				if (pBrotherDisplay != null)
				{
					pBrotherDisplay.OnShowMoveMiniNotice( StringData.GetStringData( StringData.CharacterObject_470 ), false );
				}
			}
		}
		else
		{
			if(GlobalData.g_BLoaded)
			{
				string szTemp = StringData.GetStringData( StringData.CharacterObject_471, byResult.ToString() );
				switch(byResult)
				{	
				case 1: 
					szTemp = StringData.GetStringData( StringData.CharacterObject_444 ); 
					break;
					
				case 2:		
					szTemp = StringData.GetStringData( StringData.CharacterObject_468 ); 
					break;
				
				case 9:		
					szTemp = StringData.GetStringData( StringData.CharacterObject_453 ); 
					break;
				}
				OnPopupMessage(szTemp);
			}
		}
	}
	
	/// <summary>
	/// The member is found by the character ID read from the packet. byConnect 0 marks them
	/// offline, and any other value marks them online.
	/// </summary>
	void OnCS_RL_GUILDMEMBERCONNECT_ACK( Packet pPacket )
	{
		byte byResult = pPacket.ReadByte();
		uint dwSubmasterID = pPacket.ReadDWord();
		byte byConnect = pPacket.ReadByte();
		
		if(byResult == 0)
		{
			GuildMember cGuildMember = m_MyGuild.GetGuildMember( dwSubmasterID );
			if(cGuildMember != null)
			{			
				if(byConnect == 0)
				{
					cGuildMember.m_flagOnLine = false;
				}
				else
				{
					cGuildMember.m_flagOnLine = true;
				}
				
				if(UIManager.m_UIGuild!=null)
				{
					UIGuild pGuild = UIManager.m_UIGuild;
					// The window is updated by the member's account ID, not by the character ID
					// carried in the packet.
					pGuild.setGuildMemberConnetion(cGuildMember.m_dwAccountID,cGuildMember.m_flagOnLine);
				}
			}
		}
		else
		{
			if(GlobalData.g_BLoaded)
			{
				string szTemp = StringData.GetStringData( StringData.CharacterObject_472, byResult.ToString() );
				switch(byResult)
				{	
				case 1: 
					szTemp = StringData.GetStringData( StringData.CharacterObject_444 ); 
					break;	
					
				case 2:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_473 ); 
					break;	
				
				case 9: 
					szTemp = StringData.GetStringData( StringData.CharacterObject_453 );  
					break;
				}
				OnPopupMessage(szTemp);
			}
		}
	}
	
	/// <summary>
	/// All four fields are read before the result is checked, and failures produce no popup.
	/// byMemberType 1 finds the member by character ID and sets the elder level. Any other value
	/// finds them by brother object ID and sets the brother level.
	/// </summary>
	void OnCS_RL_GUILDMEMBERLEVELUP_ACK( Packet pPacket )
	{
		byte byResult = pPacket.ReadByte();
		byte byMemberType = pPacket.ReadByte();
		uint dwSubmasterID = pPacket.ReadDWord();			
		ushort wLevel = pPacket.ReadWord();
		
		if(byResult == 0)
		{
			if(byMemberType == 1)
			{
				GuildMember cGuildMember = m_MyGuild.GetGuildMember( dwSubmasterID );
				if(cGuildMember != null)
				{
					cGuildMember.m_wElderLevel = wLevel;
				}
			}
			else
			{
				GuildMember cGuildMember = m_MyGuild.GetGuildMemberAtBrotherObject( dwSubmasterID );
				if(cGuildMember != null)
				{
					cGuildMember.m_wBrotherLevel = wLevel;
				}
			}
		}
	}
	
	/// <summary>
	/// Sets the member's guild-room flag and, when loaded, posts a guild-connect notice through
	/// g_NoticeMgr with 8f as its last argument, instead of a popup. Unknown members and failures
	/// are ignored.
	/// </summary>
	void OnCS_RL_ENTERGUILDROOM_ACK( Packet pPacket )
	{
		byte byResult = pPacket.ReadByte();
		uint dwSubmasterID = pPacket.ReadDWord();
		
		if(byResult == 0)
		{
			GuildMember cGuildMember = m_MyGuild.GetGuildMember( dwSubmasterID );
			if(cGuildMember != null)
			{	
				cGuildMember.m_flagGuildRoom = true;
				if(GlobalData.g_BLoaded)
				{
					string strMessage = StringData.GetStringData( StringData.CharacterObject_474, cGuildMember.m_szElderName.ToString() );
					GlobalData.g_NoticeMgr.AddNotice( (byte)GeneralNoticeMgr.GeneralNoticeType.eGNT_GuildConnect, 0, strMessage, 8f );
				}
			}
		}
	}
	
	/// <summary>
	/// Mirrors the enter handler: it clears the guild-room flag and posts a notice built from
	/// CharacterObject_475.
	/// </summary>
	void OnCS_RL_LEAVEGUILDROOM_ACK( Packet pPacket )
	{
		byte byResult = pPacket.ReadByte();
		uint dwSubmasterID = pPacket.ReadDWord();
		
		if(byResult == 0)
		{
			GuildMember cGuildMember = m_MyGuild.GetGuildMember( dwSubmasterID );
			if(cGuildMember != null)
			{	
				cGuildMember.m_flagGuildRoom = false;
				if(GlobalData.g_BLoaded)
				{
					string strMessage = StringData.GetStringData( StringData.CharacterObject_475, cGuildMember.m_szElderName.ToString()  );
					GlobalData.g_NoticeMgr.AddNotice( (byte)GeneralNoticeMgr.GeneralNoticeType.eGNT_GuildConnect, 0, strMessage, 8f ) ;
				}
			}
		}
	}
	
	/// <summary>
	/// The description string is present only on success, where it replaces
	/// m_MyGuild.m_szDescription. The confirmation popup is limited to the guild master.
	/// </summary>
	void OnCS_RL_CHANGEGUILDDESCRIPTION_ACK( Packet pPacket )
	{
		byte byResult = pPacket.ReadByte();
		

		if(byResult == 0)
		{
			string szDescription = pPacket.ReadString();
			m_MyGuild.m_szDescription = szDescription;
			
			if(GlobalData.g_BLoaded && IsGuildMaster())
			{
				OnPopupMessage( StringData.GetStringData( StringData.CharacterObject_476 ) );
			}
		}
		else
		{
			// The failure popup here is not gated on g_BLoaded.
			string szTemp = StringData.GetStringData( StringData.CharacterObject_477, byResult.ToString() );
			switch(byResult)
			{		
			case 1: 
				szTemp = StringData.GetStringData( StringData.CharacterObject_444 ); 
				break;
			
			case 2:
				szTemp = StringData.GetStringData( StringData.CharacterObject_468 ); 
				break;
			
			case 3:	 
				szTemp = StringData.GetStringData( StringData.CharacterObject_478 ); 
				break;
			
			case 9:	 
				szTemp = StringData.GetStringData( StringData.CharacterObject_453 ); 
				break;
			}
			OnPopupMessage(szTemp);
		}
	}		

	/// <summary>
	/// On success the rest of the packet is parsed by m_MyGuild.GetStatusInfoPacket, so the field
	/// layout is defined there.
	/// </summary>
	void OnCS_RL_GUILDSTATUS_ACK( Packet pPacket )
	{
		byte byResult = pPacket.ReadByte();
		
		if(byResult == 0)
		{
			m_MyGuild.GetStatusInfoPacket( pPacket );
		}
		else
		{
			if(GlobalData.g_BLoaded)
			{
				string szTemp = StringData.GetStringData( StringData.CharacterObject_479, byResult.ToString() );
				switch(byResult)
				{	
				case 1: 
					szTemp = StringData.GetStringData( StringData.CharacterObject_444 ); 
					break;
					
				case 9:			
					szTemp = StringData.GetStringData( StringData.CharacterObject_453 ); 
					break;
				}
				OnPopupMessage(szTemp);
			}
		}
	}

	/// <summary>
	/// On success parsing is delegated to m_MyGuild.GetPowerInfoPacket. Nonzero results are ignored
	/// without a popup.
	/// </summary>
	void OnCS_RL_GUILDPOWER_ACK( Packet pPacket )
	{
		byte byResult = pPacket.ReadByte();
		if (byResult == 0)
		{
			m_MyGuild.GetPowerInfoPacket(pPacket);
		}
	}
	
	/// <summary>
	/// The new rank goes into m_bLevel, the same field the entry handler compares with 4 when
	/// deciding whether to announce applicants.
	/// </summary>
	void OnCS_RL_CHANGEGUILDMEMBERLEVEL_ACK( Packet pPacket )
	{
		byte byResult = pPacket.ReadByte();
		uint dwSubmasterID = pPacket.ReadDWord();
		byte byLevel = pPacket.ReadByte();
		
		if(byResult == 0)
		{
			GuildMember cGuildMember = m_MyGuild.GetGuildMember( dwSubmasterID );
			if(cGuildMember != null)
			{			
				cGuildMember.m_bLevel = byLevel;
			}
		}
		else
		{
			if(GlobalData.g_BLoaded)
			{
				string szTemp = StringData.GetStringData( StringData.CharacterObject_480, byResult.ToString() );
				switch(byResult)
				{	
				case 1: 
					szTemp = StringData.GetStringData( StringData.CharacterObject_481 ); 
					break;
					
				case 2:		 
					szTemp = StringData.GetStringData( StringData.CharacterObject_482 ); 
					break;
				
				case 3:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_444 ); 
					break;
				
				case 9:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_453 ); 
					break;
				}
				OnPopupMessage(szTemp);
			}
		}
	}
	
	/// <summary>
	/// The ID read here is compared with this guild's own ID. A match updates m_MyGuild, and
	/// otherwise the guild is looked up in m_GuildMgr and skipped if it is unknown.
	/// </summary>
	void OnCS_RL_CHANGEGUILDMARKTYPE_ACK( Packet pPacket )
	{
		byte byResult = pPacket.ReadByte();
		uint dwCharID = pPacket.ReadDWord();
		ushort wMarkType = pPacket.ReadWord();
		
		if(byResult == 0)
		{
			if(dwCharID == m_MyGuild.m_dwID)
			{
				m_MyGuild.m_wMarkType = wMarkType;
			}
			else
			{
				GuildInfo cGuildInfo = m_GuildMgr.GetGuildInfo(dwCharID);
				if(cGuildInfo != null)
				{
					cGuildInfo.m_wMarkType = wMarkType;
				}
			}
		}
		else
		{
			if(GlobalData.g_BLoaded)
			{
				string szTemp = StringData.GetStringData( StringData.CharacterObject_483, byResult.ToString() );
				// Codes 1 and 3 both map to CharacterObject_444.
				switch(byResult)
				{	
				case 1: 
					szTemp = StringData.GetStringData( StringData.CharacterObject_444 ); 
					break;
					
				case 2:		 
					szTemp = StringData.GetStringData( StringData.CharacterObject_482 ); 
					break;
					
				case 3:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_444 ); 
					break;
					
				case 4:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_484 ); 
					break;
					
				case 9:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_453 ); 
					break;
				}
				OnPopupMessage(szTemp);
			}
		}
	}
	
	/// <summary>
	/// On success the dword after the result byte is stored as m_MyGuild.m_dwGainScore. Failures
	/// produce no popup.
	/// </summary>
	void OnCS_RL_GAINGUILDSCORE_ACK( Packet pPacket )
	{
		byte byResult = pPacket.ReadByte();
		uint dwCharID = pPacket.ReadDWord();
		ushort wResultType = pPacket.ReadWord();
		
		if(byResult == 0)
		{
			m_MyGuild.m_dwGainScore = dwCharID;
		}
	}
	
	
	/// <summary>
	/// On success the word read here becomes m_MyGuild.m_wMaxMember. On failure the fallback reuses
	/// CharacterObject_483, the same one the mark-type handler uses.
	/// </summary>
	void OnCS_RL_CHANGEGUILDMEMBERCOUNT_ACK( Packet pPacket )
	{
		byte byResult = pPacket.ReadByte();
		ushort wResultType = pPacket.ReadWord();
		
		if(byResult == 0)
		{
			m_MyGuild.m_wMaxMember = wResultType;
		}
		else
		{
			if(GlobalData.g_BLoaded)
			{
				string szTemp = StringData.GetStringData( StringData.CharacterObject_483, byResult.ToString() );
				switch(byResult)
				{	
				case 1: 
					szTemp = StringData.GetStringData( StringData.CharacterObject_444 ); 
					break;
					
				case 2:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_482 ); 
					break;
				
				case 3:		
					szTemp = StringData.GetStringData( StringData.CharacterObject_444 ); 
					break;
				
				case 4:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_485 ); 
					break;
				
				case 5:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_486 ); 
					break;
				
				case 9:	 
					szTemp = StringData.GetStringData( StringData.CharacterObject_453 ); 
					break;
				}
				OnPopupMessage(szTemp);
			}
		}
	}
	
	/// <summary>
	/// This reply has no result byte. The counts are applied only when the currently visited friend
	/// has the same character ID and has brother info, and in that case the top menu UI is hidden.
	/// </summary>
	void OnCS_RL_VISITOTHERHOME_ACK(Packet pPacket)
	{
		Debug.Log("OnCS_RL_VISITOTHERHOME_ACK Call");

		uint dwCharacterID = pPacket.ReadDWord();
		uint dwTodayCount = pPacket.ReadDWord();
		uint dwTotalCount = pPacket.ReadDWord();
		
		if(SingleTon.MyChar.m_pVisitFriend != null
				 && SingleTon.MyChar.m_pVisitFriend.m_dwObjectID == dwCharacterID
				 && SingleTon.MyChar.m_pVisitFriend.m_pBrotherInfo != null)
		{
			SingleTon.MyChar.m_pVisitFriend.m_pBrotherInfo.m_dwTodayVisitorCount = dwTodayCount;	
			SingleTon.MyChar.m_pVisitFriend.m_pBrotherInfo.m_dwTotalVisitorCount = dwTotalCount;	
			
			FCNGUIManager.Instance.HideUI( FCNGUIFactory.eUIType.eUI_TopMenuUI );
		}
	}
	
	/// <summary>
	/// Both counts are assigned in packet order, today's count first and then the total, to the
	/// player's own brother info.
	/// </summary>
	void OnCS_RL_UPDATEVISITCOUNT_ACK(Packet pPacket)
	{		
		SingleTon.Brother.m_BrotherInfo.m_dwTodayVisitorCount = pPacket.ReadDWord();
		SingleTon.Brother.m_BrotherInfo.m_dwTotalVisitorCount = pPacket.ReadDWord();
	}
	
	/// <summary>
	/// m_MyGuild must be set when a success reply arrives, since the owner lookup uses it directly.
	/// Missions whose owner is not in the member list are not added.
	/// </summary>
	void OnCS_RL_GUILDADDMISSION_ACK(Packet pPacket)
	{
		byte byResult=pPacket.ReadByte();
		if(byResult ==0)
		{
			GuildMission pGuildUserMission = new GuildMission();
			pGuildUserMission.GetPacketInfo(pPacket);
			
			GuildMember pOwnerMember = m_MyGuild.GetGuildMember(pGuildUserMission.m_dwOwnerID);
			if(pOwnerMember != null)
			{
				pGuildUserMission.SetGuildMember(pOwnerMember);
				if(m_MyGuild != null && m_MyGuild.m_GuildMissionMgr != null)
					m_MyGuild.m_GuildMissionMgr.AddGuildMission(pGuildUserMission);
			}
		}
	}
	
	
	/// <summary>
	/// On success the packet carries the mission ID, status and exp, then the opponent's power and
	/// equip info, read in that order. A known mission switches the game into guild mission battle,
	/// and an unknown one is reported back as a loss.
	/// </summary>
	void OnCS_RL_GUILDUPDATEMISSION_ACK(Packet pPacket)
	{
		byte byResult=pPacket.ReadByte();
		if(byResult ==0)
		{
			uint dwMissionID = pPacket.ReadDWord();
			byte byMissionStatus = pPacket.ReadByte();
			uint dwExp = pPacket.ReadDWord();
			
			GuildMission pGuildMission = m_MyGuild.m_GuildMissionMgr.GetGuildMission(dwMissionID);
			if(pGuildMission != null)
			{
				pGuildMission.m_bMissionStatus = byMissionStatus;
				// Both status fields receive the same value.
				pGuildMission.m_bStatus = byMissionStatus;
				
				m_pCurrentGuildMission = pGuildMission;
				// m_pCurrentMission, m_pHostile, the wanted state, the guild challenge and the
				// survival play are all cleared, leaving m_pCurrentGuildMission as the only one of
				// these that is set.
				m_pCurrentMission = null;
				
				// The opponent is rebuilt from the packet each time. Power info must be read
				// before equip info, because that is their order in the packet.
				m_pBattleBrother = new BrotherObjectInfo();
				m_pBattleBrother.GetShortPowerInfoPacket(pPacket);
				m_pBattleBrother.GetEquipInfoPacket(pPacket);
				
				// The opponent's starting HP is copied into m_wBattleBrotherHp, and its name is
				// taken from the mission rather than the packet.
				m_wBattleBrotherHp = m_pBattleBrother.m_wHp;
				
				m_pCurrentGuildMission.m_dwExp = dwExp;
				
				m_pBattleBrother.m_szName = m_pCurrentGuildMission.m_szBrotherName;
				
				m_pHostile = null;
				
				m_flagWanted = false;
				m_pCurWanted = null;
				
				m_pCurrentGuildChallenge = null;
				m_pCurrentSurvivalSinglePlay = null;
				
				// The game mode is set before OnSetLodingBattleMode is called.
				EGameMainType = eGameMainType.eGMT_GuildMission;
				OnSetLodingBattleMode();
			}
			else
			{
				// When the mission is not in the manager, the result request is sent with
				// eGM_ResultLose, and the opponent data left in the packet is not read in this
				// branch.
				m_pCurrentGuildMission = null;
				SendCS_RL_GUILDMISSIONRESULT_REQ( dwMissionID, (byte)RuleDefine.eCMR_Guild.eGM_ResultLose );
			}
		}
		else
		{
			if(GlobalData.g_BLoaded)
			{		
				string szTemp = StringData.GetStringData( StringData.CharacterObject_487, byResult.ToString() );
				switch(byResult)
				{	
				case 1: 
					szTemp = StringData.GetStringData( StringData.CharacterObject_488 ); 
					break;
					
				case 2:		 
					szTemp = StringData.GetStringData( StringData.CharacterObject_489 ); 
					break;
				
				case 3:		
					szTemp = StringData.GetStringData( StringData.CharacterObject_444 ); 
					break;
				
				case 4:		
					szTemp = StringData.GetStringData( StringData.CharacterObject_490 ); 
					break;	
				
				case 5:		
					szTemp = StringData.GetStringData( StringData.CharacterObject_491 ); 
					break;
				
				case 6:		 
					szTemp = StringData.GetStringData( StringData.CharacterObject_492 ); 
					break;	
				
				case 9:		
					szTemp = StringData.GetStringData( StringData.CharacterObject_453 ); 
					break;
				
				// Code 240 has its own text, CharacterObject_538.
				case 240:		
					szTemp = StringData.GetStringData( StringData.CharacterObject_538 ); 
					break;
				}
				OnPopupMessage(szTemp);
			}
		}
	}
	
	/// <summary>
	/// All four fields are read before the result is checked, so the layout is the same for every
	/// result. Success removes the mission from both the manager and the help view.
	/// </summary>
	void OnCS_RL_GUILDMISSIONRESULT_ACK(Packet pPacket)
	{
		byte byResult=pPacket.ReadByte();
		uint dwMissionID = pPacket.ReadDWord();
		byte byMissionStatus = pPacket.ReadByte();
		uint dwReward = pPacket.ReadDWord();
		if(byResult ==0)
		{
			// Removal from m_GuildMissionMgr happens before the view update, and the view is
			// touched only if the window and its HelpMe_View exist.
			m_MyGuild.m_GuildMissionMgr.RemoveGuildMission(dwMissionID);
			if(UIManager.m_UIGuild != null)
			{
				GuildHelpMeView pHelp = UIManager.m_UIGuild.HelpMe_View;
				if(pHelp != null)
				{
					pHelp.delGuildMission(dwMissionID);
				}
			}
		}
		else
		{
			if(GlobalData.g_BLoaded)
			{	
				string szTemp = StringData.GetStringData( StringData.CharacterObject_487, byResult.ToString() );
				switch(byResult)
				{	
				case 1: 
					szTemp = StringData.GetStringData( StringData.CharacterObject_488 ); 
					break;
					
				case 2:		 
					szTemp = StringData.GetStringData( StringData.CharacterObject_489 ); 
					break;
				
				case 3:		
					szTemp = StringData.GetStringData( StringData.CharacterObject_444 ); 
					break;
				
				// Codes 4 and 5 also remove the mission from the help view, but not from
				// m_GuildMissionMgr.
				case 4:		 
					szTemp = StringData.GetStringData( StringData.CharacterObject_490 ); 
					if(UIManager.m_UIGuild != null)
					{
						GuildHelpMeView pHelp = UIManager.m_UIGuild.HelpMe_View;
						if(pHelp != null)
						{
							pHelp.delGuildMission(dwMissionID);
						}
					}
					break;
				
				case 5:		
					szTemp = StringData.GetStringData( StringData.CharacterObject_491 ); 
					if(UIManager.m_UIGuild != null)
					{
						GuildHelpMeView pHelp = UIManager.m_UIGuild.HelpMe_View;
						if(pHelp != null)
						{
							pHelp.delGuildMission(dwMissionID);
						}
					}
					break;
				
				case 6:		
					szTemp = StringData.GetStringData( StringData.CharacterObject_493 ); 
					break;
				
				case 7:		 
					szTemp = StringData.GetStringData( StringData.CharacterObject_494 ); 
					break;
				
				case 9:		 
					szTemp = StringData.GetStringData( StringData.CharacterObject_453 ); 
					break;
				}
				OnPopupMessage(szTemp);
			}
		}
	}
	
	/// <summary>
	/// The result byte is not checked here. The page fields are read only to reach the mission
	/// count.
	/// </summary>
	void OnCS_RL_GUILDMISSIONLIST_ACK(Packet pPacket)
	{
		byte byResult=pPacket.ReadByte();
		ushort wCurrentPage=pPacket.ReadWord();
		byte byMaxPage = pPacket.ReadByte();
		ushort wCount = pPacket.ReadWord();
		
		// Each of the wCount records is parsed even when its owner is missing, which keeps the
		// read position aligned for the next record. Only missions with a known owner are added.
		for(ushort i=0 ; i < wCount; ++i)
		{
			GuildMission pGuildUserMission = new GuildMission();
			pGuildUserMission.GetPacketInfo(pPacket);
			
			GuildMember pOwnerMember = m_MyGuild.GetGuildMember(pGuildUserMission.m_dwOwnerID);
			if(pOwnerMember != null)
			{
				pGuildUserMission.SetGuildMember(pOwnerMember);
				m_MyGuild.m_GuildMissionMgr.AddGuildMission(pGuildUserMission);
			}
		}
		
		// The help list is refreshed once after the loop, and only if the guild window exists.
		if(UIManager.m_UIGuild != null)
			UIManager.m_UIGuild.OnSetGuildHelpMeList();
	}

}
