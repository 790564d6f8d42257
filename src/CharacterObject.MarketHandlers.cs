/*
 * Handles server acknowledgements for shop buy and sell, trade market listing, delisting, updates,
 * purchases and searches, map purchases, cash item purchases and an attack result. Each handler
 * reads its fields from the Packet in wire order, because every Read advances the packet. On a
 * zero result it updates local state, such as an inventory, the TradeMarket lists held by
 * m_TradeMarketMgr or a listing's remaining minutes. It then rebuilds the shop window when
 * UIManager.m_UIShop exists. Non-zero codes go through a switch to a localized popup, falling back
 * to a generic message that embeds the numeric code. Market 0 receives every new listing and is
 * pruned and updated alongside the type-specific market.
 */
using UnityEngine;

public partial class CharacterObject : MonoBehaviour
    , FCNGUICreateEventInterface
{   
/// Shop Packet event

    private void OnCS_EC_BUYITEM_ACK(Packet pPacket) 
    {
        byte byResult; //byResult 0이면 성공.

        // Fields are read in wire order (result byte, template index word, buy count word);
        // reordering these reads would misparse every field after the first.
        byResult = pPacket.ReadByte();
        ushort wIndex = pPacket.ReadWord(); // ItemTemplateIndex
        ushort wBuyCount = pPacket.ReadWord(); // BuyCount 

        if (byResult == 0)
        {
            // Either outcome of the template lookup shows the same success popup, so a missing
            // template does not suppress the message.
            ItemTemplate pTemplate = GlobalData.g_ItemTemplateMgr.GetItemTemplate(wIndex);
            if (pTemplate != null)
            {
                OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_225));
            }
            else
            {
                OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_225));
            }

            // The shop window may be closed; the buy selection is cleared only when it exists.
            if (UIManager.m_UIShop != null)
            {
                UIManager.m_UIShop.OnBuyItemClear();
            }
        }
        else
        {
            // The generic text embeds the code so unlisted codes still say something, e.g.
            // byResult 4 gives CharacterObject_226 formatted with "4"; cases 7 and 8 break without
            // reassigning, so they keep this text.
            string spopUpMessage = StringData.GetStringData(StringData.CharacterObject_226, byResult.ToString());
            switch (byResult)
            {
                case 2: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_227); break;
                case 3: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_102); break;
                case 5: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_127); break;
                case 6: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_128); break;
                case 7:
                    break;
                case 8:
                    break;
                case 9: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_129); break;
                case 20: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_692); break;
                case 111: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_637); break;
                case 200: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_557); break;
            }
            OnPopupMessage(spopUpMessage);
        }

        // Runs after both success and failure; it needs SingleTon.MyChar.m_pInfoMain and its UI
        // chain to be set, as nothing here checks them for null.
        SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnStatusChange();
    }


    private void OnCS_EC_SELLITEM_ACK(Packet pPacket)
    {
        // On success the item at the given slot is removed from the inventory the packet key
        // resolves to, and the shop's inventory list is rebuilt.
        byte byResult;
        byResult = pPacket.ReadByte();

        uint dwKey = pPacket.ReadDWord(); // Key 
        // Read so that the slot byte that follows lands at the right offset.
        uint dwNaram = pPacket.ReadDWord(); // account naram

        byte slotIndex = pPacket.ReadByte();
        

        if (byResult == 0)
        {
            // If the key resolves to no inventory, nothing is removed, no popup appears and the
            // shop UI is left untouched.
            Inventory pInven = GetInventory(dwKey);
            if (pInven != null)
            {
                // RemoveItem returns what it removed; the success popup appears whether or not the
                // slot held an item.
                Item pRetItem = pInven.RemoveItem(slotIndex);
                if (pRetItem != null)
                {
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_228));
                }
                else
                {
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_228));
                }

                if (UIManager.m_UIShop != null)
                {
                    // The inventory list is rebuilt before the sell selection is cleared, so the
                    // rebuilt list already lacks the sold item.
                    UIManager.m_UIShop.SetInvenItemList();
                    UIManager.m_UIShop.OnSellItemClear();
                }
            }
        }
        else
        {
            // Codes 5, 6 and 7 have their own messages; any other non-zero code keeps this text
            // with the code embedded.
            string spopUpMessage = StringData.GetStringData(StringData.CharacterObject_229, byResult.ToString());
            switch (byResult)
            {
                case 5: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_187); break;
                case 6: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_230); break;
                case 7: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_231); break;
            }
            OnPopupMessage(spopUpMessage);
        }
        SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnStatusChange();
    }
  

///Trade Packet Event

    private void OnCS_EC_ADDMARKETITEM_ACK(Packet pPacket)
    {
        byte byResult = pPacket.ReadByte(); // Result 0이 성공, 나머지는 실패 

        // This dword follows the result in both outcomes, so it is read before branching; on
        // success the listing data comes after it.
        uint dwNaram = pPacket.ReadDWord();

        if (byResult == 0)
        {
            // The new item parses its own fields from the remaining packet bytes, so it must be
            // created after the result and the dword have been consumed.
            TradeMarketItem pMarketItem = new TradeMarketItem();
            pMarketItem.GetInfoPacket(pPacket);

            // Every newly registered listing goes into market 0, whatever its type.
            TradeMarket pMarket = m_TradeMarketMgr.GetTradeMarket(0);
            if (pMarket != null)
            {
                pMarket.AddTradeMarketItem(pMarketItem);
            }

            if (UIManager.m_UIShop != null)
            {
                // The individual listing view is refreshed first, then the inventory list, which
                // can change when an item is put up for sale.
                UIManager.m_UIShop.OnUpdateIndividual();
                UIManager.m_UIShop.SetInvenItemList();
            }

            string spopUpMessage = StringData.GetStringData(StringData.CharacterObject_232);
            OnPopupMessage(spopUpMessage);
        }
        else
        {
            // Codes 19 and 29 share the CharacterObject_11 message; unlisted codes such as 8 keep
            // this generic text with the code.
            string spopUpMessage = StringData.GetStringData(StringData.CharacterObject_233, byResult.ToString());
            switch (byResult)
            {
                case 1: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_126); break;
                case 2: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_234); break;
                case 3: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_235); break;
                case 4: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_558); break;
                case 5: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_237); break;
                case 6: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_238); break;
                case 7: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_239); break;
                case 11: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_240); break;
                case 19: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_11); break;
                case 21: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_241); break;
                case 22: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_242); break;
                case 29: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_11); break;
                case 31: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_243); break;
                case 100: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_693); break;
                case 101: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_638); break;
            }
            OnPopupMessage(spopUpMessage);
        }
    }

    private void OnCS_EC_DELMARKETITEM_ACK(Packet pPacket)
    {
        byte byResult = pPacket.ReadByte(); // Result 0이 성공, 나머지는 실패
        

        if (byResult == 0)
        {
            // Unlike in the add handler, the market type, key and reason follow the result only on
            // success, so they are read inside this branch.
            byte byMarketType = pPacket.ReadByte();
            uint dwMarketKey = pPacket.ReadDWord();
            byte byCancelReason = pPacket.ReadByte();    // 0=팔렸음, 1=캔슬

            TradeMarket pMarket = m_TradeMarketMgr.GetTradeMarket(byMarketType);
            string strMessage = string.Empty;
            // The popup and notice appear only when the listing is held locally; the removals
            // below run either way.
            if (pMarket != null && pMarket.GetTradeMarketItem(dwMarketKey) != null)
            {
                // A byCancelReason other than 0 or 1 leaves strMessage empty, and OnPopupMessage
                // is still called with it.
                if (byCancelReason == 0)
                {
                    strMessage = StringData.GetStringData(StringData.CharacterObject_244, pMarket.GetTradeMarketItem(dwMarketKey).m_pItem.m_szName.ToString());
                }
                else if(byCancelReason == 1)
                {
                    strMessage = StringData.GetStringData(StringData.CharacterObject_245, pMarket.GetTradeMarketItem(dwMarketKey).m_pItem.m_szName.ToString());
                }

                // The notice embeds the listing's item name, enhance grade and cost, each looked
                // up again by key.
                string strNoticeMessage = StringData.GetStringData(StringData.CharacterObject_246, pMarket.GetTradeMarketItem(dwMarketKey).m_pItem.m_szName.ToString(), pMarket.GetTradeMarketItem(dwMarketKey).m_pItem.m_nEnhanceGrade.ToString(), pMarket.GetTradeMarketItem(dwMarketKey).m_pItem.m_dwCost.ToString());

                if (SingleTon.MyChar.m_pInfoMain != null)
                {
                    SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnShowMoveMiniNotice(strNoticeMessage, false);
                }
                OnPopupMessage(strMessage);
                // The reply to this request arrives later in OnCS_EC_SEARCHTRADEITEM_ACK, which
                // clears that market and refills it from the response.
                SendCS_EC_SEARCHTRADEITEM_REQ(1, 255, 255, 0, 255, 1); // 전체, 나의 마켓 리스트를 초기화 하기 위해서
            }

            // The listing is dropped from its type's market and also from market 0, mirroring
            // where the add handler puts it. When byMarketType is 0, the second removal hits the
            // same market again.
            if (pMarket != null)
            {
                pMarket.RemoveTradeMarketItem(dwMarketKey);
            }

            pMarket = m_TradeMarketMgr.GetTradeMarket(0);
            if (pMarket != null)
            {
                pMarket.RemoveTradeMarketItem(dwMarketKey);
            }
        }
        else
        {
            // Codes 9 and 12 share the CharacterObject_11 message; other unlisted codes keep this
            // text with the code embedded.
            string spopUpMessage = StringData.GetStringData(StringData.CharacterObject_247, byResult.ToString());
            switch (byResult)
            {
                case 1: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_248); break;
                case 2: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_178); break;
                case 3: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_249); break;
                case 9: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_11); break;
                case 11: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_187); break;
                case 12: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_11); break;
            }
            OnPopupMessage(spopUpMessage);
        }
    }

    private void OnCS_EC_UPDATEMARKETITEM_ACK(Packet pPacket)
    {
        byte byResult = pPacket.ReadByte(); // Result 0이 성공, 나머지는 실패
        if (byResult == 0)
        {
            // These fields are present only on success, so they are read inside the branch.
            byte byMarketType = pPacket.ReadByte();
            uint dwMarketKey = pPacket.ReadDWord();
            uint dwRemainMinute = pPacket.ReadDWord();

            TradeMarket pMarket = m_TradeMarketMgr.GetTradeMarket(byMarketType);
            if (pMarket != null)
            {
                TradeMarketItem pItem = pMarket.GetTradeMarketItem(dwMarketKey);
                if (pItem != null)
                {
                    // The remaining minutes are overwritten in place, here and in market 0 below,
                    // so both lists hold the same value for this key.
                    pItem.m_dwRemainMinute = dwRemainMinute;
                }
            }

            pMarket = m_TradeMarketMgr.GetTradeMarket(0);
            if (pMarket != null)
            {
                TradeMarketItem pItem = pMarket.GetTradeMarketItem(dwMarketKey);
                if (pItem != null)
                {
                    pItem.m_dwRemainMinute = dwRemainMinute;
                }
            }
        }
        else
        {

        }
    }

    private void OnCS_EC_BUYMARKETITEM_ACK(Packet pPacket)
    {
        byte byResult = pPacket.ReadByte(); // Result 0이 성공, 나머지는 실패

        // The key follows the result whatever the outcome, so it is read before branching.
        uint dwKey = pPacket.ReadDWord(); // Key 

        if (byResult == 0)
        {
            string spopUpMessage = StringData.GetStringData(StringData.CharacterObject_250);
            OnPopupMessage(spopUpMessage);

            // Removal goes through the manager by key rather than through one market type.
            m_TradeMarketMgr.RemoveTradeMarketItem(dwKey);

            if (UIManager.m_UIShop != null)
            {
                // The shop list is rebuilt after the removal, so the bought listing no longer
                // appears.
                UIManager.m_UIShop.SetShopItemList();
            }
        }
        else
        {
            string spopUpMessage = StringData.GetStringData(StringData.CharacterObject_251, byResult.ToString());
            // Codes 2 and 12 share the CharacterObject_178 message; unlisted codes keep the
            // generic text with the code.
            switch (byResult)
            {
                case 1: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_252); break;
                case 2: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_178); break;
                case 3: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_102); break;
                case 4: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_210); break;
                case 5: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_127); break;
                case 9: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_221); break;
                case 10: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_253); break;
                case 12: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_178); break;
            }
            OnPopupMessage(spopUpMessage);
        }

        SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnStatusChange();
    }

    private void OnCS_EC_BUYMAP_ACK(Packet pPacket)
    {
        byte byResult;
        byResult = pPacket.ReadByte(); //결과값(성공:0 나머지 : 실패)

        // Read on every result, so the template lookup below runs for failures too.
        ushort wMapIndex = pPacket.ReadWord(); // used when success

        if (GlobalData.g_PlaceDataTemplateMgr != null)
        {
            // A popup appears only when the manager and the map template both exist; otherwise
            // nothing is shown, even for failure codes.
            PlaceDataTemplate pMapTemplate = GlobalData.g_PlaceDataTemplateMgr.GetPlaceDataTemplate(wMapIndex);
            if (pMapTemplate != null)
            {
                string spopUpMessage = string.Empty;
                switch (byResult)
                {
                    // Codes 0 to 4 insert the map name into their message; 5, 6, 7 and 9 use fixed
                    // text; any other code, 8 included, takes the default with the numeric code.
                    case 0: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_559, pMapTemplate.m_szName.ToString()); break;
                    case 1: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_560, pMapTemplate.m_szName.ToString()); break;
                    case 2: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_561, pMapTemplate.m_szName.ToString()); break;
                    case 3: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_562, pMapTemplate.m_szName.ToString()); break;
                    case 4: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_563, pMapTemplate.m_szName.ToString()); break;
                    case 5:
                        spopUpMessage = StringData.GetStringData(StringData.CharacterObject_564); break;
                    case 6:
                        spopUpMessage = StringData.GetStringData(StringData.CharacterObject_565); break;
                    case 7:
                        spopUpMessage = StringData.GetStringData(StringData.CharacterObject_566); break;
                    case 9:
                        spopUpMessage = StringData.GetStringData(StringData.CharacterObject_567); break;
                    default:
                        spopUpMessage = StringData.GetStringData(StringData.CharacterObject_568, byResult.ToString()); break;
                }
                OnPopupMessage(spopUpMessage);
            }
            else
            {
            }
        }
        else
        {
        }
    }

    private void OnCS_EC_SEARCHTRADEITEM_ACK(Packet pPacket)
    {
        byte byMarketType = pPacket.ReadByte(); // Market Type:  0:market, 1:distilery , 2:match 

        TradeMarket pMarket = m_TradeMarketMgr.GetTradeMarket(byMarketType);
        if (pMarket != null)
        {
            // Existing contents are cleared before GetInfoPacket reads the new list, so the market
            // holds only this response's items.
            pMarket.RemoveAllItem();
            pMarket.GetInfoPacket(pPacket);
        }
        else
        {
        }
        if (UIManager.m_UIShop != null)
        {
            // Forces the individual shop panel into buy view before rebuilding the list; this runs
            // even when no market matched the type.
            UIManager.m_UIShop.m_UIShopIndividual.m_CurrentViewState = UIShopIndividual.eShopIndividualState.BuyView;
            UIManager.m_UIShop.SetShopItemList();
        }
      
    }

    private void OnCS_EC_SEARCHMARKETITEM_ACK(Packet pPacket)
    {
        // No branch depends on this value; the listing is replaced whatever it is.
        byte byRet = pPacket.ReadByte();
        // The market type read here selects the market for the lookup below, and the page word
        // must still be read so that GetInfoPacket starts at the listing data.
        byte byMarketType = pPacket.ReadByte(); // Market Type:  0:market, 1:distilery , 2:match 
        ushort byPage = pPacket.ReadWord();

        TradeMarket pMarket = m_TradeMarketMgr.GetTradeMarket(byMarketType);
        if (pMarket != null)
        {
            // Same replace step as in the trade search handler: clear, then parse the rest of the
            // packet.
            pMarket.RemoveAllItem();
            pMarket.GetInfoPacket(pPacket);
        }

        if (UIManager.m_UIShop != null)
        {
            UIManager.m_UIShop.SetShopItemList();
        }
    }

    private void OnCS_EC_BUYCASHITEM_ACK(Packet pPacket) 
    {
        byte byResult; //byResult 0이면 성공.

        byResult = pPacket.ReadByte();
        ushort wIndex = pPacket.ReadWord(); // ItemTemplateIndex
        ushort wBuyCount = pPacket.ReadWord(); // BuyCount 

        if (byResult == 0)
        {
            // Either outcome of the template lookup shows the same success popup.
            ItemTemplate pTemplate = GlobalData.g_ItemTemplateMgr.GetItemTemplate(wIndex);
            if (pTemplate != null)
            {
                OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_254));
            }
            else
            {
                OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_254));
            }
        }
        else
        {
            // Codes 7 and 8 break without reassigning, so they keep this generic text with the
            // code embedded.
            string spopUpMessage = StringData.GetStringData(StringData.CharacterObject_226, byResult.ToString());
            switch (byResult)
            {
                case 2: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_227); break;
                // With the shop open, code 3 switches the shop to its charge prompt, refreshes
                // status and returns early, so the generic popup and the final refresh are
                // skipped. Without the shop, it falls back to the UIShop_14 text.
                case 3:
                    {
                        if (UIManager.m_UIShop != null)
                        {
                            UIManager.m_UIShop.setPopUpType(UIShop.eShopPopUp.eSPU_NotEnoughNaramChargeNaram);
                            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnStatusChange();
                            return;
                        }
                        spopUpMessage = StringData.GetStringData(StringData.UIShop_14);
                    }
                    break;

                case 5: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_127); break;
                case 6: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_128); break;
                case 7:
                    //턴당 구매횟수를 초과 했습니다.
                    break;
                case 8:
                    //계정당 턴 구매횟수를 초과 했습니다.
                    break;
                case 9: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_129); break;
                case 10: spopUpMessage = StringData.GetStringData(StringData.CharacterObject_255); break;
            }
            OnPopupMessage(spopUpMessage);
        }

        // Reached for success and for every failure path except the early return for code 3.
        SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnStatusChange();
    }

/// Character Packet event

    void OnCS_BT_ATTACK_ACK(Packet pPacket)
    {
        byte byResult;
        byte byAttackType;
        uint wToKey;
        byte bylockDamage;
        byte byRet;
        ushort wRemainCount=0;

        // All six fields are read before the m_pGameMain check, so the packet is fully consumed
        // even when the handler returns early.
        byResult = pPacket.ReadByte();
        byAttackType = pPacket.ReadByte();
        wToKey = pPacket.ReadDWord();
        bylockDamage = pPacket.ReadByte();
        byRet = pPacket.ReadByte();
        wRemainCount = pPacket.ReadWord();

        if (m_pGameMain == null)
            return;

        if (byResult == 0)
        {
            // With result 0 and byRet 0, bylockDamage decides whose OnDie is called: 2 calls it on
            // the brother object and 3 on the mob object; other values do nothing.
            if (byRet == 0) //if attack int main game
            {
                switch (bylockDamage)
                {
                    case 2:
                        {
                            if (GlobalData.g_Map.m_pBrotherObject != null)
                                GlobalData.g_Map.m_pBrotherObject.GetComponent<BrotherObject>().OnDie();
                        }
                        break;
                    case 3:
                        {
                            if (GlobalData.g_Map.m_pMobObject != null)
                                GlobalData.g_Map.m_pMobObject.GetComponent<MobObject>().OnDie();
                        }
                        break;
                }
            }
            else
            {
                // byRet 2 also shows a popup through the game main, passing true, before the elder
                // handling below.
                if (byRet == 2 && m_pGameMain != null)     // 일일 최대 블럭 카운트를 초과 했음. 
                {
                    m_pGameMain.OnPopUpMessage(StringData.GetStringData(StringData.CharacterObject_256), true);
                }

                // Any non-zero byRet calls OnDie on the elder object when it exists.
                if (m_pGameMain != null && GlobalData.g_Map.m_pElderObject != null)
                {
                    GlobalData.g_Map.m_pElderObject.GetComponent<ElderObject>().OnDie();
                }
            }
        }
        else
        {
            // A failing result takes the same elder path as a non-zero byRet, whatever byRet and
            // bylockDamage hold.
            if (m_pGameMain != null && GlobalData.g_Map.m_pElderObject != null)
            {
                GlobalData.g_Map.m_pElderObject.GetComponent<ElderObject>().OnDie();
            }
        }
    }
}
