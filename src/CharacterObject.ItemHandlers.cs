/*
 * Handles the server's replies for item operations on the character: swapping and moving items
 * between inventories, using normal and cash items, amount changes, newly granted items, sockets,
 * stat changes and upgrades. The handlers read their fields from the Packet in a fixed order, and
 * most branch on a leading result byte. On success they update the Inventory objects found through
 * GetInventory or the inventory manager. They then refresh the brother status UI, play effect
 * sounds, drive the companion's equip reactions and chat lines, and report guide-mission progress.
 * On failure they map result codes to localized strings shown through OnPopupMessage.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Text;


public partial class CharacterObject : MonoBehaviour, FCNGUICreateEventInterface
{
    //0x091A
    void OnCS_IM_CHANGEITEM_ACK(Packet pPacket) //아이템 교환 결과
    {
        // Applies a confirmed swap of two inventory slots. The fields must be read in exactly this
        // order because each Read call advances the packet cursor. targetInvenID and reserved are
        // read only to reach later fields; the target inventory comes from the third DWord,
        // targetInvenID2.
        byte result;
        uint srcInvenID;
        uint targetInvenID;
        byte srcInvenPos;
        uint targetInvenID2;
        uint reserved;
        byte targetInvenPos;

        result = pPacket.ReadByte();
        srcInvenID = pPacket.ReadDWord();
        targetInvenID = pPacket.ReadDWord();
        srcInvenPos = pPacket.ReadByte();
        targetInvenID2 = pPacket.ReadDWord();
        reserved = pPacket.ReadDWord();
        targetInvenPos = pPacket.ReadByte();

        // Only result 0 changes local state; any other value is reported as an error below and the
        // inventories are left as they were.
        if(result  == 0)
        {
            Inventory invenSrc = GetInventory(srcInvenID);
            Inventory invenTarget = GetInventory(targetInvenID2);

            // If either inventory id is unknown locally, nothing is moved, but the brother status
            // list is still refreshed below.
            if(invenSrc != null && invenTarget != null)
            {
                // Both slots are emptied before either AddItem, so neither slot is written while
                // it still holds the item that has to move out of it.
                Item iSrc = invenSrc.RemoveItem(srcInvenPos); //현재 Char Grid에 있는 Item
                Item iTarget = invenTarget.RemoveItem(targetInvenPos); //Src가 있는 Grid에 있는 Item
                // When only one slot held an item, the swap becomes a move: the lone item goes
                // into the opposite slot and its own slot stays empty. Example: iSrc null and
                // iTarget an item X, so X goes to srcInvenPos and targetInvenPos ends up empty.
                if(iSrc == null || iTarget == null)
                {
                    if(iTarget != null) invenSrc.AddItem(srcInvenPos, iTarget);
                    if(iSrc != null) invenTarget.AddItem(targetInvenPos, iSrc);
                }
                // The sound and the companion's reactions happen only when both slots held an item.
                if(iSrc!= null && iTarget!= null)
                {
                    invenSrc.AddItem(srcInvenPos, iTarget);
                    invenTarget.AddItem(targetInvenPos, iSrc);

                    // Picks the effect sound id from the moved item's template type byte: type 1
                    // gives 1001; 2, 4 or 5 give 1003; 10 or 11 give 1002; any other type gives
                    // 1000. Example: a template with m_bType 4 plays sound 1003. The same table
                    // appears in OnCS_IM_MOVEITEM_ACK, so a change here should be made there too.
                    UInt16 itemType;
                    switch (iSrc.m_pItemTemplate.m_bType)
                    {
                    case 1:
                        itemType = 1001;
                        break;
                    case 2:
                    case 4:
                    case 5:
                        itemType = 1003;
                        break;
                    case 10:
                    case 11:
                        itemType = 1002;
                        break;
                    default:
                        itemType = 1000;
                        break;
                    }
                  
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay (itemType);
                    // Companion reactions run only when the item landed in an EQUIP inventory that
                    // IsBrotherInventory recognises; swaps between other inventories only play the
                    // sound. iSrc is what now sits in the equip slot, so it is the item passed to
                    // OnEquipItem.
                    if ( (invenTarget.GetInventoryType() == Inventory.eINVENTORY_TYPE.EQUIP) && IsBrotherInventory(invenTarget.m_dwID) )
                    {
                        SingleTon.Brother.m_pBrotherObject.OnEquipItem(iSrc);

                        // Guide-mission progress is reported only while the current guide mission
                        // has clear type 2, with the equipped item's template ref id. The updater
                        // and its current mission can each be null and are checked before use.
                        GuideMissionUpdater guideMissionUpdater = SingleTon.MyChar.m_pGuideMissionUpdater;
                        if(guideMissionUpdater != null)
                        {
                            GuideMissionTemplate guideMissionTemplate = guideMissionUpdater.CurrentGuideMission;
                            if(guideMissionTemplate != null)
                            {
                                if(guideMissionTemplate.m_wMissionClearType == 2) // Equip
                                {
                                    guideMissionUpdater.setClearType(GuideMissionTemplate.eGuideMissinoClearType.eGMCT_Equip, iSrc.m_pItemTemplate.m_wRefID);
                                }	
                            }
                        }

                        // 브라더 아이템 교체 설명은 장착 레벨이 해지는 레벨 보다 낮을 때만 이라고 함. 2012-05-04
                        if (iSrc.m_pItemTemplate.m_wLevel < iTarget.m_pItemTemplate.m_wLevel)
                        {
                            // Reached when the newly worn item (iSrc) has a lower template level
                            // than the one it replaced (iTarget); an equal or higher level goes to
                            // the random choice instead. Example: levels 10 against 12 give this
                            // refusing reaction.
                            SingleTon.Brother.m_pBrotherObject.OnSayNo();
                            SingleTon.Brother.m_pBrotherObject.OnSelfChatting(StringData.GetStringData(StringData.CharacterObject_174));
                        }
                        else if(UnityEngine.Random.Range(0, 2) == 0) // Yesman
                        {
                            // Reached when Random.Range(0, 2) returned 0. Its int form excludes
                            // the upper bound, so this branch and the one below each run about
                            // half the time. Both call OnUnEquip(1) before the emotion and the
                            // chat line.
                            SingleTon.Brother.m_pBrotherObject.OnUnEquip(1);
                            SingleTon.Brother.m_pBrotherObject.OnSayYes();
                            SingleTon.Brother.m_pBrotherObject.OnSelfChatting(StringData.GetStringData(StringData.CharacterObject_175));
                        }
                        else
                        {
                            SingleTon.Brother.m_pBrotherObject.OnUnEquip(1);
                            SingleTon.Brother.m_pBrotherObject.OnThankYou();
                            SingleTon.Brother.m_pBrotherObject.OnSelfChatting(StringData.GetStringData(StringData.CharacterObject_176));
                        }
                    }
                }
            }
            // Refreshes the inventory list in the brother status UI after every successful result,
            // even when no slot changed because an inventory was missing.
            if (UIManager.m_UIBrotherStatus != null)
            {
                UIManager.m_UIBrotherStatus.OnSetInvenItemList();
            }
        }
        else
        {
            // The generic message carries the numeric result, and the cases below replace it for
            // known codes. An unlisted code such as 7 shows the generic text with 7 in it. Codes 4
            // and 5 share one message.
            string strError = StringData.GetStringData(StringData.CharacterObject_177,  result.ToString());
            switch(result)
            {
            case 4:
            case 5: // 아이템을 찾을 수 없음. (src 또는 dst)
                strError = StringData.GetStringData(StringData.CharacterObject_178);
                break;
            case 0xE: // 아이템 적용에 실패
                strError = StringData.GetStringData(StringData.CharacterObject_179);
                break;
            case 0x14: // 아이템 사용 불가능
                strError = StringData.GetStringData(StringData.CharacterObject_671);
                break;
            }
            OnPopupMessage(strError);
        }
    }

    //0x0914
    void OnCS_IM_MOVEITEM_ACK(Packet pPacket) //아이템 이동 결과
    {
        // Applies a confirmed move of one item to a target slot. The field layout differs from the
        // swap packet: the second DWord (targetInvenID2) is read only to skip it, and the third
        // DWord, targetInvenID, names the target inventory. There is no reserved field here.
        byte result;
        uint srcInvenID;
        uint targetInvenID2;
        byte srcInvenPos;
        uint targetInvenID;
        byte targetInvenPos;

        result = pPacket.ReadByte();
        srcInvenID = pPacket.ReadDWord();
        targetInvenID2 = pPacket.ReadDWord();
        srcInvenPos = pPacket.ReadByte();
        targetInvenID = pPacket.ReadDWord();
        targetInvenPos = pPacket.ReadByte();

        if(result  == 0)
        {
            Inventory invenSrc = GetInventory(srcInvenID);
            Inventory invenTarget = GetInventory(targetInvenID);

            if(invenSrc != null && invenTarget != null)
            {
                // Both slots are cleared first, then the source item goes into the target slot.
                // When the source slot turned out empty, the item taken from the target is put
                // back, leaving the target as it was.
                Item iSrc = invenSrc.RemoveItem(srcInvenPos); //현재 Char Grid에 있는 Item
                Item iTarget = invenTarget.RemoveItem(targetInvenPos);
                if(iSrc!= null)
                {
                    invenTarget.AddItem(targetInvenPos, iSrc);

                    // The inventory types decide the side effects. A move into an EQUIP inventory
                    // counts as equipping, and a move out of an EQUIP inventory into another type
                    // counts as unequipping. Moves between two non-equip inventories only update
                    // the slots.
                    if (invenTarget.GetInventoryType() == Inventory.eINVENTORY_TYPE.EQUIP)
                    {
                        // Equip 인벤에서 브라더 장비이면... (캐릭터 어빌리티일수도 있으니)
                        if (IsBrotherInventory(targetInvenID))
                        {
                            // Unlike the swap handler, there is no level comparison or random
                            // choice here. Equipping this way always triggers the thank-you
                            // reaction, with a chat line taken from the sister emotion talk
                            // template keyed by the brother's EADT value.
                            SingleTon.Brother.m_pBrotherObject.OnEquipItem(iSrc);

                            // Clear type 2 guide missions are reported with the equipped item's
                            // ref id, the same as in the swap handler.
                            GuideMissionUpdater guideMissionUpdater = SingleTon.MyChar.m_pGuideMissionUpdater;
                            if (guideMissionUpdater != null)
                            {
                                GuideMissionTemplate guideMissionTemplate = guideMissionUpdater.CurrentGuideMission;
                                if (guideMissionTemplate != null)
                                {
                                    if (guideMissionTemplate.m_wMissionClearType == 2) // equip
                                    {
                                        guideMissionUpdater.setClearType(GuideMissionTemplate.eGuideMissinoClearType.eGMCT_Equip, iSrc.m_pItemTemplate.m_wRefID);
                                    }
                                }
                            }


                            SingleTon.Brother.m_pBrotherObject.OnUnEquip(1);
                            SingleTon.Brother.m_pBrotherObject.OnThankYou();
                            SingleTon.Brother.m_pBrotherObject.OnSelfChatting(StringData.GetStringData(GlobalData.g_SisterEmotionTalkTemplate.GetString(SingleTon.Brother.m_BrotherInfo.EADT, SisterEmotionTalkTemplate.eEmotionTalkType.THANKYOU)));  
                        }

                        // Uses the sound table shared with OnCS_IM_CHANGEITEM_ACK. It plays for
                        // every move into an EQUIP inventory, including equip inventories that are
                        // not the brother's.
                        UInt16 itemType;
                        switch (iSrc.m_pItemTemplate.m_bType)
                        {
                        case 1:
                            itemType = 1001;
                            break;
                        case 2:
                        case 4:
                        case 5:
                            itemType = 1003;
                            break;
                        case 10:
                        case 11:
                            itemType = 1002;
                            break;
                        default:
                            itemType = 1000;
                            break;
                        }

                        GlobalData.g_FXSoundMgr.OnFXSoundPlay(itemType);
                       
                    }
                    else if (invenSrc.GetInventoryType() == Inventory.eINVENTORY_TYPE.EQUIP)
                    {
                        // Only brother-owned equip inventories drive the companion; the UNEQUIP
                        // sound below plays for any move out of an EQUIP inventory.
                        if (IsBrotherInventory(srcInvenID))
                        {
                            // Equip에서 Sack로... 즉 unequip 상황
                            SingleTon.Brother.m_pBrotherObject.OnUnEquip(iSrc.m_pItemTemplate.m_bPos);

                            // 탈착 하는 아이템이 외피나 모자일 경우 Default 올라가 있는 외피, 모자 올려주어야 함. 2012-07-04
                            if (iSrc.m_pItemTemplate.m_bPos == (byte)EquipItemType.HAT)
                            {
                                // Each check compares the removed item's m_bPos against one
                                // EquipItemType value. HAT and PROTECTOR get InitEquipItem for
                                // that slot, while an item at any other position gets only the
                                // OnUnEquip call above.
                                SingleTon.Brother.m_pBrotherObject.InitEquipItem(EquipItemType.HAT);
                            }
                            if (iSrc.m_pItemTemplate.m_bPos == (byte)EquipItemType.PROTECTOR)
                            {
                                SingleTon.Brother.m_pBrotherObject.InitEquipItem(EquipItemType.PROTECTOR);
                            }

                            // Removing an item from the brother always ends with the refusing
                            // reaction and a fixed chat line.
                            SingleTon.Brother.m_pBrotherObject.OnSayNo();
                            SingleTon.Brother.m_pBrotherObject.OnSelfChatting(StringData.GetStringData(StringData.CharacterObject_181));
                        }
                        GlobalData.g_FXSoundMgr.OnFXSoundPlay((UInt16)CommonData.eFXSOUND.UNEQUIP);
                    }
                }
                else if(iTarget != null)
                {
                    invenTarget.AddItem(targetInvenPos, iTarget);
                }
            }
            if (UIManager.m_UIBrotherStatus != null)
            {
                UIManager.m_UIBrotherStatus.OnSetInvenItemList();
            }
        }
        else
        {
            // As in the swap handler, the generic message embeds the result code and known codes
            // replace it.
            string strError = StringData.GetStringData(StringData.CharacterObject_182,  result.ToString());
            switch(result)
            {
            case 3: // 아이템을 찾을 수 없음
                strError = StringData.GetStringData(StringData.CharacterObject_178);
                break;
            // Code 8 chooses its text by the open tab. When the brother status UI shows its
            // WareHouse left tab, a fixed literal string is used instead of a StringData lookup;
            // otherwise CharacterObject_183 is shown.
            case 8: // 인벤토리 공간 없음
                    // 웨어하우스인 경우 다른 메세지
                if (UIManager.m_UIBrotherStatus != null && UIManager.m_UIBrotherStatus.UILeftTab == UISideTwoTab.WareHouse)
                    strError = "仓库空 间已 满";
                else
                    strError = StringData.GetStringData(StringData.CharacterObject_183);
                break;
            case 0xE: // 아이템 적용에 실패
                strError = StringData.GetStringData(StringData.CharacterObject_179);
                break;
            case 0x14: // 아이템 사용 불가능
                strError = StringData.GetStringData(StringData.CharacterObject_671);
                break;
            }
            OnPopupMessage(strError);
        }
    }

    //0x0915
    void OnCS_IM_USEITEM_ACK(Packet pPacket) //아이템 사용 결과
    {
        // Applies a confirmed use of a regular item. invenpos is read as a DWord here, whereas the
        // move and swap packets carry positions as single bytes. amount is the remaining count
        // after use and overwrites the local count.
        byte result;
        uint invenID;
        uint invenpos;
        UInt16 amount;

        result = pPacket.ReadByte();
        invenID = pPacket.ReadDWord();
        invenpos = pPacket.ReadDWord();
        amount = pPacket.ReadWord();

        // Logs every result, success or not, to the Unity console before any branching.
        Debug.Log("OnCS_IM_USEITEM_ACK : " + result);

        if(result  == 0)
        {
            Inventory inventory = GetInventory(invenID);
            if(inventory != null)
            {
                // A missing item at the position is tolerated. The amount update, guide-mission
                // report and messages below are skipped for it, but the list is still refreshed.
                Item item = inventory.GetItem(invenpos);
                if (item != null) item.m_wAmount = amount;

                GuideMissionUpdater guideMissionUpdater = SingleTon.MyChar.m_pGuideMissionUpdater;
                if (guideMissionUpdater != null)
                {
                    GuideMissionTemplate guideMissionTemplate = guideMissionUpdater.CurrentGuideMission;
                    if (guideMissionTemplate != null)
                    {
                        // Clear type 3 guide missions count the used item by its template ref id;
                        // the item null check keeps a missing item from being dereferenced.
                        if (item != null && guideMissionTemplate.m_wMissionClearType == 3) // use item
                        {
                            guideMissionUpdater.setClearType(GuideMissionTemplate.eGuideMissinoClearType.eGMCT_Useitem, item.m_pItemTemplate.m_wRefID);
                        }
                    }
                }

                if(item != null)
                {
                    // Use Item 하면 애니매이션
                    if (item.ESUP == Item.eSpecialUsedType.eSUT_Item_Animation)
                    {
                        // Items with the animation special-use type play an emotion on the
                        // brother's animation, named by the template's prefab name, and show no
                        // popup. Every other item gets a text message instead.
                        ItemTemplate itemTemplate = item.m_pItemTemplate;
                        if (itemTemplate != null)
                        {
                            string strPrefabName = itemTemplate.m_szPrefabName;
                            // Skipped when the brother object or its animation is null; the amount
                            // has already been updated, so only the emotion is lost.
                            if (SingleTon.Brother.m_pBrotherObject != null && SingleTon.Brother.m_pBrotherObject.m_pAnimation != null)
                            {
                                SingleTon.Brother.m_pBrotherObject.m_pAnimation.OnEmotion(strPrefabName);
                            }
                        }
                    }
                    else
                    {                                              
                        // An HP item with the brother status UI open reports the brother's HP or
                        // the player character's HP, depending on IsBrotherStatus. Otherwise a
                        // non-zero remaining amount is shown with the item names, and when nothing
                        // remains a shorter message carries only the name. Example: a non-HP item
                        // used down to amount 0 takes the CharacterObject_541 branch.
                        string message = string.Empty;
                        if (item.IsHpItem() && UIManager.m_UIBrotherStatus != null)
                        {
							if(UIManager.m_UIBrotherStatus.IsBrotherStatus())
							{
								string szTmpName = item.GetName();
								message = StringData.GetStringData(StringData.CharacterObject_184, szTmpName.ToString(), SingleTon.Brother.m_BrotherInfo.m_wHp.ToString(), SingleTon.Brother.m_BrotherInfo.m_wHpMax.ToString(), item.m_szName.ToString(), amount.ToString());
							}
							else
							{
								string szTmpName = item.GetName();
								message = StringData.GetStringData(StringData.CharacterObject_185, szTmpName.ToString(), SingleTon.MyChar.m_ObjectInfo.m_wHp.ToString(), SingleTon.MyChar.m_ObjectInfo.m_wHpMax.ToString(), item.m_szName.ToString(), amount.ToString());
							}
                        }
                        else if(amount != 0 )
						{
							string szTmpName = item.GetName();
							message = StringData.GetStringData(StringData.CharacterObject_186, szTmpName.ToString(), item.m_szName.ToString(), amount.ToString());
						}
                        else
						{
							string szTmpName = item.GetName();
							message = StringData.GetStringData(StringData.CharacterObject_541, szTmpName.ToString());
						}

                        OnPopupMessage(message);
                    }

                    // Items that still have stock refresh their displayed info. When the amount
                    // reaches 0, the status UI's current inventory item selection is cleared
                    // instead.
                    if(amount > 0)
                        item.SetDisplyaItemInfo(null, null); 
                    else if (UIManager.m_UIBrotherStatus != null)
                        UIManager.m_UIBrotherStatus.m_pCurInvenItem = null;
                }
            }

            if (UIManager.m_UIBrotherStatus != null)
            {
                    // Item을 사용했으면 UI의 갯수도 변경해야함
                    UIManager.m_UIBrotherStatus.OnSetInvenItemList();
                    
            }
                    
        }
        else
        {
            // Known codes map to specific strings: 0x7 and 20 share one, 0x8 includes the amount
            // from the packet, and 0x09 includes the code itself. An unknown code falls back to a
            // literal text built with the raw result.
            string strError = string.Empty;

            switch(result)
            {
            case 0x5: //아이템을 사용할 수 없는 지위
                strError = StringData.GetStringData(StringData.CharacterObject_187);
                break;
            case 0x6: //서버 오류
                strError = StringData.GetStringData(StringData.CharacterObject_188);
                break;
            case 0x7 : //아이템을 찾지 못함
            case 20:
                strError = StringData.GetStringData(StringData.CharacterObject_189);
                break;
            case 0xA : //상점용 아이템 등은 사용 불가
                strError = StringData.GetStringData(StringData.CharacterObject_190);
                break;
            case 0x8 : //갯수 부족
                strError = StringData.GetStringData(StringData.CharacterObject_191,  amount.ToString());
                break;
            case 0x1e: //사용 불가능한 아이템입니다
                strError = StringData.GetStringData(StringData.CharacterObject_540);
                break;
            case 0x1f: //아이템을 사용할 수 없습니다.
                strError = StringData.GetStringData(StringData.CharacterObject_671);
                break;
            case 0x09:
                strError = StringData.GetStringData(StringData.CharacterObject_542, result.ToString());
                break;
            case 0xc8: // 아이템을 사용할 수 없습니다.
                strError = StringData.GetStringData(StringData.CharacterObject_543);
                break;
            case 0xc9: // 아이템을 사용할 수 없습니다.
                strError = StringData.GetStringData(StringData.CharacterObject_544);
                break;
            case 0x40:
                strError = StringData.GetStringData(StringData.CharacterObject_620);
                break;
            case 0x3c:
                strError = StringData.GetStringData(StringData.CharacterObject_621);
                break;
            case 0x35:
                strError = StringData.GetStringData(StringData.CharacterObject_622);
                break;
            default:
                strError = "USEITEM Fail Result:" + result;
                break;
            }

            OnPopupMessage(strError);
        }
    }

    //0x0916
    void OnCS_IM_ITEMAMOUNT_ACK(Packet pPacket) //아이템 갯수 변경
    {
        // Overwrites the count of one item with no result byte, sound or UI refresh. An unknown
        // inventory or an empty position is ignored silently.
        uint invenID;
        uint invenPos;
        UInt16 amount;

        invenID = pPacket.ReadDWord();
        invenPos = pPacket.ReadDWord();
        amount = pPacket.ReadWord();
     
        Inventory inventory = GetInventory(invenID);

        if(inventory != null)
        {
            Item item = inventory.GetItem(invenPos);
            if(item != null)
            {
                item.m_wAmount = amount;
            }
        }
    }

    //0x0917
    void OnCS_IM_NEWADDITEM_ACK(Packet pPacket) //새 아이템 획득
    {
        // Adds an item the server has granted. The header is read first; the item ref id and item
        // body follow only on success.
        byte result;
        byte type;
        uint ID;
        uint InvenID;
        byte InvenPos;

        result = pPacket.ReadByte();
        type = pPacket.ReadByte();
        ID = pPacket.ReadDWord();
        InvenID = pPacket.ReadDWord();
        InvenPos = pPacket.ReadByte();

        if(result  == 0)
        {
            // The template is looked up by ref id, then the new Item reads its own fields from the
            // rest of the packet. This happens before the inventory check, so the packet body is
            // consumed even when the inventory is unknown and the item is dropped.
            UInt16 m_wRefID = pPacket.ReadWord();
            ItemTemplate iTemplate = GlobalData.g_ItemTemplateMgr.GetItemTemplate(m_wRefID);
            Item item = new Item(iTemplate);

            item.GetInfoPacket(pPacket);
            Inventory inventory = GetInventory(InvenID);
            if(inventory != null)
            {
                inventory.AddItem(InvenPos, item);

                item.m_flagNew = true;

                // The type byte decides how the notice is attached. Type 0 looks ID up with
                // GetEvent and posts notice kind 4 tied to that event. Type 1 looks it up with
                // GetMission and posts kind 3 tied to that mission. Both pass 7f as the last
                // argument, and no notice is posted if the lookup fails. Any other type posts a
                // plain kind 0 notice with a different string.
                if(type == 0) //Mission
                {
                    Event e = GetEvent(ID);
                    if(e != null)
                    {
                        GlobalData.g_NoticeMgr.AddNotice(4, e.m_dwID, StringData.GetStringData(StringData.CharacterObject_192,  item.GetDisplayName()), 7f);
                    }
                }
                else if(type == 1) //Quest
                {
                    Mission m = GetMission(ID);
                    if(m != null)
                        GlobalData.g_NoticeMgr.AddNotice(3, m.m_dwID, StringData.GetStringData(StringData.CharacterObject_192,  item.GetDisplayName()), 7f);
                }
                else
                {
                    GlobalData.g_NoticeMgr.AddNotice(0, 0, StringData.GetStringData(StringData.CharacterObject_193,  item.GetDisplayName()), CHECK_PINGINFO_UPDATE);
                }
            }
        }
        else //실패를 하면 안된다. 디버깅용.
        {
            // A failure only shows the code; no item is created and the item body is not read.
            string strError = StringData.GetStringData(StringData.CharacterObject_194,  result.ToString());
            OnPopupMessage(strError);
        }
    }

    void OnCS_IM_OBJECTINVENTORYITEMLIST_ACK(Packet pPacket)
    {
        // Loads another player's equip inventory for display. The rest of the packet is parsed
        // only when the other-home UI is showing the friend whose object id matches characterID.
        // Otherwise the packet is ignored, and result and gridCount are not consulted either way.
        byte result;
        uint characterID;
        uint gridCount;

        result = pPacket.ReadByte();
        characterID = pPacket.ReadDWord();
        gridCount = pPacket.ReadDWord();

        if(UIManager.m_UIOtherHome != null && UIManager.m_UIOtherHome.m_pCurFriend != null && UIManager.m_UIOtherHome.m_pCurFriend.m_dwObjectID == characterID)
        {
            // A fresh EQUIP inventory owned by that character replaces whatever the UI held, and
            // GetFullItemInfoPacket fills it from the remaining data.
            UIManager.m_UIOtherHome.m_pEquipInventory = new Inventory((byte) Inventory.eINVENTORY_TYPE.EQUIP, (byte) Inventory.eINVENTORY_OWNER_TYPE.CHARACTER, characterID);
            UIManager.m_UIOtherHome.m_pEquipInventory.GetFullItemInfoPacket(pPacket);
        }
    }

    void OnCS_IM_ADDSOCKET_ACK(Packet pPacket) // 소켓 추가 결과
    {
        // Applies the result of adding a socket to one of the brother's equipped items. The item
        // is found by its item id in the brother's equip inventory, not by inventory id and slot
        // as in the move handlers.
        byte result;

        result = pPacket.ReadByte();

        if(result  == 0)
        {
            uint ItemID;

            ItemID = pPacket.ReadDWord();

            Item item = SingleTon.m_Brother.m_InventoryMgr.m_pEquipInventory.GetItem( ItemID );
            if(item != null)
            {
                // The packet carries the item's updated info, which overwrites the local item. If
                // the id is not found, that data is left unread and nothing else happens.
                item.GetInfoPacket(pPacket);

                if ((SingleTon.Brother.m_pBrotherObject != null))
                {
                    // The updated item is passed to OnEquipItem again, the same call used when an
                    // item is first equipped.
                    SingleTon.Brother.m_pBrotherObject.OnEquipItem(item);
                }

                if (UIManager.m_UIBrotherStatus != null)
                {
                    UIManager.m_UIBrotherStatus.OnUpdateCurEquipItem();
                    // The reactions run only while the brother status UI exists. The 50/50 choice
                    // mirrors the swap handler's accepting branch, with the same two chat lines.
                    if (UnityEngine.Random.Range(0, 2) == 0) // Yesman
                    {
                        SingleTon.Brother.m_pBrotherObject.OnUnEquip(1);
                        SingleTon.Brother.m_pBrotherObject.OnSayYes();
                        SingleTon.Brother.m_pBrotherObject.OnSelfChatting(StringData.GetStringData(StringData.CharacterObject_175));
                    }
                    else
                    {
                        SingleTon.Brother.m_pBrotherObject.OnUnEquip(1);
                        SingleTon.Brother.m_pBrotherObject.OnThankYou();
                        SingleTon.Brother.m_pBrotherObject.OnSelfChatting(StringData.GetStringData(StringData.CharacterObject_176));
                    }
                }

                GuideMissionUpdater guideMissionUpdater = SingleTon.MyChar.m_pGuideMissionUpdater;
                if (guideMissionUpdater != null)
                {
                    GuideMissionTemplate guideMissionTemplate = guideMissionUpdater.CurrentGuideMission;
                    if (guideMissionTemplate != null)
                        {
                            // Clear type 8 guide missions are reported only when the item now has
                            // a non-zero look socket ref id. The reported id is the ref id of that
                            // socket's item template, not of the equipped item.
                            if(guideMissionTemplate.m_wMissionClearType == 8 && item.m_wLookSocketRefID > 0) // 소켓 추가
                            {                                
                                ItemTemplate itemTemplate = GlobalData.GetItemTemplate(item.m_wLookSocketRefID);
                                if(itemTemplate != null)
                                {
                                    guideMissionUpdater.setClearType(GuideMissionTemplate.eGuideMissinoClearType.eGMCT_AddSocketItem, itemTemplate.m_wRefID);
                                }
                            }	
                        }
                }
            }
        }
        else
        {
            // Each known code has its own string, except that 2 and 3 share CharacterObject_673.
            // Any other code uses a generic string with the number.
            string strError;
            switch(result)
            {
            case 1: // 일반 장비가 아님
                strError = StringData.GetStringData(StringData.CharacterObject_672);
                break;
            case 2: // 해당 아이템이 없음
                strError = StringData.GetStringData(StringData.CharacterObject_673);
                break;
            case 3: // 소켓이 꽉 참
                strError = StringData.GetStringData(StringData.CharacterObject_673);
                break;
            case 4: // 20레벨 이상 부터 적용 가능
                strError = StringData.GetStringData(StringData.CharacterObject_674);
                break;
            case 5: // 치명한 에러
                strError = StringData.GetStringData(StringData.CharacterObject_675);
                break;
            case 6: // DB 어댑터 에러
                strError = StringData.GetStringData(StringData.CharacterObject_676);
                break;
            case 11: // 소켓 아이템 없음
                strError = StringData.GetStringData(StringData.CharacterObject_677);
                break;
            case 31: // 골드 부족
                strError = StringData.GetStringData(StringData.CharacterObject_678);
                break;
            case 32: // 금화 부족
                strError = StringData.GetStringData(StringData.CharacterObject_679);
                break;
            case 33: // 인벤토리 부족
                strError = StringData.GetStringData(StringData.CharacterObject_680);
                break;
            default:
                strError = StringData.GetStringData(StringData.CharacterObject_681,  result.ToString());
                break;
            }       
            OnPopupMessage(strError);
        }
    }

    void OnCS_IM_RESETSOCKET_ACK(Packet pPacket) // 소켓 초기화
    {
        // Same flow as the add-socket handler: find the brother's equipped item by id, overwrite
        // it from the packet, pass it to OnEquipItem again and refresh the current equip display.
        // There are no companion reactions and no guide-mission report here.
        byte result;

        result = pPacket.ReadByte();
        if(result  == 0)
        {
            uint ItemID;
            ItemID = pPacket.ReadDWord();
            Item item = SingleTon.m_Brother.m_InventoryMgr.m_pEquipInventory.GetItem( ItemID);
            if(item != null)
            {
                item.GetInfoPacket(pPacket);

                if ((SingleTon.Brother.m_pBrotherObject != null))
                {
                    SingleTon.Brother.m_pBrotherObject.OnEquipItem(item);
                }

                if (UIManager.m_UIBrotherStatus != null)
                {
                    UIManager.m_UIBrotherStatus.OnUpdateCurEquipItem();
                }
            }            
        }
        else
        {
            // Error mapping with its own set of strings; unknown codes embed the result number.
            string strError;
            switch(result)
            {
            case 1: // 일반 장비가 아님
                strError = StringData.GetStringData(StringData.CharacterObject_682);
                break;
            case 2: // 해당 아이템이 없음
                strError = StringData.GetStringData(StringData.CharacterObject_683);
                break;
            case 3: // 소켓이 꽉 참
                strError = StringData.GetStringData(StringData.CharacterObject_684);
                break;
            case 31: // 골드 부족
                strError = StringData.GetStringData(StringData.CharacterObject_685);
                break;
            case 32: // 금화 부족
                strError = StringData.GetStringData(StringData.CharacterObject_686);                
                break;
            default:
                strError = StringData.GetStringData(StringData.CharacterObject_687,  result.ToString());
                break;
            }
            OnPopupMessage(strError);
        }
    }

    void OnCS_IM_INCREASESOCKET_ACK(Packet pPacket) // 소켓 추가  여부 응답
    {
    }


    // 0X00A4
    void OnCS_IF_UPDATEITEM_ACK(Packet pPacket) // 특정 아이템 갱신
    {
        // Refreshes one item in place from server data. Only result 0 carries a body; on failure
        // nothing further is read or changed.
        byte result;
        result = pPacket.ReadByte();
        if(result  == 0)
        {
            uint invenID;   
            uint invenPos;

            invenID = pPacket.ReadDWord();
            invenPos = pPacket.ReadDWord();                

            Inventory inventory = GetInventory(invenID);
            if(inventory != null)
            {
                Item item = inventory.GetItem(invenPos);
                if(item != null)
                {
                    item.GetInfoPacket(pPacket); //이건 기존 아이템 리프레쉬
                }
                else
                {
                    // FinishReadData is called on every path with no local item to read into, so
                    // the unused item body goes through FinishReadData rather than being left
                    // unread.
                    pPacket.FinishReadData();
                }
            }
            else
            {
                pPacket.FinishReadData();
            }           
        }
    }

    //0x0923
    void OnCS_IM_ITEMSTATCHANGE_ACK(Packet pPacket) //아이템 능력치 변경 확정
    {
        // Replaces a sack item with its stat-changed version and shows the old and new versions
        // together. Only the sack inventory is searched, at the position from the packet.
        byte result = pPacket.ReadByte();
         
        string strMessage;
        if (result == 0)
        {
            uint invenPos = pPacket.ReadDWord();
            Item srcItem = m_InventoryMgr.m_pSackInventory.GetItem(invenPos);
            if (srcItem == null)
            {
                // Without a source item there is nothing to compare, so the remaining data is
                // finished off and the handler returns without any message.
                pPacket.FinishReadData();
                return;
            }

            // The changed item is built as a new Item from the same template instead of updating
            // srcItem. This lets srcItem keep its previous stats for the comparison UI below.
            Item newItem = new Item ( srcItem.m_pItemTemplate);

            if ( newItem != null )
            {
                newItem.GetInfoPacket(pPacket);

                // The position comes from srcItem's own BInventoryPos byte, and the new item goes
                // back into that same sack slot after the old one is removed.
                byte bInvenPos = srcItem.BInventoryPos;

                m_InventoryMgr.m_pSackInventory.RemoveItem( bInvenPos );
				m_InventoryMgr.m_pSackInventory.AddItem ( bInvenPos, newItem );

                if ( UIManager.m_UIBrotherStatus != null )
                {
                    UIManager.m_UIBrotherStatus.OnSetInvenItemList();
                }
            }

            // ItemChangedStatusUI is fetched from the common UI root and added on first use, so
            // later stat changes reuse one component. setItems receives the old item first and the
            // new one second.
            ItemChangedStatusUI itemUI = UIManager.CommonUIRectRoot.gameObject.GetComponent<ItemChangedStatusUI>();
            if (itemUI == null)
            {
                itemUI = UIManager.CommonUIRectRoot.gameObject.AddComponent<ItemChangedStatusUI>();
            }
            itemUI.setItems(srcItem, newItem);           
        }
        else
        {
            // Each known failure code maps to its own string; unknown codes use a generic string
            // with the number.
            switch(result)
            {
            case 0x01: //유효하지 않은 유저
                strMessage = StringData.GetStringData(StringData.CharacterObject_623);
                break;
            case 0x02: //정상적인 아이템이 아님
                strMessage = StringData.GetStringData(StringData.CharacterObject_624);
                break;
            case 0x03: //해당 아이템이 없음
                strMessage = StringData.GetStringData(StringData.CharacterObject_625);
                break;
            case 0x04: //해당 인벤에 아이템이 없음
                strMessage = StringData.GetStringData(StringData.CharacterObject_626);
                break;
            case 0x05: //아이템 인벤토리가 꽉참
                strMessage = StringData.GetStringData(StringData.CharacterObject_627);
                break;
            case 0x06: //DB 어댑터 에러
                strMessage = StringData.GetStringData(StringData.CharacterObject_628);
                break;
            case 0x07: //치명적인 에러
                strMessage = StringData.GetStringData(StringData.CharacterObject_629);
                break;
            case 0x1d: // 변경할 아이템이 없음. 만료된 아이템 등.
                strMessage = StringData.GetStringData(StringData.CharacterObject_630);
                break;
            case 0x1f: //골드 부족
                strMessage = StringData.GetStringData(StringData.CharacterObject_631);
                break;
            case 0x20: //금화 부족
                strMessage = StringData.GetStringData(StringData.CharacterObject_632);
                break;
            default: // Unknown
                strMessage = StringData.GetStringData(StringData.CharacterObject_633,  result.ToString());
                break;
            }

            OnPopupMessage (strMessage); 
        }
    }

    //0x0925
    void OnCS_IM_UPGRADEITEMRESET_ACK(Packet pPacket) //아이템 강화 초기화 response
    {
        // Resets an item's upgrade. Unlike most handlers here, a popup is shown on both paths: a
        // fixed success text or an error text.
        byte result = pPacket.ReadByte();

        string strMessage;
        if (result == 0)
        {
            uint invenPos = pPacket.ReadDWord();

            Item srcItem = m_InventoryMgr.m_pSackInventory.GetItem( invenPos );
            if (srcItem != null)
            {
                // The item is updated in place. If the sack position is empty, the success text is
                // still shown and the item data stays unread.
                srcItem.GetInfoPacket(pPacket);
            }


            strMessage = StringData.GetStringData(StringData.CharacterObject_195);
        }
        else
        {
            // The generic message with the code is the default. 0x1e keeps it through an empty
            // case, and any code without a case also keeps it.
            strMessage = StringData.GetStringData(StringData.CharacterObject_196,  result.ToString());

            switch(result)
            {
            case 0x1e:
                break;
            case 0x01: //유효하지 않은 유저
                strMessage = StringData.GetStringData(StringData.CharacterObject_197);
                break;
            case 0x02: //정상적인 아이템이 아님
                strMessage = StringData.GetStringData(StringData.CharacterObject_198);
                break;
            case 0x03: //해당 아이템이 없음
                strMessage = StringData.GetStringData(StringData.CharacterObject_199);
                break;
            case 0x04: //해당 인벤에 아이템이 없음
                strMessage = StringData.GetStringData(StringData.CharacterObject_200);
                break;
            case 0x05: //아이템 인벤토리가 꽉참
                strMessage = StringData.GetStringData(StringData.CharacterObject_201);
                break;
            case 0x06: //DB 어댑터 에러
                strMessage = StringData.GetStringData(StringData.CharacterObject_202);
                break;
            case 0x1d: // 변경할 아이템이 없음. 만료된 아이템 등.
                strMessage = StringData.GetStringData(StringData.CharacterObject_203);
                break;
            case 0x1f: //골드 부족
                strMessage = StringData.GetStringData(StringData.CharacterObject_204);
                break;
            case 0x20: //금화 부족
                strMessage = StringData.GetStringData(StringData.CharacterObject_205);
                break;
            case 0x21: //최대 강화 수준에 도달함
                strMessage = StringData.GetStringData(StringData.CharacterObject_206);
                break;

            }
        }

        OnPopupMessage (strMessage); 
    }

    void OnCS_IM_UPGRADEITEM_ACK(Packet pPacket) //아이템 강화 결과
    {
        // Applies an upgrade attempt. mode is read before the result check. On success, mode 1
        // plays the success sound and any other value plays the fail sound; mode 2 also switches
        // the message and marks the result as failed in the status UI.
        byte result = pPacket.ReadByte();
        byte mode = pPacket.ReadByte();

        string strMessage ;
        if(result == 0)
        {
            if ( mode == 1 )				// → 강화 성공					
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(  (UInt16)CommonData.eFXSOUND.ENHANCE_SUCCESS );
            else                            // → 강화 실패
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(  (UInt16)CommonData.eFXSOUND.ENHANCE_FAIL);

            uint invenPos = pPacket.ReadDWord();

            strMessage = StringData.GetStringData(StringData.CharacterObject_207);


            Item srcItem = m_InventoryMgr.m_pSackInventory.GetItem( invenPos );
            if (srcItem != null)
            {
                // OnSetPrevPowerData runs before GetInfoPacket, so it works on the item as it
                // stood before this packet's new data.
                srcItem.OnSetPrevPowerData();
                srcItem.GetInfoPacket(pPacket);

                // On mode 1 with the status UI open, the upgraded item goes to the UI. Each
                // equipped item at the same equip position as the selected inventory item is set
                // as its comparison. Example: with the selected item at position 3, only the
                // equipped item whose template m_bPos is 3 is used.
                if ( mode == 1 && UIManager.m_UIBrotherStatus != null )
                {
                    UIManager.m_UIBrotherStatus.SetEnhanceItem(srcItem);

                    ArrayList eArr = UIManager.m_UIBrotherStatus.m_pEquipInventory.GetList();

                    for (byte i = 0; i < eArr.Count; i++) 
                    {
                        Item m_pItem = (Item)eArr[i];
                        if (UIManager.m_UIBrotherStatus.m_pCurInvenItem != null && m_pItem.m_pItemTemplate.m_bPos == UIManager.m_UIBrotherStatus.m_pCurInvenItem.m_pItemTemplate.m_bPos)
                            UIManager.m_UIBrotherStatus.m_pCurInvenItem.SetDisplyaItemInfo(UIManager.m_UIBrotherStatus.m_pCurInvenItem, m_pItem);
                    }



                    UIManager.m_UIBrotherStatus.SetEnhanceResult(true);
                    UIManager.m_UIBrotherStatus.SetStatGap();
                }
            }

            // mode 2 is checked even when the item was not found in the sack, so the failed result
            // still reaches the UI.
            if (mode == 2 && UIManager.m_UIBrotherStatus != null )
            {
                strMessage = StringData.GetStringData(StringData.CharacterObject_208);
                UIManager.m_UIBrotherStatus.SetEnhanceResult(false);
            }

        }
        else
        {
            // The generic message with the code is the default. Codes 0x05 and 0x0a share
            // CharacterObject_214, and 0x0b and 0x15 share CharacterObject_218.
            strMessage = StringData.GetStringData(StringData.CharacterObject_209,  result.ToString());
            switch(result)
            {
            case 0x01: //유효하지 않은 유저
                strMessage = StringData.GetStringData(StringData.CharacterObject_210);
                break;
            case 0x02: //정상적인 아이템이 아님
                strMessage = StringData.GetStringData(StringData.CharacterObject_211);
                break;
            case 0x03: //해당 아이템이 없음
                strMessage = StringData.GetStringData(StringData.CharacterObject_212);
                break;
            case 0x04: //해당 인벤에 아이템이 없음
                strMessage = StringData.GetStringData(StringData.CharacterObject_213);
                break;
            case 0x05: //아이템 인벤토리가 꽉참
                strMessage = StringData.GetStringData(StringData.CharacterObject_214);
                break;
            case 0x06: //DB 어댑터 에러
                strMessage = StringData.GetStringData(StringData.CharacterObject_215);
                break;
            case 0x07: //치명적인 에러
                strMessage = StringData.GetStringData(StringData.CharacterObject_216);
                break;
            case 0x08: //재료 아이템의 착용 불가능
                strMessage = StringData.GetStringData(StringData.CharacterObject_217);
                break;
            case 0x0a: //강화 아이템이 없음
                strMessage = StringData.GetStringData(StringData.CharacterObject_214);
                break;
            case 0x0b: //재료가 부족함
                strMessage = StringData.GetStringData(StringData.CharacterObject_218);
                break;
            case 0x0c: //재료아이템중 변경된 아이템이 존제함
                strMessage = StringData.GetStringData(StringData.CharacterObject_219);
                break;
            case 0x0d: //처리중에 메모리 오버플로가 발생
                strMessage = StringData.GetStringData(StringData.CharacterObject_220);
                break;
            case 0x15: // 변경한 재료아이템이 부족함
                strMessage = StringData.GetStringData(StringData.CharacterObject_218);
                break;
            case 0x1d: // 변경할 아이템이 없음. 만료된 아이템 등.
                strMessage = StringData.GetStringData(StringData.CharacterObject_221);
                break;
            case 0x1f: //골드 부족
                strMessage = StringData.GetStringData(StringData.CharacterObject_222);
                break;
            case 0x20: //금화 부족
                strMessage = StringData.GetStringData(StringData.CharacterObject_223);
                break;
            case 0x21: //최대 강화 수준에 도달함
                strMessage = StringData.GetStringData(StringData.CharacterObject_224);
                break;
            }
            OnPopupMessage (strMessage); 

            // Any error also marks the enhance attempt as failed in the status UI, after the
            // popup.
            if ( UIManager.m_UIBrotherStatus != null )
            {
                UIManager.m_UIBrotherStatus.SetEnhanceResult(false);
            }
        }       
    }

    //0x0935
    void OnCS_IM_USECASHITEM_ACK(Packet pPacket) //아이템 사용 결과
    {
        // Applies a confirmed use of a cash item. The field layout matches the regular use packet:
        // result, inventory id, DWord position and remaining amount.
        byte result;
        uint invenID;
        uint invenpos;
        ushort amount;

        result = pPacket.ReadByte();
        invenID = pPacket.ReadDWord();
        invenpos = pPacket.ReadDWord();
        amount = pPacket.ReadWord();
        if(result  == 0)
        {
            // The item-effect sound plays on every success before the item is looked up, so it
            // plays even if the item is not found locally.
            GlobalData.g_FXSoundMgr.OnFXSoundPlay( (UInt16)CommonData.eFXSOUND.ITEM_EFFECT );
            Inventory inventory = GetInventory(invenID);
            if(inventory != null)
            {
                Item item = inventory.GetItem(invenpos);
                if(item != null )
                {
                    item.m_wAmount = amount;


                    GuideMissionUpdater guideMissionUpdater = SingleTon.MyChar.m_pGuideMissionUpdater;
                    if (guideMissionUpdater != null)
                    {
                        GuideMissionTemplate guideMissionTemplate = guideMissionUpdater.CurrentGuideMission;
                        if (guideMissionTemplate != null)
                        {
                            if (guideMissionTemplate.m_wMissionClearType == 3) // use item
                            {
                                guideMissionUpdater.setClearType(GuideMissionTemplate.eGuideMissinoClearType.eGMCT_Useitem, item.m_pItemTemplate.m_wRefID);
                            }
                        }
                    }


                    // Same message rules as OnCS_IM_USEITEM_ACK, except there is no animation
                    // branch and no separate text for a zero amount. Non-HP items always use
                    // CharacterObject_186 with the amount.
                    string message = string.Empty;
                    if (item.IsHpItem() && UIManager.m_UIBrotherStatus != null)
                    {
                        if(UIManager.m_UIBrotherStatus.IsBrotherStatus())
                        {
                            string szTmpName = item.GetName();
                            message = StringData.GetStringData(StringData.CharacterObject_184, szTmpName.ToString(), SingleTon.Brother.m_BrotherInfo.m_wHp.ToString(), SingleTon.Brother.m_BrotherInfo.m_wHpMax.ToString(), item.m_szName.ToString(), amount.ToString());
                        }
                        else
                        {
                            string szTmpName = item.GetName();
                            message = StringData.GetStringData(StringData.CharacterObject_185,  szTmpName.ToString(), SingleTon.MyChar.m_ObjectInfo.m_wHp.ToString(), SingleTon.MyChar.m_ObjectInfo.m_wHpMax.ToString(), item.m_szName.ToString(), amount.ToString());
                        }
                    }
                    else
                    {
                        string szTmpName = item.GetName();
                        message = StringData.GetStringData(StringData.CharacterObject_186,  szTmpName.ToString(), item.m_szName.ToString(), amount.ToString());
                    }


                    OnPopupMessage (message); 
					
                    // As with regular items, remaining stock refreshes the display and a zero
                    // amount clears the UI's current inventory item selection.
                    if(amount > 0)
                        item.SetDisplyaItemInfo(null, null); 
                    else if (UIManager.m_UIBrotherStatus != null)
                        UIManager.m_UIBrotherStatus.m_pCurInvenItem = null;
                }
            }

            if (UIManager.m_UIBrotherStatus != null)
            {
                // Item을 사용했으면 UI의 갯수도 변경해야함
                UIManager.m_UIBrotherStatus.OnSetInvenItemList();              
            }
        }
        else
        {
            // Cash-item failures cover a wider code set than regular use. Code 0x6 here maps to
            // CharacterObject_688 rather than the string the regular handler uses. Codes 0x09 and
            // 0xA2 embed the code, and unknown codes fall back to a literal text with the raw
            // result.
            string strError = string.Empty;

            switch(result)
            {
            case 0x5: //아이템을 사용할 수 없는 지위
                strError = StringData.GetStringData(StringData.CharacterObject_187);
                break;

            case 0x6: //아이템을 찾을 수 없음
                strError = StringData.GetStringData(StringData.CharacterObject_688);
                break;
            case 0x7 : //아이템을 찾지 못함
            case 20:
                strError = StringData.GetStringData(StringData.CharacterObject_189);
                break;

            case 0xA : //사용 할 수 없다.
                strError = StringData.GetStringData(StringData.CharacterObject_190);
                break;
            case 0xB: // 이벤트 보너스 아이템은 더이상 충전되지 않는다.
                strError = StringData.GetStringData(StringData.CharacterObject_634);
                break;
            case 0xC: // 비타민성 아이템은 더이상 충전되지 않는다.
                strError = StringData.GetStringData(StringData.CharacterObject_635);
                break;
            case 0xd: // 사용할 때 지급되는 보너스 아이템은 벌크(뭉치)로 받아야 한다.
                strError = StringData.GetStringData(StringData.CharacterObject_689);
                break;

            case 0x08: //갯수 부족
                strError = StringData.GetStringData(StringData.CharacterObject_191,  amount.ToString());
                break;
            case 0x09:
                strError = StringData.GetStringData(StringData.CharacterObject_545, result.ToString());
                break;
            case 0x1f: //아이템을 사용할 수 없습니다.
                strError = StringData.GetStringData(StringData.CharacterObject_546);
                break;
            case 0x47: // 이미 부스팅 팩을 사용했다
                strError = StringData.GetStringData(StringData.CharacterObject_690);
                break;
            case 0x64: // 인벤토리의 빈 공간이 없음
                strError = StringData.GetStringData(StringData.CharacterObject_547);
                break;
            case 0x65: // 구매한 이용권(아이템) 리스트의 빈 공간이 없음
                strError = StringData.GetStringData(StringData.CharacterObject_548);
                break;
            case 0x66: // 구매한 이용권(아이템) 리스트 내에 동일 만료 일자를 가진 이용권 존재
                strError = StringData.GetStringData(StringData.CharacterObject_549);
                break;
            case 0x67: // 보호 옵션 이용권 사용 시 보호 리스트의 빈 공간이 없음
                strError = StringData.GetStringData(StringData.CharacterObject_550);
                break;	
            case 0x69: // 이미 추가 인벤토리를 사용했다.
                strError = StringData.GetStringData(StringData.CharacterObject_551);
                break;				
            case 0x6A: // 이미 추가 스킬 슬롯을 사용했다.
                strError = StringData.GetStringData(StringData.CharacterObject_552);
                break;	
            case 0x6B: // 아이템의 외형 변경의 부모 인벤을 찾지 못함
                strError = StringData.GetStringData(StringData.CharacterObject_553);
                break;
            case 0x6C: // 아이템의 외형 변경을 할 수 없음
                strError = StringData.GetStringData(StringData.CharacterObject_554);
                break;
            case 0x97: //제단 에러 처리
                strError = StringData.GetStringData(StringData.CharacterObject_427);
                break;
            case 0x9B:
                strError = StringData.GetStringData(StringData.CharacterObject_555);
                break;
            case 0xA2:
                strError = StringData.GetStringData(StringData.CharacterObject_556,  result.ToString());
                break;
            case 0xB4: //돔 입장권으로 돔 존이 중복 될 경우
                strError = StringData.GetStringData(StringData.CharacterObject_636);
                break;
            case 0xbe:// 사용할 포인트가 없습니다. 
                strError = StringData.GetStringData(StringData.CharacterObject_691);
                break;
            default:
                strError = "USECASHITEM Fail Result:" + result;
                break;
            }

            OnPopupMessage (strError); 
        }
    }
}
