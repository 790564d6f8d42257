/*
 * Turns client actions into request packets for the game server, one public method per request.
 * Each method creates a Packet tagged with a ushort id from one of six protocol enums, appends its
 * arguments with Write in a fixed order, and hands the packet to m_Sock.OnSendPacket. The order of
 * the Write calls and each argument's declared type make up the request payload, so whatever reads
 * these packets depends on both staying as they are. A few methods add a step before or after
 * sending: the trade search records its query on the shop UI, the attack request can be suppressed
 * by a map flag, the guild description is truncated, and chat is logged.
 */
using UnityEngine;

public partial class CharacterObject : MonoBehaviour, FCNGUICreateEventInterface 
{
	#region CS_IF

	/// <summary>
	/// Requests with no parameters, like this one, send a packet that carries only its protocol id:
	/// building the Packet and passing it to OnSendPacket is the whole exchange.
	/// </summary>
	public void SendCS_IF_POSITIVEEFFECTLIST_REQ()
	{
		// The enum value is cast to ushort because the Packet constructor takes the raw id; every
		// method in this region draws its id from CsIfProtocol.
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_POSITIVEEFFECTLIST_REQ);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_IF_MAPDATALOAD_REQ()
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_MAPDATALOAD_REQ);
		m_Sock.OnSendPacket(kPacket);
	}
	
	public void SendCS_IF_LEVELUP_REQ()
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_LEVELUP_REQ);
		m_Sock.OnSendPacket(kPacket);
	}
	
	public void SendCS_IF_NEWEVENT_REQ()
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_NEWEVENT_REQ);
		m_Sock.OnSendPacket(kPacket);
	}
	
	/// <summary>
	/// The payload is the uint event id followed by the status byte. Swapping the two writes, or
	/// changing bStatus to a wider type, changes that layout for whatever reads it.
	/// </summary>
	public void SendCS_IF_UPDATEEVENT_REQ(uint dwEventID, byte bStatus)
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_UPDATEEVENT_REQ);
		kPacket.Write(dwEventID);
		kPacket.Write(bStatus);
		m_Sock.OnSendPacket(kPacket);
	}
	
	/// <summary>
	/// Deletion sends only the id, without the status byte the update request adds.
	/// </summary>
	public void SendCS_IF_DELEVENT_REQ(uint dwEventID)
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_DELEVENT_REQ);
		kPacket.Write(dwEventID);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_IF_NEWMISSION_REQ()
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_NEWMISSION_REQ);
		m_Sock.OnSendPacket(kPacket);
	}
	
	/// <summary>
	/// Same layout as the event update, a uint id then a status byte, but keyed by mission id and
	/// sent under the mission update id.
	/// </summary>
	public void SendCS_IF_UPDATEMISSION_REQ(uint dwMissionID, byte bStatus)
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_UPDATEMISSION_REQ);
		kPacket.Write(dwMissionID);
		kPacket.Write(bStatus);
		m_Sock.OnSendPacket(kPacket);
	}
	
	public void SendCS_IF_DELMISSION_REQ(uint dwMissionID)
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_DELMISSION_REQ);
		kPacket.Write(dwMissionID);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_IF_NEWEPISODE_REQ()
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_NEWEPISODE_REQ);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Episode update mirrors the event and mission updates field for field; only the protocol id
	/// differs.
	/// </summary>
	public void SendCS_IF_UPDATEEPISODE_REQ(uint dwEpisodeID, byte bStatus)
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_UPDATEEPISODE_REQ);
		kPacket.Write(dwEpisodeID);
		kPacket.Write(bStatus);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_IF_DELEPISODE_REQ(uint dwEpisodeID)
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_DELEPISODE_REQ);
		kPacket.Write(dwEpisodeID);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Payload order is object type byte, object id, then hit points as a ushort. Because C# has no
	/// implicit conversion from a non-constant int to ushort, callers holding an int must narrow it
	/// before calling.
	/// </summary>
	public void SendCS_IF_OBJECTLIFE_REQ(byte bObjectType, uint dwObjectID, ushort wHp)
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_OBJECTLIFE_REQ);
		kPacket.Write(bObjectType);
		kPacket.Write(dwObjectID);
		kPacket.Write(wHp);
		m_Sock.OnSendPacket(kPacket);
	}
	
	/// <summary>
	/// Shares the type-then-id prefix with the life request; the final ushort here carries a status
	/// value instead of hit points.
	/// </summary>
	public void SendCS_IF_OBJECTSTATUS_REQ(byte bObjectType, uint dwObjectID, ushort wStatus)
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_OBJECTSTATUS_REQ);
		kPacket.Write(bObjectType);
		kPacket.Write(dwObjectID);
		kPacket.Write(wStatus);
		m_Sock.OnSendPacket(kPacket);
	}
	
	public void SendCS_IF_OBJECTEXP_REQ()
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_OBJECTEXP_REQ);
		m_Sock.OnSendPacket(kPacket);
	}
	
	public void SendCS_IF_OBJECTPOWER_REQ()
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_OBJECTPOWER_REQ);
		m_Sock.OnSendPacket(kPacket);
	}
	
	public void SendCS_IF_MISSIONRESULTINFO_REQ()
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_MISSIONRESULTINFO_REQ);
		m_Sock.OnSendPacket(kPacket);
	}
	
	/// <summary>
	/// Two byte switches follow the type and id. Whatever values they hold are written unchecked.
	/// </summary>
	public void SendCS_IF_OBJECTINFO_REQ(byte bObjectType, uint dwObjectID, byte bEquipInfo, byte bAllInfo)
	{	
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_OBJECTINFO_REQ);
		kPacket.Write(bObjectType);
		kPacket.Write(dwObjectID);
		kPacket.Write(bEquipInfo);
		kPacket.Write(bAllInfo);
		m_Sock.OnSendPacket(kPacket);
	}
	
	/// <summary>
	/// Only the object id is sent; no object type byte precedes it, unlike the info and effect
	/// requests around it.
	/// </summary>
	public void SendCS_IF_COMMENTLIST_REQ( uint dwObjectID )
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_COMMENTLIST_REQ);
		kPacket.Write(dwObjectID);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Object type byte first, then the id, the same key prefix the life, status and info requests
	/// use.
	/// </summary>
	public void SendCS_IF_OBJECTPOSITIVEEFFECT_REQ( byte bObjectType, uint dwObjectID )
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_OBJECTPOSITIVEEFFECT_REQ);
		kPacket.Write(bObjectType);
		kPacket.Write(dwObjectID);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_IF_OBJECTEQUIPINFO_REQ( uint dwObjectID )
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_OBJECTEQUIPINFO_REQ);
		kPacket.Write(dwObjectID);
		m_Sock.OnSendPacket(kPacket);
	}
	
	/// <summary>
	/// Count form of the wanted-list request: it writes a leading byte 1 before the count, while
	/// the ushort overload below writes 0 before a level, so the first byte tells which field
	/// follows. A byte converts implicitly to ushort but not the other way round. A call with an
	/// in-range integer constant, e.g. SendCS_IF_WANTEDLIST_REQ(10), therefore binds to this byte
	/// overload. Reaching the level form needs a ushort-typed argument.
	/// </summary>
	public void SendCS_IF_WANTEDLIST_REQ(byte bCount)
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_WANTEDLIST_REQ);
		// The (byte) cast makes the literal pass through the byte Write overload; left uncast, 1
		// is an int and would not bind as a byte.
		kPacket.Write((byte)1);
		kPacket.Write(bCount);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_IF_WANTEDLIST_REQ(ushort wLevel)
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_WANTEDLIST_REQ);
		// Flag 0 marks the level variant and must stay different from the 1 written by the count
		// variant.
		kPacket.Write((byte)0);
		kPacket.Write(wLevel);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// The target's id comes before the money amount, both as uint.
	/// </summary>
	public void SendCS_IF_MAKEWANTED_REQ(uint dwWantederID, uint dwMoney)
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_MAKEWANTED_REQ);
		kPacket.Write(dwWantederID);
		kPacket.Write(dwMoney);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// The type byte comes before the name string; how the string is laid out in the packet is
	/// decided by Packet.Write.
	/// </summary>
	public void SendCS_IF_SEARCHFRIEND_REQ(byte bType, string szName)
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_SEARCHFRIEND_REQ);
		kPacket.Write(bType);
		kPacket.Write(szName);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Sends only a count byte, so at most 255 can be requested in one call.
	/// </summary>
	public void SendCS_IF_MATCHFRIEND_REQ(byte bCount)
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_MATCHFRIEND_REQ);
		kPacket.Write(bCount);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_IF_REVENGELOGLIST_REQ()
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_REVENGELOGLIST_REQ);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// The honor, notorious and rank list requests share one layout, a single page byte, and differ
	/// only in protocol id.
	/// </summary>
	public void SendCS_IF_HONORLIST_REQ(byte bPageCount)
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_HONORLIST_REQ);
		kPacket.Write(bPageCount);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_IF_NOTORIOUSLIST_REQ(byte bPageCount)
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_NOTORIOUSLIST_REQ);
		kPacket.Write(bPageCount);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_IF_RANKLIST_REQ(byte bPageCount)
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_RANKLIST_REQ);
		kPacket.Write(bPageCount);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Two bytes, object type first and the choice second.
	/// </summary>
	public void SendCS_IF_LEVELUPGIFT_REQ( byte bObjectType, byte bChoiceType )
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_LEVELUPGIFT_REQ);
		kPacket.Write(bObjectType);
		kPacket.Write(bChoiceType);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_IF_FRIENDHOSTILELIST_REQ( uint dwFriendID )
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_FRIENDHOSTILELIST_REQ);
		kPacket.Write(dwFriendID);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Account id then amount, both uint; the reply request below answers with a message id and a
	/// status byte.
	/// </summary>
	public void SendCS_IF_REQUESTMAKEUP_REQ( uint dwAccountID, uint dwMoney )
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_REQUESTMAKEUP_REQ);
		kPacket.Write(dwAccountID);
		kPacket.Write(dwMoney);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_IF_REPLYMAKEUP_REQ( uint dwMessageID, byte bStatus )
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_REPLYMAKEUP_REQ);
		kPacket.Write(dwMessageID);
		kPacket.Write(bStatus);
		m_Sock.OnSendPacket(kPacket);
	}
	
	/// <summary>
	/// Guild list requests take a page byte, while the single-guild and member requests take a uint
	/// guild id.
	/// </summary>
	public void SendCS_IF_GUILDINFOLIST_REQ( byte bPageCount )
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_GUILDINFOLIST_REQ);
		kPacket.Write(bPageCount);
		m_Sock.OnSendPacket(kPacket);
	}
	
	public void SendCS_IF_GUILDINFO_REQ( uint dwGuildID )
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_GUILDINFO_REQ);
		kPacket.Write(dwGuildID);
		m_Sock.OnSendPacket(kPacket);
	}
	
	public void SendCS_IF_GUILDMEMBERLIST_REQ( uint dwGuildID )
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_GUILDMEMBERLIST_REQ);
		kPacket.Write(dwGuildID);
		m_Sock.OnSendPacket(kPacket);
	}
	
	/// <summary>
	/// Guild id is written before the member's account id; both are uint.
	/// </summary>
	public void SendCS_IF_GUILDMEMBER_REQ( uint dwGuildID, uint dwAccountID )
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_GUILDMEMBER_REQ);
		kPacket.Write(dwGuildID);
		kPacket.Write(dwAccountID);
		m_Sock.OnSendPacket(kPacket);
	}
	
	public void SendCS_IF_GUILDRANKLIST_REQ( byte bPageCount )
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_GUILDRANKLIST_REQ);
		kPacket.Write(bPageCount);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// The occupation list and survival rank requests carry no data; the occupation info request
	/// below narrows to one map by a ushort id.
	/// </summary>
	public void SendCS_IF_MAPOCCUPATIONLIST_REQ()
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_MAPOCCUPATIONLIST_REQ);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_IF_SURVIVALRANKLIST_REQ()
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_SURVIVALRANKLIST_REQ);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_IF_MAPOCCUPATIONINFO_REQ(ushort wMapID)
	{
		Packet kPacket = new Packet((ushort)CsIfProtocol.CS_IF_MAPOCCUPATIONINFO_REQ);
		kPacket.Write(wMapID);
		m_Sock.OnSendPacket(kPacket);
	}



	#endregion
	
	#region CS_NV
	
	/// <summary>
	/// This region uses CsNvProtocol ids. The start and end requests carry no data, so any pairing
	/// between them is left to the callers.
	/// </summary>
	public void SendCS_NV_STARTGAME_REQ()
	{
		Packet kPacket = new Packet((ushort)CsNvProtocol.CS_NV_STARTGAME_REQ);
		m_Sock.OnSendPacket(kPacket);
	}
	
	public void SendCS_NV_ENDGAME_REQ()
	{
		Packet kPacket = new Packet((ushort)CsNvProtocol.CS_NV_ENDGAME_REQ);
		m_Sock.OnSendPacket(kPacket);
	}
	
	#endregion
	
	#region CS_IM	
	/// <summary>
	/// This region uses CsImProtocol ids. Most item references here are an inventory id, an item id
	/// and a byte slot position, written in that order.
	/// </summary>
	public void SendCS_IM_UPGRADEWAREHOUSE_REQ( byte bGrade )
	{
		Packet kPacket = new Packet((ushort)CsImProtocol.CS_IM_UPGRADEWAREHOUSE_REQ);
		kPacket.Write(bGrade);
		m_Sock.OnSendPacket(kPacket);
	}
	
	public void SendCS_IM_INVENTORYITEMLIST_REQ(uint dwInventoryID)
	{
		Packet kPacket = new Packet((ushort)CsImProtocol.CS_IM_INVENTORYITEMLIST_REQ);
		kPacket.Write(dwInventoryID);
		m_Sock.OnSendPacket(kPacket);
	}
	
	public void SendCS_IM_ADDITEM_REQ()
	{
		Packet kPacket = new Packet((ushort)CsImProtocol.CS_IM_ADDITEM_REQ);
		m_Sock.OnSendPacket(kPacket);
	}
	
	/// <summary>
	/// Deletion identifies the item by all three parts: inventory id, item id and slot byte.
	/// </summary>
	public void SendCS_IM_DELITEM_REQ(uint dwInventoryID, uint dwItemID, byte bPos)
	{
		Packet kPacket = new Packet((ushort)CsImProtocol.CS_IM_DELITEM_REQ);
		kPacket.Write(dwInventoryID);
		kPacket.Write(dwItemID);
		kPacket.Write(bPos);
		m_Sock.OnSendPacket(kPacket);
	}
	
	/// <summary>
	/// Six fields: the source triple, then the destination triple, each written as inventory id,
	/// item id, slot byte. Source must stay before destination.
	/// </summary>
	public void SendCS_IM_CHANGEITEM_REQ(uint dwSrcID, uint dwSrcItemID, byte bSrcPos, uint dwDesID, uint dwDesItemID, byte bDesPos)
	{
		Packet kPacket = new Packet((ushort)CsImProtocol.CS_IM_CHANGEITEM_REQ);
		kPacket.Write(dwSrcID);
		kPacket.Write(dwSrcItemID);
		kPacket.Write(bSrcPos);
		kPacket.Write(dwDesID);
		kPacket.Write(dwDesItemID);
		kPacket.Write(bDesPos);
		m_Sock.OnSendPacket(kPacket);
	}
	
	/// <summary>
	/// Like the change request, except the destination has no item id, only an inventory id and a
	/// slot.
	/// </summary>
	public void SendCS_IM_MOVEITEM_REQ(uint dwSrcID, uint dwSrcItemID, byte bSrcPos, uint dwDesID, byte bDesPos)
	{
		Packet kPacket = new Packet((ushort)CsImProtocol.CS_IM_MOVEITEM_REQ);
		kPacket.Write(dwSrcID);
		kPacket.Write(dwSrcItemID);
		kPacket.Write(bSrcPos);
		kPacket.Write(dwDesID);
		kPacket.Write(bDesPos);
		m_Sock.OnSendPacket(kPacket);
	}
	
	/// <summary>
	/// First of three methods that share CS_IM_USEITEM_REQ. This one ends after the target object
	/// id, giving the shortest payload of the three.
	/// </summary>
	public void SendCS_IM_USEITEM_REQ(uint dwInventoryID, uint dwItemID, byte bPos, byte bObjectType, uint dwObjectID)
	{
		Packet kPacket = new Packet((ushort)CsImProtocol.CS_IM_USEITEM_REQ);
		kPacket.Write(dwInventoryID);
		kPacket.Write(dwItemID);
		kPacket.Write(bPos);
		kPacket.Write(bObjectType);
		kPacket.Write(dwObjectID);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Same id and same first five fields as the plain use request, with a message string appended
	/// as the final field.
	/// </summary>
	public void SendCS_IM_USEITEM_SENDMESSAGE_REQ(uint dwInventoryID, uint dwItemID, byte bPos, byte bObjectType, uint dwObjectID, string szMessage )
	{
		Packet kPacket = new Packet((ushort)CsImProtocol.CS_IM_USEITEM_REQ);
		kPacket.Write(dwInventoryID);
		kPacket.Write(dwItemID);
		kPacket.Write(bPos);
		kPacket.Write(bObjectType);
		kPacket.Write(dwObjectID);
		kPacket.Write(szMessage);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Same id once more, with a selection byte appended instead of a string. The three use
	/// variants differ only in what follows dwObjectID.
	/// </summary>
	public void SendCS_IM_USEITEM_RANDOMBOX_REQ(uint dwInventoryID, uint dwItemID, byte bPos, byte bObjectType, uint dwObjectID, byte bSelection )
	{
		Packet kPacket = new Packet((ushort)CsImProtocol.CS_IM_USEITEM_REQ);
		kPacket.Write(dwInventoryID);
		kPacket.Write(dwItemID);
		kPacket.Write(bPos);
		kPacket.Write(bObjectType);
		kPacket.Write(dwObjectID);
		kPacket.Write(bSelection);
		m_Sock.OnSendPacket(kPacket);
	}
	
	/// <summary>
	/// The target id comes first, then two source items, each followed by its slot byte.
	/// </summary>
	public void SendCS_IM_UPGRADEITEM_REQ(uint dwTargetItemID, uint dwSourceItemID, byte bSourceItemPos, uint dwSubSourceItemID, byte bSubSourceItemPos)
	{
		Packet kPacket = new Packet((ushort)CsImProtocol.CS_IM_UPGRADEITEM_REQ);
		kPacket.Write(dwTargetItemID);
		kPacket.Write(dwSourceItemID);
		kPacket.Write(bSourceItemPos);
		kPacket.Write(dwSubSourceItemID);
		kPacket.Write(bSubSourceItemPos);
		m_Sock.OnSendPacket(kPacket);
	}
	
	/// <summary>
	/// The reset, stat-change and add-socket requests share one layout, target id, source id and
	/// source slot, and differ only in protocol id.
	/// </summary>
	public void SendCS_IM_UPGRADEITEMRESET_REQ(uint dwTargetItemID, uint dwSourceItemID, byte bSourceItemPos)
	{
		Packet kPacket = new Packet((ushort)CsImProtocol.CS_IM_UPGRADEITEMRESET_REQ);
		kPacket.Write(dwTargetItemID);
		kPacket.Write(dwSourceItemID);
		kPacket.Write(bSourceItemPos);
		m_Sock.OnSendPacket(kPacket);
	}
	
	public void SendCS_IM_ITEMSTATCHANGE_REQ(uint dwTargetItemID, uint dwSourceItemID, byte bSourceItemPos)
	{
		Packet kPacket = new Packet((ushort)CsImProtocol.CS_IM_ITEMSTATCHANGE_REQ);
		kPacket.Write(dwTargetItemID);
		kPacket.Write(dwSourceItemID);
		kPacket.Write(bSourceItemPos);
		m_Sock.OnSendPacket(kPacket);
	}
	
	public void SendCS_IM_ADDSOCKET_REQ(uint dwTargetItemID, uint dwSourceItemID, byte bSourceItemPos)
	{
		Packet kPacket = new Packet((ushort)CsImProtocol.CS_IM_ADDSOCKET_REQ);
		kPacket.Write(dwTargetItemID);
		kPacket.Write(dwSourceItemID);
		kPacket.Write(bSourceItemPos);
		m_Sock.OnSendPacket(kPacket);
	}
	
	/// <summary>
	/// Socket reset names only the target item, while the increase request below sends no data at
	/// all.
	/// </summary>
	public void SendCS_IM_RESETSOCKET_REQ(uint dwTargetItemID)
	{
		Packet kPacket = new Packet((ushort)CsImProtocol.CS_IM_RESETSOCKET_REQ);
		kPacket.Write(dwTargetItemID);
		m_Sock.OnSendPacket(kPacket);
	}
	
	public void SendCS_IM_INCREASESOCKET_REQ()
	{
		Packet kPacket = new Packet((ushort)CsImProtocol.CS_IM_INCREASESOCKET_REQ);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Owner type byte precedes the account id, mirroring the type-then-id order used by the object
	/// requests.
	/// </summary>
	public void SendCS_IM_OBJECTINVENTORYITEMLIST_REQ( byte bOwnerType, uint dwAccountID )
	{
		Packet kPacket = new Packet((ushort)CsImProtocol.CS_IM_OBJECTINVENTORYITEMLIST_REQ);
		kPacket.Write(bOwnerType);
		kPacket.Write(dwAccountID);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Writes inventory id, item id and slot under CS_IM_USECASHITEM_REQ.
	/// </summary>
	public void SendCS_IM_USECASHITEM_REQ( uint dwInventoryID, uint dwItemID, byte bPos )
	{
		Packet kPacket = new Packet((ushort)CsImProtocol.CS_IM_USECASHITEM_REQ);
		kPacket.Write(dwInventoryID);
		kPacket.Write(dwItemID);
		kPacket.Write(bPos);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Sends under CsImProtocol.CS_IM_USECASHITEM_REQ. The first three fields match
	/// SendCS_IM_USECASHITEM_REQ and are followed by two strings, szElderName then szBrotherName.
	/// </summary>
	public void SendCS_MY_MYCHANGENAME_REQ( uint dwInventoryID, uint dwItemID, byte bPos, string szElderName, string szBrotherName )
	{
		Packet kPacket = new Packet((ushort)CsImProtocol.CS_IM_USECASHITEM_REQ);
		kPacket.Write(dwInventoryID);
		kPacket.Write(dwItemID);
		kPacket.Write(bPos);
		kPacket.Write(szElderName);
		kPacket.Write(szBrotherName);
		m_Sock.OnSendPacket(kPacket);
	}

	#endregion
	
	#region CS_EC
	
	/// <summary>
	/// This region uses CsEcProtocol ids; map purchase sends just the ushort map id.
	/// </summary>
	public void SendCS_EC_BUYMAP_REQ(ushort wMapID)
	{
		Packet kPacket = new Packet((ushort)CsEcProtocol.CS_EC_BUYMAP_REQ);
		kPacket.Write(wMapID);
		m_Sock.OnSendPacket(kPacket);
	}
	
	/// <summary>
	/// Inventory id, then a ushort reference id and a ushort amount, so one call covers at most
	/// 65535 units.
	/// </summary>
	public void SendCS_EC_BUYITEM_REQ(uint dwInventoryID, ushort wRefID, ushort wAmount)
	{
		Packet kPacket = new Packet((ushort)CsEcProtocol.CS_EC_BUYITEM_REQ);
		kPacket.Write(dwInventoryID);
		kPacket.Write(wRefID);
		kPacket.Write(wAmount);
		m_Sock.OnSendPacket(kPacket);
	}
	
	/// <summary>
	/// The slot byte is written before the item id here, the reverse of the inventory requests,
	/// which put the item id first.
	/// </summary>
	public void SendCS_EC_SELLITEM_REQ(uint dwInventoryID, byte bPos, uint dwItemID)
	{
		Packet kPacket = new Packet((ushort)CsEcProtocol.CS_EC_SELLITEM_REQ);
		kPacket.Write(dwInventoryID);
		kPacket.Write(bPos);
		kPacket.Write(dwItemID);
		m_Sock.OnSendPacket(kPacket);
	}
	
	/// <summary>
	/// The slot byte leads, followed by item id, cost as uint, and duration as a ushort.
	/// </summary>
	public void SendCS_EC_ADDMARKETITEM_REQ(byte bPos, uint dwItemID, uint dwCost, ushort wHour)
	{
		Packet kPacket = new Packet((ushort)CsEcProtocol.CS_EC_ADDMARKETITEM_REQ);
		kPacket.Write(bPos);
		kPacket.Write(dwItemID);
		kPacket.Write(dwCost);
		kPacket.Write(wHour);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Delete and buy share one layout, a market-type byte and then the item id.
	/// </summary>
	public void SendCS_EC_DELMARKETITEM_REQ(byte bTradeMarketType, uint dwItemID)
	{
		Packet kPacket = new Packet((ushort)CsEcProtocol.CS_EC_DELMARKETITEM_REQ);
		kPacket.Write(bTradeMarketType);
		kPacket.Write(dwItemID);
		m_Sock.OnSendPacket(kPacket);
	}
	
	public void SendCS_EC_BUYMARKETITEM_REQ(byte bTradeMarketType, uint dwItemID)
	{
		Packet kPacket = new Packet((ushort)CsEcProtocol.CS_EC_BUYMARKETITEM_REQ);
		kPacket.Write(bTradeMarketType);
		kPacket.Write(dwItemID);
		m_Sock.OnSendPacket(kPacket);
	}
	
	/// <summary>
	/// Market type, item type, ushort level, then a count byte.
	/// </summary>
	public void SendCS_EC_SEARCHMARKETITEM_REQ(byte bTradeMarketType, byte bType, ushort wLevel, byte bCount)
	{
		Packet kPacket = new Packet((ushort)CsEcProtocol.CS_EC_SEARCHMARKETITEM_REQ);
		kPacket.Write(bTradeMarketType);
		kPacket.Write(bType);
		kPacket.Write(wLevel);
		kPacket.Write(bCount);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Before sending, records the search level range and page on the shop UI so that the UI holds
	/// the parameters of the latest search.
	/// </summary>
	public void SendCS_EC_SEARCHTRADEITEM_REQ(byte bMarketType, byte bItemType, byte bItemGrade, ushort wLowLevel, ushort wHighLevel, byte bPageCount)
	{
		// Both the shop and its individual panel must exist. If either is null the UI fields keep
		// their old values and only the packet goes out.
		if( UIManager.m_UIShop != null && UIManager.m_UIShop.m_UIShopIndividual != null)
		{
			UIManager.m_UIShop.m_UIShopIndividual.m_wSearchItemLevelLow = wLowLevel;
			UIManager.m_UIShop.m_UIShopIndividual.m_wSearchItemLevelHigh = wHighLevel;

			// The same page byte is stored on the shop and written as the last packet field.
			UIManager.m_UIShop.m_nShopPage = bPageCount;
		}

		// Field order is market type, item type, grade, low level, high level, page. The two
		// ushort levels sit between the grade byte and the page byte.
		Packet kPacket = new Packet((ushort)CsEcProtocol.CS_EC_SEARCHTRADEITEM_REQ);
		kPacket.Write(bMarketType);
		kPacket.Write(bItemType);
		kPacket.Write(bItemGrade);
		kPacket.Write(wLowLevel);
		kPacket.Write(wHighLevel);
		kPacket.Write(bPageCount);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Inventory id then a ushort reference item id.
	/// </summary>
	public void SendCS_EC_BUYCASHITEM_REQ( uint dwInventoryID, ushort wRefItemID )
	{
		Packet kPacket = new Packet((ushort)CsEcProtocol.CS_EC_BUYCASHITEM_REQ);
		kPacket.Write(dwInventoryID);
		kPacket.Write(wRefItemID);
		m_Sock.OnSendPacket(kPacket);
	}


	#endregion
	
	#region CS_BT
	/// <summary>
	/// This region uses CsBtProtocol ids. This is the only method in the region that can decline to
	/// send.
	/// </summary>
	public void SendCS_BT_ATTACK_REQ(byte bObjectType, uint dwObjectID, byte bAttackType, byte bDefObjectType, ushort wDamage)
	{
		// When the map's m_flagSendPacket is false the attack is dropped silently, with no packet
		// and no error. GlobalData.g_Map is dereferenced here, so it must be set before any attack
		// is sent.
		if( !GlobalData.g_Map.m_flagSendPacket )
			return;
		
		// Attacker type and id come first, then attack type, the defender's type and a ushort
		// damage value.
		Packet kPacket = new Packet((ushort)CsBtProtocol.CS_BT_ATTACK_REQ);
		kPacket.Write(bObjectType);
		kPacket.Write(dwObjectID);
		kPacket.Write(bAttackType);
		kPacket.Write(bDefObjectType);
		kPacket.Write(wDamage);
		m_Sock.OnSendPacket(kPacket);
	}
	
	/// <summary>
	/// The revenge attack and its result share a type-then-id prefix; the result appends a result
	/// byte and a ushort damage.
	/// </summary>
	public void SendCS_BT_REVENGEATTACK_REQ(byte bObjectType, uint dwObjectID)
	{
		Packet kPacket = new Packet((ushort)CsBtProtocol.CS_BT_REVENGEATTACK_REQ);
		kPacket.Write(bObjectType);
		kPacket.Write(dwObjectID);
		m_Sock.OnSendPacket(kPacket);
	}
	
	public void SendCS_BT_REVENGERESULT_REQ(byte bObjectType, uint dwObjectID, byte bResult, ushort wDamage)
	{
		Packet kPacket = new Packet((ushort)CsBtProtocol.CS_BT_REVENGERESULT_REQ);
		kPacket.Write(bObjectType);
		kPacket.Write(dwObjectID);
		kPacket.Write(bResult);
		kPacket.Write(wDamage);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Guild battle requests repeat the revenge pair's layout exactly, under their own ids.
	/// </summary>
	public void SendCS_BT_GUILDBATTLEATTACK_REQ(byte bObjectType, uint dwObjectID)
	{
		Packet kPacket = new Packet((ushort)CsBtProtocol.CS_BT_GUILDBATTLEATTACK_REQ);
		kPacket.Write(bObjectType);
		kPacket.Write(dwObjectID);
		m_Sock.OnSendPacket(kPacket);
	}
	
	public void SendCS_BT_GUILDBATTLERESULT_REQ(byte bObjectType, uint dwObjectID, byte bResult, ushort wDamage)
	{
		Packet kPacket = new Packet((ushort)CsBtProtocol.CS_BT_GUILDBATTLERESULT_REQ);
		kPacket.Write(bObjectType);
		kPacket.Write(dwObjectID);
		kPacket.Write(bResult);
		kPacket.Write(wDamage);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Wanted requests key on two uint ids, the target then the list entry, instead of a type byte
	/// and an id.
	/// </summary>
	public void SendCS_BT_WANTEDATTACK_REQ(uint dwWantederID, uint dwWantedListID)
	{
		Packet kPacket = new Packet((ushort)CsBtProtocol.CS_BT_WANTEDATTACK_REQ);
		kPacket.Write(dwWantederID);
		kPacket.Write(dwWantedListID);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_BT_WANTEDRESULT_REQ(uint dwWantederID, uint dwWantedListID, byte bResult, ushort wDamage)
	{
		Packet kPacket = new Packet((ushort)CsBtProtocol.CS_BT_WANTEDRESULT_REQ);
		kPacket.Write(dwWantederID);
		kPacket.Write(dwWantedListID);
		kPacket.Write(bResult);
		kPacket.Write(wDamage);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Mission id before friend id, both uint.
	/// </summary>
	public void SendCS_BT_REQUESTMISSION_REQ(uint dwMissionID, uint dwFriendID)
	{
		Packet kPacket = new Packet((ushort)CsBtProtocol.CS_BT_REQUESTMISSION_REQ);
		kPacket.Write(dwMissionID);
		kPacket.Write(dwFriendID);
		m_Sock.OnSendPacket(kPacket);
	}

	#endregion

	#region CS_RL
	/// <summary>
	/// This region uses CsRlProtocol ids. Type byte, message string, then receiver id.
	/// </summary>
	public void SendCS_RL_CHAT_REQ(byte bType, string szMessage, uint dwRecverID)
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_CHAT_REQ);
		kPacket.Write(bType);
		kPacket.Write(szMessage);
		kPacket.Write(dwRecverID);
		m_Sock.OnSendPacket(kPacket);
		
		// Logs through MonoBehaviour.print after sending, so the message text reaches the Unity
		// log; the log line leaves out dwRecverID.
		print("SendCS_RL_CHAT_REQ:" + bType + "/" + szMessage);
	}

	/// <summary>
	/// Field order mixes types: receiver id, name string, type byte, reference id, message string.
	/// </summary>
	public void SendCS_RL_NEWMESSAGE_REQ(uint dwRecverID, string szName, byte bType, uint dwRefID, string szMessage)
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_NEWMESSAGE_REQ);
		kPacket.Write(dwRecverID);
		kPacket.Write(szName);
		kPacket.Write(bType);
		kPacket.Write(dwRefID);
		kPacket.Write(szMessage);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_RL_UPDATEMESSAGE_REQ(uint dwMessageID, byte bStatus)
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_UPDATEMESSAGE_REQ);
		kPacket.Write(dwMessageID);
		kPacket.Write(bStatus);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Friend id, the friend's name, then a message string.
	/// </summary>
	public void SendCS_RL_REQUESTFRIEND_REQ(uint dwFriendID, string szFriendName, string szMessage)
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_REQUESTFRIEND_REQ);
		kPacket.Write(dwFriendID);
		kPacket.Write(szFriendName);
		kPacket.Write(szMessage);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Reply, update and hostile-update requests all pair a uint id with a status byte.
	/// </summary>
	public void SendCS_RL_REPLYFRIEND_REQ(uint dwMessageID, byte bStatus)
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_REPLYFRIEND_REQ);
		kPacket.Write(dwMessageID);
		kPacket.Write(bStatus);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_RL_UPDATEFRIEND_REQ(uint dwFriendID, byte bStatus)
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_UPDATEFRIEND_REQ);
		kPacket.Write(dwFriendID);
		kPacket.Write(bStatus);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Hostile id is followed by the hostile's name string.
	/// </summary>
	public void SendCS_RL_MAKEHOSTILE_REQ(uint dwHostileID, string szHostileName)
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_MAKEHOSTILE_REQ);
		kPacket.Write(dwHostileID);
		kPacket.Write(szHostileName);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_RL_UPDATEHOSTILE_REQ(uint dwHostileID, byte bStatus)
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_UPDATEHOSTILE_REQ);
		kPacket.Write(dwHostileID);
		kPacket.Write(bStatus);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Receiver id and name, then a ushort reference item id.
	/// </summary>
	public void SendCS_RL_SENDGIFT_REQ(uint dwRecverID, string szRecverName, ushort wRefItemID)
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_SENDGIFT_REQ);
		kPacket.Write(dwRecverID);
		kPacket.Write(szRecverName);
		kPacket.Write(wRefItemID);
		m_Sock.OnSendPacket(kPacket);
	}
	
	public void SendCS_RL_UPDATEGIFT_REQ(uint dwGiftID, byte bStatus)
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_UPDATEGIFT_REQ);
		kPacket.Write(dwGiftID);
		kPacket.Write(bStatus);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Writes exactly the first three entries of dwItemID. The array needs at least three elements:
	/// dwItemID[2] throws IndexOutOfRangeException otherwise, before OnSendPacket, so nothing is
	/// sent. Elements past index 2 are ignored.
	/// </summary>
	public void SendCS_RL_SENDPOST_REQ(uint dwRecverID, string szRecverName, uint dwMoney, uint[] dwItemID, string szMessage)
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_SENDPOST_REQ);
		kPacket.Write(dwRecverID);
		kPacket.Write(szRecverName);
		kPacket.Write(dwMoney);
		kPacket.Write(dwItemID[0]);
		kPacket.Write(dwItemID[1]);
		kPacket.Write(dwItemID[2]);
		kPacket.Write(szMessage);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Post id, then a post-type byte, then a status byte.
	/// </summary>
	public void SendCS_RL_UPDATEPOST_REQ(uint dwPostID, byte bPostType, byte bStatus)
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_UPDATEPOST_REQ);
		kPacket.Write(dwPostID);
		kPacket.Write(bPostType);
		kPacket.Write(bStatus);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Sends only an object id; the praise update below pairs a praise id with a status byte.
	/// </summary>
	public void SendCS_RL_NEWPRAISE_REQ(uint dwObjectID)
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_NEWPRAISE_REQ);
		kPacket.Write(dwObjectID);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_RL_UPDATEPRAISE_REQ(uint dwPraiseID, byte bStatus)
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_UPDATEPRAISE_REQ);
		kPacket.Write(dwPraiseID);
		kPacket.Write(bStatus);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// The escort requests from here on carry no data, so each one differs from the others only by
	/// protocol id.
	/// </summary>
	public void SendCS_RL_MAKESCORT_REQ()
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_MAKESCORT_REQ);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_RL_UPDATEESCORT_REQ()
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_UPDATEESCORT_REQ);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_RL_REGISTESCORT_REQ()
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_REGISTESCORT_REQ);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_RL_REQUESTESCORT_REQ()
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_REQUESTESCORT_REQ);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_RL_ACCEPTESCORT_REQ()
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_ACCEPTESCORT_REQ);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_RL_UPDATEREGISTESCORT_REQ()
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_UPDATEREGISTESCORT_REQ);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Type byte, object id, comment id, then message string.
	/// </summary>
	public void SendCS_RL_MAKECOMMENT_REQ(byte bType, uint dwObjectID, uint dwCommentID, string szMessage )
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_MAKECOMMENT_REQ);
		kPacket.Write(bType);
		kPacket.Write(dwObjectID);
		kPacket.Write(dwCommentID);
		kPacket.Write(szMessage);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_RL_DELETECOMMENT_REQ( uint dwCommentID )
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_DELETECOMMENT_REQ);
		kPacket.Write(dwCommentID);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_RL_ADDMYCOMMENT_REQ( string szMessage )
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_ADDMYCOMMENT_REQ);
		kPacket.Write(szMessage);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Name is written before the description, both as strings.
	/// </summary>
	public void SendCS_RL_MAKEGUILD_REQ( string szName, string szDescription )
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_MAKEGUILD_REQ);
		kPacket.Write(szName);
		kPacket.Write(szDescription);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_RL_REMOVEGUILD_REQ()
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_REMOVEGUILD_REQ);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Type byte precedes the account id.
	/// </summary>
	public void SendCS_RL_REMVOEGUILDMEMBER_REQ( byte bType, uint dwAccountID )
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_REMVOEGUILDMEMBER_REQ);
		kPacket.Write(bType);
		kPacket.Write(dwAccountID);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_RL_INVITEGUILD_REQ( string szElderName )
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_INVITEGUILD_REQ);
		kPacket.Write(szElderName);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Entering sends a guild id, while accepting sends an account id.
	/// </summary>
	public void SendCS_RL_ENTERGUILD_REQ( uint dwGuildID )
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_ENTERGUILD_REQ);
		kPacket.Write(dwGuildID);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_RL_ACCEPTGUILD_REQ( uint dwAccountID )
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_ACCEPTGUILD_REQ);
		kPacket.Write(dwAccountID);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Message id before guild id.
	/// </summary>
	public void SendCS_RL_ACCEPTOKGUILD_REQ( uint dwMessageID, uint dwGuildID )
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_ACCEPTOKGUILD_REQ);
		kPacket.Write(dwMessageID);
		kPacket.Write(dwGuildID);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Message and notice each send one string under their own ids.
	/// </summary>
	public void SendCS_RL_GUILDMESSAGE_REQ( string szMessage )
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_GUILDMESSAGE_REQ);
		kPacket.Write(szMessage);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_RL_GUILDNOTICE_REQ(string szMessage)
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_GUILDNOTICE_REQ);
		kPacket.Write(szMessage);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_RL_GUILDMEMBERCONNECT_REQ( uint dwAccountID )
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_GUILDMEMBERCONNECT_REQ);
		kPacket.Write(dwAccountID);
		m_Sock.OnSendPacket(kPacket);
	}
	
	public void SendCS_RL_GUILDMEMBERLEVELUP_REQ()
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_GUILDMEMBERLEVELUP_REQ);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_RL_ENTERGUILDROOM_REQ()
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_ENTERGUILDROOM_REQ);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_RL_LEAVEGUILDROOM_REQ()
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_LEAVEGUILDROOM_REQ);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Truncates the description before the packet is built.
	/// </summary>
	public void SendCS_RL_CHANGEGUILDDESCRIPTION_REQ(string szDescription)
	{
		// Length counts UTF-16 chars. A 200-char description becomes its first 127, and 127 passes
		// unchanged. Exactly 128 also drops to 127, so the longest string sent is 127. A null
		// description throws here.
		if(szDescription.Length >= 128)
		{
			szDescription = szDescription.Substring(0, 127);
		}

		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_CHANGEGUILDDESCRIPTION_REQ);
		kPacket.Write(szDescription);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Status and power requests carry no data.
	/// </summary>
	public void SendCS_RL_GUILDSTATUS_REQ() 
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_GUILDSTATUS_REQ);
		m_Sock.OnSendPacket(kPacket);
	}

	public void SendCS_RL_GUILDPOWER_REQ() 
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_GUILDPOWER_REQ);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Account id, then the new level as a byte.
	/// </summary>
	public void SendCS_RL_CHANGEGUILDMEMBERLEVEL_REQ( uint dwAccountID, byte bLevel )
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_CHANGEGUILDMEMBERLEVEL_REQ);
		kPacket.Write(dwAccountID);
		kPacket.Write(bLevel);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// The mark type is written as a ushort.
	/// </summary>
	public void SendCS_RL_CHANGEGUILDMARKTYPE_REQ(ushort wMarkType)
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_CHANGEGUILDMARKTYPE_REQ);
		kPacket.Write(wMarkType);
		m_Sock.OnSendPacket(kPacket);
	}

	/// <summary>
	/// Score gain sends no data, only the protocol id.
	/// </summary>
	public void SendCS_RL_GAINGUILDSCORE_REQ()
	{
		Packet kPacket = new Packet((ushort)CsRlProtocol.CS_RL_GAINGUILDSCORE_REQ);
		m_Sock.OnSendPacket(kPacket);
	}

	#endregion
}
