/*
 * Applies server replies about positive effects and about the start and result of mission,
 * revenge, guild battle and wanted fights to the character. Every handler reads its packet fields
 * strictly in the order they are laid out, so the header is consumed before any branch looks at
 * it, and body reads such as power info before equipment info must keep their sequence. The attack
 * handlers that start a fight fill m_pBattleBrother and the m_wBattleBrotherHp snapshot, set
 * EGameMainType and then call OnSetLodingBattleMode; the mission, revenge and wanted handlers also
 * clear the fields of the other battle modes. The result handlers report outcomes as a notice
 * while m_pGameMain exists and as a popup otherwise, and most failure codes become popups chosen
 * by a code switch.
 */
using System;
using UnityEngine;


//=============================================================
//캐릭터 정보 적용
//=============================================================

public partial class CharacterObject : MonoBehaviour, FCNGUICreateEventInterface
{
    /* (C->S) 정보요청 ack */
    private void OnCS_BT_POSITIVEEFFECT_ACK(Packet pPacket)
    {
        // The whole header is read before the result is checked: result code, target selector,
        // brother object id and event code, in that order. A non-zero result code leaves every
        // manager and the UI untouched, and the rest of the packet is not read.
        Byte ResultCode = pPacket.ReadByte();
        Byte SendType = pPacket.ReadByte(); //1이면 나. 2면 다른 브라더 이펙트 적용
        UInt32 BrotherObjectID = pPacket.ReadDWord();

        Byte EventCode = pPacket.ReadByte();
        if (ResultCode == 0)
        {
            //성공
            PositiveEffectMgr CurPositmgr = null;

            // Any SendType other than 1, not only 2, routes to the manager of SingleTon.Brother,
            // so that manager receives every add, refresh and remove below.
            if (SendType == 1)
                CurPositmgr = m_PositiveEffectMgr;
            else
                CurPositmgr = SingleTon.Brother.m_PositiveEffectMgr;

            // Event 1 adds a new effect, event 2 refreshes an existing one by its unique id and
            // event 9 removes one by a code; every other event code is ignored after the header.
            switch (EventCode)
            {
                case 1:
                    {
                        //긍정효과 추가	
                        PositiveEffect pPositiveEffect = new PositiveEffect();
                        // The effect body is parsed from the packet before the effect is handed to
                        // the manager; the name and icon chosen below are then set on that same
                        // object.
                        pPositiveEffect.GetInfoPacket(pPacket);
                        CurPositmgr.AddPositiveEffect(pPositiveEffect);

                        // Fallback label that every fixed case and the default overwrite; it
                        // survives only when an item-template case finds no template, and in that
                        // case the null-icon check after the switch takes over if no icon is set.
                        string szpositiveName = StringData.GetStringData(StringData.CharacterObject_257); //'(없음)'

                        // Maps the effect type to a display name and a sprite from the icon atlas:
                        // types 1, 2, 6 to 13 and 25 use fixed string entries and sprite names, 30
                        // to 33 and 35 to 37 take both from a special item template, 100 and 101
                        // from templates fetched by a fixed id, and any other type is shown as
                        // unregistered.
                        switch (pPositiveEffect.m_bPositiveType)
                        {
                            case 6: //6.웨폰 성능 증가
                                szpositiveName = StringData.GetStringData(StringData.CharacterObject_263); //"무기 성능 증가";
                                pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2010", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                break;
                            case 7: //7.웨폰 가격 감소
                                szpositiveName = StringData.GetStringData(StringData.CharacterObject_264); //"무가 가격 감소";
                                pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2013", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                break;
                            case 8: //8.헤드 성능 증가
                                szpositiveName = StringData.GetStringData(StringData.CharacterObject_265); //"장비 성능 증가";
                                pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2016", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                break;
                            case 9: //9.헤드 가격 감소
                                szpositiveName = StringData.GetStringData(StringData.CharacterObject_266); //"장비 가격 감소";
                                pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2019", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                break;
                            case 10: //10.방패 성능 증가
                                szpositiveName = StringData.GetStringData(StringData.CharacterObject_267); //"방패 성능 증가";
                                pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2022", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                break;
                            case 11: //11.방패 가격 감소
                                szpositiveName = StringData.GetStringData(StringData.CharacterObject_268); //"방패 가격 감소";
                                // This type sets only the name and assigns no sprite, so when the
                                // effect carries no icon the check after the switch replaces the
                                // name with the unregistered label.
                                break;
                            case 12: //12.마우스 성능 증가
                                szpositiveName = StringData.GetStringData(StringData.CharacterObject_269); //"마우스 성능 증가";
                                pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2033", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                break;
                            case 13: //13.마우스 가격 감소
                                szpositiveName = StringData.GetStringData(StringData.CharacterObject_270); //"마우스 가격 감소";
                                pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2022", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                break;
                            case 1: //1.한줄로 돌파(죽기전까지 최대HP만큼 선두로 진격한다)
                                szpositiveName = StringData.GetStringData(StringData.CharacterObject_569);//"한줄로 돌파"
                                pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2057", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                break;
                            case 2: //2.한명씩 쳐치(매 라운드 적을 한명씩 제거한다)
                                szpositiveName = StringData.GetStringData(StringData.CharacterObject_570);//"한명씩 처치"
                                pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2058", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                break;
                            case 25:	//연승보상 스킬의 강화효과( 스킬공격력 강화)
                                szpositiveName = StringData.GetStringData(StringData.CharacterObject_571);//"연승보상 스킬의 강화 효과"
                                pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2053", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                break;
                            case 30:
                                // Name and icon come from the special item's template; when the
                                // lookup returns null nothing is assigned here and the fallback
                                // check after the switch decides what is shown.
                                ItemTemplate itemtempo = GlobalData.GetItemTemplate(ItemTemplate.eSpecialItem.eSI_Six_DubaChanceCnt);
                                if (null != itemtempo)
                                {
                                    szpositiveName = itemtempo.m_szName;
                                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(itemtempo.m_szIconName, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                }
                                break;
                            case 31:
                                ItemTemplate itemtemp1 = GlobalData.GetItemTemplate(ItemTemplate.eSpecialItem.eSI_Six_LevelReductionCnt);
                                if (null != itemtemp1)
                                {
                                    szpositiveName = itemtemp1.m_szName;
                                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(itemtemp1.m_szIconName, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                }
                                break;
                            case 32:
                                ItemTemplate itemtemp2 = GlobalData.GetItemTemplate(ItemTemplate.eSpecialItem.eSI_Six_MissionGreatSuccessCnt);
                                if (null != itemtemp2)
                                {
                                    szpositiveName = itemtemp2.m_szName;
                                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(itemtemp2.m_szIconName, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                }
                                break;
                            case 33: // 출전포인트 지급
                                ItemTemplate itemtemp3 = GlobalData.GetItemTemplate(ItemTemplate.eSpecialItem.eSI_Six_MoneySubCnt);
                                if (null != itemtemp3)
                                {
                                    szpositiveName = itemtemp3.m_szName;
                                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(itemtemp3.m_szIconName, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                }
                                break;
                            case 35: // 길드 선물 상자 경험치
                                ItemTemplate itemtemp5 = GlobalData.GetItemTemplate(ItemTemplate.eSpecialItem.eSI_GuildPresentExpUpCnt);
                                if (null != itemtemp5)
                                {
                                    szpositiveName = itemtemp5.m_szName;
                                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(itemtemp5.m_szIconName, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                }
                                break;
                            case 36: // 길드 선물 상자 호감도
                                ItemTemplate itemtemp6 = GlobalData.GetItemTemplate(ItemTemplate.eSpecialItem.eSI_GuildPresentGoodKarmaUpCnt);
                                if (null != itemtemp6)
                                {
                                    szpositiveName = itemtemp6.m_szName;
                                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(itemtemp6.m_szIconName, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                }
                                break;
                            case 37: // 길드 선물 상자 출전포인트
                                ItemTemplate itemtemp7 = GlobalData.GetItemTemplate(ItemTemplate.eSpecialItem.eSI_GuildPresentMissionMoneyUpCnt);
                                if (null != itemtemp7)
                                {
                                    szpositiveName = itemtemp7.m_szName;
                                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(itemtemp7.m_szIconName, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                }
                                break;
                            case 100:
                                // Looked up by a fixed numeric template id instead of the
                                // special-item enum, but otherwise handled like the enum cases,
                                // including the null-template path.
                                ItemTemplate itemtemp10 = GlobalData.GetItemTemplate(2125);
                                if (null != itemtemp10)
                                {
                                    szpositiveName = itemtemp10.m_szName;
                                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(itemtemp10.m_szIconName, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                }
                                break;
                            case 101:
                                ItemTemplate itemtemp11 = GlobalData.GetItemTemplate(2127);
                                if (null != itemtemp11)
                                {
                                    szpositiveName = itemtemp11.m_szName;
                                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(itemtemp11.m_szIconName, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                }
                                break;
                            // Unknown types still get a visible entry with the random-present
                            // sprite rather than an empty icon.
                            default:
                                szpositiveName = StringData.GetStringData(StringData.CharacterObject_639); //"등록되지 않은 긍정효과";
                                pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_RandomPresent", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                break;
                        }
                        // Catches every branch that leaves the icon null, whether a template was
                        // missing, the branch set no sprite or the atlas returned nothing for the
                        // name; the name is overridden together with the icon so the two match.
                        if (pPositiveEffect != null && pPositiveEffect.m_PositiveTexIcon == null)
                        {
                            szpositiveName = StringData.GetStringData(StringData.CharacterObject_639);//"등록되지 않은 긍정효과";
                            pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_RandomPresent", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                        }

                        // The add notice goes to the positive-effect channel for four seconds,
                        // with the resolved name inserted into the message format.
                        GlobalData.g_NoticeMgr.AddNotice(NoticeMgr.eNT_Positive, 0, StringData.GetStringData(StringData.CharacterObject_271, szpositiveName), 4.0f);

                    }
                    break;

                // Refresh reads the effect's unique id and its new remaining time after the
                // header.
                case 2:
                    {
                        //긍정효과 갱신
                        UInt32 dwExistUniqueID = pPacket.ReadDWord();
                        UInt32 dwRemainTimeMilliSecond = pPacket.ReadDWord();

                        // The effect is looked up in the manager chosen by SendType; if the id is
                        // unknown, no time, name, icon or notice changes, but the brother display
                        // below is still redrawn.
                        PositiveEffect pPositiveEffect = CurPositmgr.GetPositiveEffect(dwExistUniqueID);
                        if (pPositiveEffect != null)
                        {
                            // The wire value is divided by 60 with integer division and the
                            // display below multiplies it back by 60 and 1000 into milliseconds.
                            // For example 120 is stored as 2 and shown from 2 * 60 * 1000 = 120000
                            // milliseconds, while 90 is stored as 1 and the remainder is dropped.
                            pPositiveEffect.m_dwRemainSecond = dwRemainTimeMilliSecond / 60;

                            string szpositiveName = StringData.GetStringData(StringData.CharacterObject_257); //'(없음)'
                            // Same type-to-name-and-icon mapping as in the add branch, applied
                            // again to the stored effect so its icon is reassigned on each
                            // refresh.
                            switch (pPositiveEffect.m_bPositiveType)
                            {
                                case 6: //6.웨폰 성능 증가
                                    szpositiveName = StringData.GetStringData(StringData.CharacterObject_263); //"무기 성능 증가";
                                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2010", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                    break;
                                case 7: //7.웨폰 가격 감소
                                    szpositiveName = StringData.GetStringData(StringData.CharacterObject_264); //"무가 가격 감소";
                                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2013", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                    break;
                                case 8: //8.헤드 성능 증가
                                    szpositiveName = StringData.GetStringData(StringData.CharacterObject_265); //"장비 성능 증가";
                                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2016", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                    break;
                                case 9: //9.헤드 가격 감소
                                    szpositiveName = StringData.GetStringData(StringData.CharacterObject_266); //"장비 가격 감소";
                                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2019", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                    break;
                                case 10: //10.방패 성능 증가
                                    szpositiveName = StringData.GetStringData(StringData.CharacterObject_267); //"방패 성능 증가";
                                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2022", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                    break;
                                case 11: //11.방패 가격 감소
                                    szpositiveName = StringData.GetStringData(StringData.CharacterObject_268); //"방패 가격 감소";
                                    break;
                                case 12: //12.마우스 성능 증가
                                    szpositiveName = StringData.GetStringData(StringData.CharacterObject_269); //"마우스 성능 증가";
                                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2033", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                    break;
                                case 13: //13.마우스 가격 감소
                                    szpositiveName = StringData.GetStringData(StringData.CharacterObject_270); //"마우스 가격 감소";
                                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2022", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                    break;
                                case 1: //1.한줄로 돌파(죽기전까지 최대HP만큼 선두로 진격한다)
                                    szpositiveName = StringData.GetStringData(StringData.CharacterObject_569);//"한줄로 돌파"
                                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2057", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                    break;
                                case 2: //2.한명씩 쳐치(매 라운드 적을 한명씩 제거한다)
                                    szpositiveName = StringData.GetStringData(StringData.CharacterObject_570);//"한명씩 처치"
                                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2058", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                    break;
                                case 25:	//연승보상 스킬의 강화효과( 스킬공격력 강화)
                                    szpositiveName = StringData.GetStringData(StringData.CharacterObject_571);//"연승보상 스킬의 강화 효과"
                                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2053", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                    break;
                                case 30:
                                    ItemTemplate itemtempo = GlobalData.GetItemTemplate(ItemTemplate.eSpecialItem.eSI_Six_DubaChanceCnt);
                                    if (null != itemtempo)
                                    {
                                        szpositiveName = itemtempo.m_szName;
                                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(itemtempo.m_szIconName, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                    }
                                    break;
                                case 31:
                                    ItemTemplate itemtemp1 = GlobalData.GetItemTemplate(ItemTemplate.eSpecialItem.eSI_Six_LevelReductionCnt);
                                    if (null != itemtemp1)
                                    {
                                        szpositiveName = itemtemp1.m_szName;
                                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(itemtemp1.m_szIconName, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                    }
                                    break;
                                case 32:
                                    ItemTemplate itemtemp2 = GlobalData.GetItemTemplate(ItemTemplate.eSpecialItem.eSI_Six_MissionGreatSuccessCnt);
                                    if (null != itemtemp2)
                                    {
                                        szpositiveName = itemtemp2.m_szName;
                                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(itemtemp2.m_szIconName, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                    }
                                    break;
                                case 33: // 출전포인트 지급
                                    ItemTemplate itemtemp3 = GlobalData.GetItemTemplate(ItemTemplate.eSpecialItem.eSI_Six_MoneySubCnt);
                                    if (null != itemtemp3)
                                    {
                                        szpositiveName = itemtemp3.m_szName;
                                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(itemtemp3.m_szIconName, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                    }
                                    break;
                                case 35: // 길드 선물 상자 경험치
                                    ItemTemplate itemtemp5 = GlobalData.GetItemTemplate(ItemTemplate.eSpecialItem.eSI_GuildPresentExpUpCnt);
                                    if (null != itemtemp5)
                                    {
                                        szpositiveName = itemtemp5.m_szName;
                                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(itemtemp5.m_szIconName, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                    }
                                    break;
                                case 36: // 길드 선물 상자 호감도
                                    ItemTemplate itemtemp6 = GlobalData.GetItemTemplate(ItemTemplate.eSpecialItem.eSI_GuildPresentGoodKarmaUpCnt);
                                    if (null != itemtemp6)
                                    {
                                        szpositiveName = itemtemp6.m_szName;
                                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(itemtemp6.m_szIconName, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                    }
                                    break;
                                case 37: // 길드 선물 상자 출전포인트
                                    ItemTemplate itemtemp7 = GlobalData.GetItemTemplate(ItemTemplate.eSpecialItem.eSI_GuildPresentMissionMoneyUpCnt);
                                    if (null != itemtemp7)
                                    {
                                        szpositiveName = itemtemp7.m_szName;
                                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(itemtemp7.m_szIconName, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                    }
                                    break;
                                case 100:
                                    ItemTemplate itemtemp10 = GlobalData.GetItemTemplate(2125);
                                    if (null != itemtemp10)
                                    {
                                        szpositiveName = itemtemp10.m_szName;
                                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(itemtemp10.m_szIconName, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                    }
                                    break;
                                case 101:
                                    ItemTemplate itemtemp11 = GlobalData.GetItemTemplate(2127);
                                    if (null != itemtemp11)
                                    {
                                        szpositiveName = itemtemp11.m_szName;
                                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(itemtemp11.m_szIconName, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                    }
                                    break;
                                default:
                                    szpositiveName = StringData.GetStringData(StringData.CharacterObject_639); //"등록되지 않은 긍정효과";
                                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_RandomPresent", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                                    break;
                            }

                            // Same fallback as in the add branch: a null icon after the switch
                            // swaps both the name and the icon for the unregistered entry.
                            if (pPositiveEffect != null && pPositiveEffect.m_PositiveTexIcon == null)
                            {
                                szpositiveName = StringData.GetStringData(StringData.CharacterObject_639);//"등록되지 않은 긍정효과";
                                pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_RandomPresent", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                            }

                            //시간은 분 단위로 전해 옵니다.
                            string sDurationTime = RSTime.ToStringTimeByMilliSecond(pPositiveEffect.m_dwRemainSecond * 60 * 1000);
                            // The refresh notice uses its own message format, which takes the
                            // effect name and the formatted remaining time.
                            GlobalData.g_NoticeMgr.AddNotice(NoticeMgr.eNT_Positive, 0, StringData.GetStringData(StringData.CharacterObject_272, szpositiveName, sDurationTime), 4.0f);
                        }
                        // Runs whether or not the effect was found, and only once the main info UI
                        // exists, so the brother display's effect list is redrawn from the
                        // manager.
                        if (SingleTon.MyChar.m_pInfoMain != null)
                        {
                            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnSetPositiveEffect();
                        }
                    }
                    break;

                case 9:
                    {
                        // Removal is keyed by this trigger code, not by the unique id that refresh
                        // uses.
                        UInt32 nEffectCode = pPacket.ReadDWord(); // 긍정효과 트리거Code
                        // The return of the removal is not used, so the generic removal notice
                        // below is shown even when the manager held no matching effect; it carries
                        // no effect name.
                        CurPositmgr.RemovePositiveEffect(nEffectCode);

                        //UI에 있는 긍정효과 삭제
                        GlobalData.g_NoticeMgr.AddNotice(NoticeMgr.eNT_Positive, 0, StringData.GetStringData(StringData.CharacterObject_273), 4.0f);

                        if (SingleTon.MyChar.m_pInfoMain != null)
                        {
                            SingleTon.MyChar.m_pInfoMain.m_pUI.m_pBrotherDisplay.OnSetPositiveEffect();
                        }
                    }
                    break;

                // Unknown event codes fall here and nothing past the header is read.
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Handles the reply to a mission attack request: it decides whether the target is a guild
    /// mission, the current mission, another mission or a unit-type mission, and either starts the
    /// fight or asks the server for fresh mission data.
    /// </summary>
    private void OnCS_BT_MISSIONATTACK_ACK(Packet pPacket)
    {
        // Header reads are result, target object id and the experience for the mission; the
        // opponent's power and equipment data follow and are read only on the paths that start a
        // fight.
        byte nAck = pPacket.ReadByte();
        uint ObjectID = pPacket.ReadDWord();
        UInt32 dwExp = pPacket.ReadDWord();

        // Any non-zero result cancels the attack by clearing the main character's battle brother;
        // m_flagGuildMission is not reset on this path.
        if (nAck > 0)
        {
            SingleTon.MyChar.m_pBattleBrother = null;
            return;
        }

        Mission pMission = null;
        bool m_flagGuildMission_Local = false;

        // The guild flag is consumed by this reply: it is cleared first, so a later reply counts
        // as a normal mission unless the flag is set again. Without a current guild mission the
        // server is told the guild quest ended, with code 9, and no fight starts.
        if (m_flagGuildMission == true)
        {
            //길드는 m_flagGuildMission으로 구분
            m_flagGuildMission = false;
            if (m_pCurrentGuildMission == null)
            {
                SendCS_RL_GUILDMISSIONRESULT_REQ(ObjectID, 9); // 길드 퀘스트 종료
                return;
            }
            m_flagGuildMission_Local = true;
        }

        // Looked up in the brother's mission manager on both paths, but only the non-guild path
        // uses the result.
        pMission = SingleTon.m_Brother.m_MissionMgr.GetMission(ObjectID);

        if (m_flagGuildMission_Local == false)
        {
            if (pMission == null) //검색이 안됬다면 리턴
            {
                // An unknown mission id is answered with an update request for that id, with code
                // 9, instead of a fight.
                SendCS_IF_UPDATEMISSION_REQ(ObjectID, 9);
                return;
            }
        }
        if (m_flagGuildMission_Local == false)
        {
            //업뎃한 몬스터가 기존 미션 몬스터인가 체크
            if (m_pCurrentMission != null && m_pCurrentMission.m_dwID == ObjectID)
            {
                //같은 몬스터
                m_pHostile = null;
                m_flagWanted = false;
                m_pCurWanted = null;
                m_pCurrentGuildChallenge = null;			// 길드 도전의 경우
                m_pCurrentSurvivalSinglePlay = null;
                m_pCurrentGuildMission = null;

                // Attacking the current mission again reuses its stored brother object, overwrites
                // its power and equipment from the packet and takes the HP snapshot only after
                // that read, so m_wBattleBrotherHp starts from the server's value. This branch
                // clears the other modes itself and returns, skipping the shared tail.
                m_pBattleBrother = m_pCurrentMission.m_pBrotherObject;
                // Packet 정보 갱신
                m_pBattleBrother.GetShortPowerInfoPacket(pPacket);
                m_pBattleBrother.GetEquipInfoPacket(pPacket);
                m_pCurrentMission.m_dwExp = dwExp;
                m_wBattleBrotherHp = m_pBattleBrother.m_wHp;
                EGameMainType = eGameMainType.eGMT_Mission;
                OnSetLodingBattleMode();
                return;
            }
            //다른 몬스터
            else
            {
                // A different mission whose target is a unit is not fought from this packet: the
                // battle brother is cleared and the mission is requested again, leaving the power
                // and equipment bytes unread.
                if (pMission.m_bTargetType == (byte)Mission.eTargetType.eTargetType_Unit)
                {
                    m_pBattleBrother = null;
                    //유닛몬스터 일경우 몬스터 정보 갱신
                    SendCS_IF_UPDATEMISSION_REQ(ObjectID, 9);
                    return;
                }
                else
                {
                    // Any other target type becomes the current mission, its brother object
                    // refreshed from the packet and the guild mission cleared.
                    m_pBattleBrother = pMission.m_pBrotherObject;
                    // Packet 정보 갱신
                    m_pBattleBrother.GetShortPowerInfoPacket(pPacket);
                    m_pBattleBrother.GetEquipInfoPacket(pPacket);
                    m_pCurrentMission = pMission;
                    m_pCurrentMission.m_dwExp = dwExp;
                    m_wBattleBrotherHp = m_pBattleBrother.m_wHp;
                    m_pCurrentGuildMission = null;
                }
            }
        }
        else //길드 미션 퀘스트일때
        {
            // Guild mission path: the regular mission is cleared and a new brother object is built
            // from the packet; the experience goes to the guild mission, which was checked
            // non-null above.
            m_pCurrentMission = null;

            m_pBattleBrother = new BrotherObjectInfo();
            // Packet 정보 갱신
            m_pBattleBrother.GetShortPowerInfoPacket(pPacket);
            m_pBattleBrother.GetEquipInfoPacket(pPacket);
            m_wBattleBrotherHp = m_pBattleBrother.m_wHp;
            m_pCurrentGuildMission.m_dwExp = dwExp;
        }

        // Shared tail for the other-mission and guild paths: hostile, wanted, guild challenge and
        // survival state are cleared so only mission mode remains, then the mode is set and the
        // fight loads.
        m_pHostile = null;
        m_flagWanted = false;
        m_pCurWanted = null;
        m_pCurrentGuildChallenge = null;			// 길드 도전의 경우
        m_pCurrentSurvivalSinglePlay = null;

        EGameMainType = eGameMainType.eGMT_Mission;
        OnSetLodingBattleMode();
    }

    /// <summary>
    /// Handles the reply to a revenge attack; success is accepted only when the reply's object id
    /// matches the stored hostile's brother, otherwise the running revenge streak is closed on the
    /// server.
    /// </summary>
    private void OnCS_BT_REVENGEATTACK_ACK(Packet pPacket)
    {
        byte nAck = pPacket.ReadByte();
        UInt32 ObjectID = pPacket.ReadDWord();
        // On success this value is stored on the hostile as its experience; for failure codes 8
        // and 21 the same field is put into the message.
        uint dwExp = pPacket.ReadDWord();

        if (nAck == 0)
        {
            //성공		
            //업뎃한 몬스터가 기존 미션 몬스터인가 체크
            if (m_pHostile != null && m_pHostile.m_pBrotherInfo.m_dwObjectID == ObjectID)
            {
                //같은 몬스터
                m_flagWanted = false;
                m_pCurWanted = null;
                m_pCurrentGuildChallenge = null;			// 길드 도전의 경우
                m_pCurrentSurvivalSinglePlay = null;
                m_pCurrentGuildMission = null;
                // The hostile's own brother object becomes the battle brother and is overwritten
                // with the packet's power and equipment data; unlike the mission handler,
                // m_pHostile is kept set.
                m_pBattleBrother = m_pHostile.m_pBrotherInfo;
                // Packet 정보 갱신
                m_pBattleBrother.GetShortPowerInfoPacket(pPacket);
                m_pBattleBrother.GetEquipInfoPacket(pPacket);
                m_wBattleBrotherHp = m_pBattleBrother.m_wHp;
                m_pHostile.m_dwExp = dwExp;
            }
            else
            {
                //상대방 정보가 이상하다고 보고
                //현재 진행중이던 리벤지 연승 종료
                SendCS_BT_REVENGERESULT_REQ((byte)(BRotherDefaultInfo.eBattleMode.eBM_LoseContinueKill), (uint)(ObjectID), (byte)(FS2Define.eBT_ResultCode.eBRC_InvalidBrotherObjectID), 0);
                // Returning here leaves the game mode unchanged, so no fight loads after the
                // streak-ending request is sent.
                return;
            }
            // Reached only on the matching-hostile path, so revenge mode is set after the opponent
            // data and HP snapshot are in place.
            EGameMainType = eGameMainType.eGMT_Revenge;
            OnSetLodingBattleMode();
        }
        else
        {
            //실패
            switch (nAck)
            {
                // Each listed code maps to a fixed message, and 8 and 21 insert dwExp; any
                // unlisted non-zero code falls to the default message with the numeric code.
                case 2:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_274)); //리벤지 대상이 브라더가 아닙니다.
                    break;
                case 3:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_275)); //레벨범위가 틀립니다.
                    break;
                case 4:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_276)); //리벤지 레벨 범위가 틀립니다.
                    break;
                case 8: //체력 부족
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_277, dwExp.ToString())); //Exp는 필요한 체력 양으로 사용합니다.
                    break;
                case 21: //가격이 틀림
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_278, dwExp.ToString())); //Exp는 필요한 돈으로 사용합니다.
                    break;
                case 22: //이전에 전투한 상대이므로 아직은 리벤지 할 수 없습니다.
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_279));
                    break;
                case 23:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_112));
                    break;
                case 30:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_280));
                    break;
                case 31:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_281));
                    break;
                case 200:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_115));
                    break;
                case 201:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_282));
                    break;
                case 240:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_538));
                    break;
                case 241:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_539));
                    break;
                case 242:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_640));
                    break;
                case 245:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_572));
                    break;
                case 51: //전투중에 또 전투요청
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_694));
                    break;
                case 52: //미션중에 전투요청
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_695));
                    break;
                default:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_283, nAck.ToString())); //리벤지 실패 : Fail Code = nAck!!
                    break;
            }
        }
    }

    /// <summary>
    /// Reports a revenge result. The box result and code 10 announce the streak reward box, and
    /// only result 0 carries the experience fields, read after the common header.
    /// </summary>
    private void OnCS_BT_REVENGERESULT_ACK(Packet pPacket)
    {
        // The common header ends with the loser's name string, so the later reads for result 0
        // must come after it.
        byte nAck = pPacket.ReadByte();
        byte nEventCode = pPacket.ReadByte();
        uint WinBrotherObjectID = pPacket.ReadDWord();
        uint LoseBrotherObjectID = pPacket.ReadDWord();
        string sLoser = pPacket.ReadString();

        // The box notice needs both a continue-kill event and the player's brother as winner; any
        // other event or winner shows nothing here.
        if (nAck == (int)FS2Define.eBT_ResultCode.eBRC_BOX)
        {
            if (nEventCode == (int)FS2Define.eBT_EventCode.eBEC_ContinueKill)
            {
                if (SingleTon.Brother.m_BrotherInfo.m_dwObjectID == WinBrotherObjectID)
                {
                    if (m_pGameMain != null)
                    {
                        GlobalData.g_NoticeMgr.AddNotice(NoticeMgr.eNT_Battle, 0, StringData.GetStringData(StringData.CharacterObject_284), 8.0f);//284=> 연승보상을 받을 수 있는 아이템상자가 준비되었습니다
                    }
                    else
                    {
                        OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_285, sLoser.ToString()));
                    }
                }
            }
        }
        else if (nAck == 10)
        {
            // Code 10 shows the same notice inside the game main screen but has no event or winner
            // test and uses its own popup text outside it.
            if (m_pGameMain != null)
            {
                GlobalData.g_NoticeMgr.AddNotice(NoticeMgr.eNT_Battle, 0, StringData.GetStringData(StringData.CharacterObject_284), 8.0f);//284=> 연승보상을 받을 수 있는 아이템상자가 준비되었습니다
            }
            else
            {
                OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_286, sLoser.ToString()));
            }
        }

        // Experience, skill experience and riding experience exist in the packet only for result 0
        // and are read in this order before the loser test.
        if (nAck == 0)
        {
            uint ExpPoint = pPacket.ReadDWord();
            byte SkillExpPoint = pPacket.ReadByte();
            byte RidingExpPoint = pPacket.ReadByte();

            // The loser is compared with the main character's object id, while the winner tests
            // use the brother's info; the reward message is built only when the main character
            // lost.
            if (LoseBrotherObjectID == SingleTon.MyChar.m_dwObjectID)
            {
                string pszMsg = StringData.GetStringData(StringData.CharacterObject_287, sLoser.ToString());
                string szchatmsg;
                // Picks one of four message pairs by whether ExpPoint and SkillExpPoint are above
                // zero; for example ExpPoint 50 with SkillExpPoint 0 uses the 290 and 291 entries
                // with 50 inserted. Each pair gives a long text appended to pszMsg and a short
                // chat text, so szchatmsg is assigned on every path.
                if (ExpPoint > 0)
                {
                    if (SkillExpPoint > 0)
                    {
                        pszMsg += StringData.GetStringData(StringData.CharacterObject_288, ExpPoint.ToString(), SkillExpPoint.ToString());
                        szchatmsg = StringData.GetStringData(StringData.CharacterObject_289, ExpPoint.ToString(), SkillExpPoint.ToString());
                    }
                    else
                    {
                        pszMsg += StringData.GetStringData(StringData.CharacterObject_290, ExpPoint.ToString());
                        szchatmsg = StringData.GetStringData(StringData.CharacterObject_291, ExpPoint.ToString());
                    }

                }
                else
                {
                    if (SkillExpPoint > 0)
                    {
                        pszMsg += StringData.GetStringData(StringData.CharacterObject_292, SkillExpPoint.ToString());
                        szchatmsg = StringData.GetStringData(StringData.CharacterObject_293, SkillExpPoint.ToString());
                    }
                    else
                    {
                        pszMsg += StringData.GetStringData(StringData.CharacterObject_294);
                        szchatmsg = StringData.GetStringData(StringData.CharacterObject_295);
                    }
                }

                // The extra line depends on riding experience being larger than skill experience,
                // not on it being non-zero: skill 3 with riding 5 appends it, both 0 does not. It
                // goes only into the popup text, never the chat text.
                if (RidingExpPoint > SkillExpPoint)
                {
                    pszMsg += StringData.GetStringData(StringData.CharacterObject_296);
                }

                // Inside the game main screen only the short chat text is shown, as a small-area
                // notice; outside it the full text appears as a popup.
                if (m_pGameMain != null)
                {
                    GlobalData.g_NoticeMgr.AddNotice(NoticeMgr.eNT_SmallArea, 0, szchatmsg, 8.0f);
                }
                else
                {
                    OnPopupMessage(pszMsg);
                }
            }
            else if (nEventCode == (int)FS2Define.eBT_EventCode.eBEC_ContinueKill && SingleTon.Brother.m_BrotherInfo.m_dwObjectID != WinBrotherObjectID)
            {
                // Reached when the main character was not the loser, the event is a continue-kill
                // and the player's brother is not the winner.
                OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_297, sLoser.ToString()));
            }
        }
    }

    /// <summary>
    /// Handles the reply to a guild battle attack: success builds the opponent from the packet and
    /// starts the fight only if the object id matches an enemy member in the guild battle list;
    /// failures map to popups.
    /// </summary>
    private void OnCS_BT_GUILDBATTLEATTACK_ACK(Packet pPacket)
    {
        byte nAck = pPacket.ReadByte();
        UInt32 ObjectID = pPacket.ReadDWord();

        if (nAck == 0)
        {
            //성공
            BrotherObjectInfo pInfo = new BrotherObjectInfo();
            pInfo.GetShortPowerInfoPacket(pPacket);
            pInfo.GetEquipInfoPacket(pPacket);
            // m_pBattleBrother and its HP snapshot are replaced before the member lookup, so they
            // stay replaced even when no member matches and no fight starts.
            m_pBattleBrother = pInfo;
            m_wBattleBrotherHp = m_pBattleBrother.m_wHp;
            GuildMember pGuildMember = SingleTon.MyChar.m_GuildBattleInfoMgr.getGuildBattleEnermyByBrotherObjectID(ObjectID);

            if (pGuildMember != null)
            {
                // 길드전 초기화시 길드원을 리스트에 넣었으나,
                // 서버에서는 길드원 ObjectID만 보내고, 기본 정보(.. 레벨, 길드명.. 등)는 주지 않는다.
                // 이곳에서 직접 채워주어야 한다..
                pInfo.m_dwObjectID = pGuildMember.m_dwBrotherObjectID;
                pInfo.m_szName = pGuildMember.m_szBrotherName;

                // The mode is set and the fight loaded only after the id and name are copied in,
                // so both are in place before OnSetLodingBattleMode runs.
                EGameMainType = eGameMainType.eGMT_GuildBattleMember;
                OnSetLodingBattleMode();
            }
        }
        else
        {
            //실패
            switch (nAck)
            {
                // These failure codes share numbers with the revenge and wanted codes but map to
                // their own messages; code 8 uses a mission message.
                case 210:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_573));
                    // 당신의 차례입니다.
                    break;
                case 211:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_574));
                    // 다른 길드 개인전이 진행 중입니다.
                    break;
                case 212:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_575));
                    // 유저 레벨을 낮추어야 공격이 가능합니다.
                    break;
                case 51:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_576));
                    break;
                case 7:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_577));
                    break;
                case 1:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_578));
                    break;
                case 2:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_579));
                    break;
                case 213:
                    //"팀의 모든 유저가 죽었습니다."
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_580));
                    break;
                case 30:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_581));
                    break;
                case 214:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_582));
                    break;
                case 8:
                    OnPopupMessage(StringData.GetStringData(StringData.UIMission_25));
                    break;
                case 4:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_583));
                    break;
                // Unlisted codes show nothing, unlike the revenge and wanted handlers, which show
                // the numeric code.
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Reads the same header as the revenge result but no experience fields, and reacts only to the
    /// box result and code 10 with the same notice-or-popup choice; every other result is ignored.
    /// </summary>
    private void OnCS_BT_GUILDBATTLERESULT_ACK(Packet pPacket)
    {
        byte nAck = pPacket.ReadByte();
        byte nEventCode = pPacket.ReadByte();
        uint WinBrotherObjectID = pPacket.ReadDWord();
        uint LoseBrotherObjectID = pPacket.ReadDWord();
        string sLoser = pPacket.ReadString();

        switch (nAck)
        {
            case (int)FS2Define.eBT_ResultCode.eBRC_BOX:
                {
                    // As in the revenge result, the box notice needs a continue-kill event with
                    // the player's brother as the winner.
                    if (nEventCode == (int)FS2Define.eBT_EventCode.eBEC_ContinueKill)
                    {
                        if (SingleTon.Brother.m_BrotherInfo.m_dwObjectID == WinBrotherObjectID)
                        {
                            if (m_pGameMain != null)
                            {
                                GlobalData.g_NoticeMgr.AddNotice(NoticeMgr.eNT_Battle, 0, StringData.GetStringData(StringData.CharacterObject_284), 8.0f);//284=> 연승보상을 받을 수 있는 아이템상자가 준비되었습니다.
                            }
                            else
                            {
                                OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_285, sLoser.ToString()));
                            }
                        }
                    }
                }
                break;
            // Code 10 has no event or winner test, and outside the game main screen it uses the
            // 286 popup text.
            case 10:
                {
                    if (m_pGameMain != null)
                    {
                        GlobalData.g_NoticeMgr.AddNotice(NoticeMgr.eNT_Battle, 0, StringData.GetStringData(StringData.CharacterObject_284), 8.0f);//284=> 연승보상을 받을 수 있는 아이템상자가 준비되었습니다.
                    }
                    else
                    {
                        OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_286, sLoser.ToString()));
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Handles the reply to a wanted attack. The wanted entry is looked up before the result is
    /// checked, and on success the opponent is read with GetShortInfoPacket rather than the power
    /// variant the other handlers use.
    /// </summary>
    private void OnCS_BT_WANTEDATTACK_ACK(Packet pPacket)
    {
        byte nAck = pPacket.ReadByte();
        uint ObjectID = pPacket.ReadDWord();

        Wanted pWanted = m_WantedMgr.GetWanted(ObjectID);

        if (nAck == 0)
        {
            //성공
            BrotherObjectInfo pBrotherInfo = new BrotherObjectInfo();
            // The opponent is parsed before the entry check, so an id unknown to m_WantedMgr ends
            // the handler after the read with no state changed and no message.
            pBrotherInfo.GetShortInfoPacket(pPacket);
            pBrotherInfo.GetEquipInfoPacket(pPacket);

            if (pWanted == null)
                return;


            pWanted.m_pBrotherInfo = pBrotherInfo;
            // Switches to wanted mode: the wanted entry becomes current, the guild challenge,
            // survival, guild mission and regular mission are cleared, and m_flagWanted is set,
            // where the other attack handlers clear it.
            m_pCurWanted = pWanted;
            m_pCurrentGuildChallenge = null;			// 길드 도전의 경우
            m_pCurrentSurvivalSinglePlay = null;
            m_pCurrentGuildMission = null;
            m_pCurrentMission = null;
            m_flagWanted = true;
            // An existing hostile object is reused and overwritten rather than replaced; it, the
            // wanted entry and the battle brother then hold the same brother object, so a change
            // made through one is seen through the others.
            if (m_pHostile == null)
            {
                m_pHostile = new Hostile();
            }
            m_pHostile.m_dwObjectID = pWanted.m_dwObjectID;
            m_pHostile.m_pElderInfo = pWanted.m_pElderInfo;
            m_pHostile.m_pBrotherInfo = pBrotherInfo;
            m_pBattleBrother = pBrotherInfo;
            m_wBattleBrotherHp = pBrotherInfo.m_wHp;
            // Wanted mode is set last, after the HP snapshot, and the fight then loads.
            EGameMainType = eGameMainType.eGMT_Wanted;
            OnSetLodingBattleMode();
        }
        else
        {
            //실패
            switch (nAck)
            {
                // Each listed failure code maps to a fixed message; any unlisted code shows a
                // generic message with the numeric code.
                case 1:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_298)); //유효하지 않은 현상수배 상대
                    break;
                case 2:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_299)); //이미 결투에 사용된 브라더
                    break;
                case 3:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_300)); //다른 레벨 범위 입니다.
                    break;
                case 4:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_276)); //리벤지 레벨 범위가 틀립니다.
                    break;
                case 8:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_301)); //찾을 수 없는 공격대상
                    break;
                case 11:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_302)); //이미 복수를 시도
                    break;
                case 12:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_303)); //자금이 부족합니다.
                    break;
                case 13:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_304)); //전투 수행 가능한 시간 제한 초과
                    break;
                case 14:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_305)); //고용 금액이 일치하지 않습니다.
                    break;
                case 15:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_306)); //이전에 전투한 상대이므로 아직은 리벤지 할 수 없습니다.
                    break;
                case 21:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_153));
                    break;
                case 7:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_307));
                    break;
                case 17:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_308));
                    break;
                case 18:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_309));
                    break;
                case 22:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_112));
                    break;
                case 150:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_641));
                    break;
                case 200:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_115));
                    break;
                case 240:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_538));
                    break;
                default:
                    OnPopupMessage(StringData.GetStringData(StringData.CharacterObject_310, nAck.ToString())); //현상수배 싸움 실패 : Fail Code = nAck!!
                    break;
            }
        }
    }
}
