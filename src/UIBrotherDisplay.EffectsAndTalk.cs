#define SCHEDULE_EXTENSION

using UnityEngine;

using System;
using System.Collections;

public partial class UIBrotherDisplay {
    public void OnChangeResultText() {
        Schedule currentSchedule = SingleTon.Brother.GetCurrentSchedule();

        if (currentSchedule == null)
        {
            return;
        }

        float remainSecond = 0;
        remainSecond = (float)currentSchedule.m_wRemainSecond / 60f / ((float)currentSchedule.m_pScheduleTemplate.m_wMinute / 6f) * 100; // % calc

        if (remainSecond <= 0) m_nPercent = 100;
        else m_nPercent = (int)(100f - remainSecond);

        if (m_nPercent > 100) m_nPercent = 100;

        GameObject obj = m_pResultRSGuiMgr.GetRSGuiObject(5);

        if (obj != null)
        {
            RSGuiBG pRSGuiBG = obj.GetComponent<RSGuiBG>();

            Schedule pSchedule = SingleTon.Brother.GetCurrentSchedule();

            if (pSchedule != null) {
                if (pSchedule.m_pScheduleTemplate.m_sptTexture != null) {
                    pRSGuiBG.SetTexture("UI/Icon/" + pSchedule.m_pScheduleTemplate.m_szTexture);
                }
                else Debug.Log(StringData.GetStringData(StringData.UIBrotherDisplay_54));
            }
        }

        obj = m_pResultRSGuiMgr.GetRSGuiObject(100);

        if (obj != null) {
            // 할일
            RSGuiText pRSGuiText = obj.GetComponent<RSGuiText>();
            pRSGuiText.m_pGuiText.text = SingleTon.Brother.m_ScheduleMgr.m_szDisplay;
        }

        obj = m_pResultRSGuiMgr.GetRSGuiObject(102);

        if (obj != null) {
            // 할일 설명
            RSGuiText pRSGuiText = obj.GetComponent<RSGuiText>();
            pRSGuiText.m_pGuiText.text = currentSchedule.m_pScheduleTemplate.m_szName;
        }

        obj = m_pResultRSGuiMgr.GetRSGuiObject(1031);

        if (obj != null) {
            RSGuiText pRSGuiText = obj.GetComponent<RSGuiText>();
            pRSGuiText.m_pGuiText.text = SingleTon.MyChar.m_ScheduleResult.m_wEventCount.ToString();
        }

        obj = m_pResultRSGuiMgr.GetRSGuiObject(1041);

        if (obj != null) {
            RSGuiText pRSGuiText = obj.GetComponent<RSGuiText>();
            pRSGuiText.m_pGuiText.text = SingleTon.MyChar.m_ScheduleResult.m_wMissionCount.ToString();
        }

        obj = m_pResultRSGuiMgr.GetRSGuiObject(1051);

        if (obj != null) {
            RSGuiText pRSGuiText = obj.GetComponent<RSGuiText>();
            pRSGuiText.m_pGuiText.text = SingleTon.MyChar.m_ScheduleResult.m_dwExp.ToString();
        }

        obj = m_pResultRSGuiMgr.GetRSGuiObject(1061);

        if (obj != null) {
            RSGuiText pRSGuiText = obj.GetComponent<RSGuiText>();
            // 콤마찍기
            string money = GlobalData.CalGoldComma(SingleTon.MyChar.m_ScheduleResult.m_dwMoney);
            pRSGuiText.m_pGuiText.text = money.ToString();
        }

        obj = m_pResultRSGuiMgr.GetRSGuiObject(1071);

        if (obj != null) {
            RSGuiText pRSGuiText = obj.GetComponent<RSGuiText>();
            pRSGuiText.m_pGuiText.text = SingleTon.MyChar.m_ScheduleResult.m_bItemCount.ToString();
        }
    }

    public void OnChangeBrotherStatusText() {
        if (SingleTon.MyChar.UIModeMemoriedScene != 0)
            return;

        GameObject obj = m_pResultRSGuiMgr.GetRSGuiObject(108);

        if (obj != null)
        {
            RSGuiText pRSGuiText = obj.GetComponent<RSGuiText>();

            pRSGuiText.m_pGuiText.text = (SingleTon.m_Brother.m_BrotherInfo.m_wHappy / 2 )+"%";
        }

        obj = m_pResultRSGuiMgr.GetRSGuiObject(6);

        if (obj != null)
        {
            m_rectHappyBar.WidthPercent = -(float)SingleTon.m_Brother.m_BrotherInfo.m_wHappy / 200f;
        }
        
        obj = m_pResultRSGuiMgr.GetRSGuiObject(111);

        if (obj != null)
        {
            RSGuiText pRSGuiText = obj.GetComponent<RSGuiText>();
            pRSGuiText.m_pGuiText.text = (SingleTon.m_Brother.m_BrotherInfo.m_wAnnoy / 2 )+ "%";  
        }

        obj = m_pResultRSGuiMgr.GetRSGuiObject(9);

        if (obj != null)
        {
            m_rectAnnoyBar.WidthPercent = SingleTon.m_Brother.m_BrotherInfo.m_wAnnoy / 200f;
        }

        obj = m_pResultRSGuiMgr.GetRSGuiObject(109);

        if (obj != null)
        {
            RSGuiText pRSGuiText = obj.GetComponent<RSGuiText>();

            pRSGuiText.m_pGuiText.text = (SingleTon.m_Brother.m_BrotherInfo.m_wAtkPwr/2) + "%"; 
        }

        obj = m_pResultRSGuiMgr.GetRSGuiObject(7);

        if (obj != null)
        {
            m_rectAttackPwrBar.WidthPercent = SingleTon.m_Brother.m_BrotherInfo.m_wAtkPwr / 200f;
        }

        // ANGEL/Devil 추가
        bool flagAnger = false;
        bool flagLove = false;
        bool flagSly = false;
        bool flagStudious = false;
        flagAnger = m_pResultRSGuiMgr.GetRSGuiObject(110) != null;
        flagLove = m_pResultRSGuiMgr.GetRSGuiObject(113) != null;
        flagSly = m_pResultRSGuiMgr.GetRSGuiObject(8) != null;
        flagStudious = m_pResultRSGuiMgr.GetRSGuiObject(11) != null;

        if (flagAnger || flagLove || flagSly || flagStudious)
        {
            OnViewResultBeBrother_makeAngelDevilGage();
        }
    }

    public void OnHideTopMenu() {
    }//-----------------------------------------------------------------------------
    public void OnStatusChange() {
        OnChangeTopMenuText();
    }//-----------------------------------------------------------------------------

    public void OnMoveTopMenu() {
    }//-----------------------------------------------------------------------------

    public void OnVisibleTopMenu(bool bVisible) {
    }//-----------------------------------------------------------------------------

    void OnAnimationPopup() {
        #region action popup
        if (m_flagActionPopup) {
            OnRSGuiButtonPause(false);
            GlobalData.g_flagGUIEnabled = false;
            OnRSGuiButtonPause(false);
            if (m_nPopupStatus2 == 0) {
                if (m_RectActionPopupArea.y < GlobalData.CalScreenHeight(0)) {
                    m_RectActionPopupArea.y += GlobalData.CalScreenHeight(40) * Time.deltaTime * 40f;
                }

                if (m_RectActionPopupArea.y >= GlobalData.CalScreenHeight(0)) {
                    m_RectActionPopupArea.y = GlobalData.CalScreenHeight(0);
                    m_nPopupStatus2 = 1;
                }
            }

            if (m_nPopupStatus2 == 2) {
                if (m_RectActionPopupArea.y > GlobalData.CalScreenHeight(-480)) {
                    m_RectActionPopupArea.y -= GlobalData.CalScreenHeight(40) * Time.deltaTime * 40f;
                } else {
                    OnRSGuiButtonResume(false);
                    m_RectActionPopupArea.y = GlobalData.CalScreenHeight(-480);
                    m_flagActionPopup = false;
                    OnRSGuiButtonResume(false);
                    GlobalData.g_flagGUIEnabled = true;
                    m_nPopupStatus2 = 0;
                }
            }
        }
        #endregion


        //--------------------------------------------------------------------------------
        #region action2 popup
        //---------------------------------------------------------------------------------

        if (m_flagAction2Popup) {
            OnRSGuiButtonPause(false);
            GlobalData.g_flagGUIEnabled = false;

            if (m_nPopupStatus3 == 0) {
                GlobalData.g_flagGUIEnabled = true;
                
                OnRSGuiButtonPause(false);

                if (m_RectAction2PopupArea.y < GlobalData.CalScreenHeight(0)) {
                    m_RectAction2PopupArea.y += GlobalData.CalScreenHeight(40) * Time.deltaTime * 40f;
                }

                if (m_RectAction2PopupArea.y >= GlobalData.CalScreenHeight(0)) {
                    m_RectAction2PopupArea.y = GlobalData.CalScreenHeight(0);
                    m_nPopupStatus3 = 1;
                }
            }

            if (m_nPopupStatus3 == 2) {
                if (m_RectAction2PopupArea.y > GlobalData.CalScreenHeight(-480)) {
                    m_RectAction2PopupArea.y -= GlobalData.CalScreenHeight(40) * Time.deltaTime * 40f;
                } else {
                    m_RectAction2PopupArea.y = GlobalData.CalScreenHeight(-480);
                    m_flagAction2Popup = false;
                    m_nPopupStatus3 = 0;
                    GlobalData.g_flagGUIEnabled = true;
                    OnRSGuiButtonResume(false);
                }
            }
        }
        #endregion
        //--------------------------------------------------------------------------------
        #region exit popup
        //--------------------------------------------------------------------------------
        if (m_flagExitPopup) {
            OnRSGuiButtonPause(false);
            GlobalData.g_flagGUIEnabled = false;



            if (m_nPopupStatus1 == 0) {
                if (m_RectExitPopupArea.y < GlobalData.CalScreenHeight(0)) {
                    m_RectExitPopupArea.y += GlobalData.CalScreenHeight(40) * Time.deltaTime * 40f;
                }

                if (m_RectExitPopupArea.y >= GlobalData.CalScreenHeight(0)) {
                    m_RectExitPopupArea.y = GlobalData.CalScreenHeight(0);
                    m_nPopupStatus4 = 1;
                }
            }

            if (m_nPopupStatus1 == 2) {
                if (m_RectExitPopupArea.y > GlobalData.CalScreenHeight(-480)) {
                    m_RectExitPopupArea.y -= GlobalData.CalScreenHeight(40) * Time.deltaTime * 40f;
                } else {
                    m_RectExitPopupArea.y = GlobalData.CalScreenHeight(-480);
                    m_flagExitPopup = false;
                    m_nPopupStatus1 = 0;
                    OnRSGuiButtonResume(false);
                    GlobalData.g_flagGUIEnabled = true;
                }
            }
        }
        #endregion
        //--------------------------------------------------------------------------------
        #region level up item popup
        //--------------------------------------------------------------------------------

        if (m_flagLevelUpItemPopup) {
            OnRSGuiButtonPause(false);
            GlobalData.g_flagGUIEnabled = false;


            if (m_nPopupStatus5 == 0) {
                GlobalData.g_flagGUIEnabled = true;
                
                OnRSGuiButtonPause(false);

                if (m_RectLevelUpItemPopupArea.y < GlobalData.CalScreenHeight(0)) {
                    m_RectLevelUpItemPopupArea.y += GlobalData.CalScreenHeight(40) * Time.deltaTime * 40f;
                }

                if (m_RectLevelUpItemPopupArea.y >= GlobalData.CalScreenHeight(0)) {
                    m_RectLevelUpItemPopupArea.y = GlobalData.CalScreenHeight(0);
                    m_nPopupStatus5 = 1;
                }
            }

            if (m_nPopupStatus5 == 2) {
                if (m_RectLevelUpItemPopupArea.y > GlobalData.CalScreenHeight(-480)) {
                    m_RectLevelUpItemPopupArea.y -= GlobalData.CalScreenHeight(40) * Time.deltaTime * 40f;
                } else {
                    m_RectLevelUpItemPopupArea.y = GlobalData.CalScreenHeight(-480);
                    m_flagLevelUpItemPopup = false;
                    m_nPopupStatus5 = 0;
                    m_nLevelUpItemPopupType = 0;
                    GlobalData.g_flagGUIEnabled = true;
                    OnRSGuiButtonResume(false);
                }
            }
        }
        #endregion

        #region option popup
        if (m_flagOptionPopup) {
            GlobalData.g_flagGUIEnabled = false;
            OnRSGuiButtonPause(false);

            if (m_nOptionPopupStatus == 0) {
                if (m_RectOptionPopupArea.y < GlobalData.CalScreenHeight(0)) {
                    m_RectOptionPopupArea.y += GlobalData.CalScreenHeight(40) * Time.deltaTime * 40f;
                }

                if (m_RectOptionPopupArea.y >= GlobalData.CalScreenHeight(0)) {
                    m_RectOptionPopupArea.y = GlobalData.CalScreenHeight(0);
                    m_nOptionPopupStatus = 1;
                }
            }

            if (m_nOptionPopupStatus == 2) {
                if (m_RectOptionPopupArea.y > GlobalData.CalScreenHeight(-480)) {
                    m_RectOptionPopupArea.y -= GlobalData.CalScreenHeight(40) * Time.deltaTime * 40f;
                } else {
                    m_RectOptionPopupArea.y = GlobalData.CalScreenHeight(-480);
                    m_flagOptionPopup = false;
                    GlobalData.g_flagGUIEnabled = true;
                    m_nOptionPopupStatus = 0;
                    OnRSGuiButtonResume(false);
                }
            }
        }
        #endregion
    }//-----------------------------------------------------------------------------
    public void OnCloseTalkMenu() {
        m_nTalkPopupStatus = 2;
        m_nTalkDepth = 2;
    }//-----------------------------------------------------------------------------


    public void OnSetPositiveEffect() {
        float nX = GlobalData.CalScreenWidth(10f);
        float nY = GlobalData.CalScreenHeight(202f);

        float nDeltaX = GlobalData.CalScreenWidth(50f);
        float nDeltaY = GlobalData.CalScreenHeight(70f);

        float nStartX = nX;
        float nStartY = nY;

        int nCount = 0;

        GlobalData.g_flagScheduleExtension = false;

        m_ListPositiveEffect.Clear();

#if SCHEDULE_EXTENSION
        ArrayList pList = SingleTon.MyChar.m_PositiveEffectMgr.GetList();
        int nMax = 5;

        for (int i = 0; i < pList.Count; ++i) {
            PositiveEffect pPositiveEffect = (PositiveEffect)pList[i];

            pPositiveEffect.SetDisplayInfoPossitive(nStartX, nStartY, nMax);

            nCount++;

            nStartX += nDeltaX;

            if (nCount >= nMax) {
                nStartX = nX;
                nStartY += nDeltaY;
                nCount = 0;
            }

            switch (pPositiveEffect.m_bPositiveType) {
                case 6: //대박이현질
                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2010",
                        VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    break;
                case 7: // 맞춤형할일부재
                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2013",
                        VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    break;
                case 8: // 자존감현질
                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2016",
                        VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    break;
                case 9: // 계획적인생활
                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2019",
                        VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    GlobalData.g_flagScheduleExtension = true;
                    break;
                case 10: //100%할일현질
                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2022",
                        VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    break;
                case 12: // 효과업
                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2033",
                        VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    break;
                case 13: // 필드전체
                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2022",
                        VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    break;
                case 1:  //캐릭터명: 그냥 있다고 표시하자
                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2057",
                        VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    break;
                case 2: //난... 강타자다~
                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2058",
                        VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    break;
                case 25://여자 주관대박
                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2053",
                        VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    break;
                case 30:
                    ItemTemplate pRGILevelUpItemTemplate1 = GlobalData.GetItemTemplate(4000);

                    if (pRGILevelUpItemTemplate1 != null) {
                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(pRGILevelUpItemTemplate1.m_szIconName,
                            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    }
                    break;
                case 31:
                    ItemTemplate pRGILevelUpItemTemplate2 = GlobalData.GetItemTemplate(4001);

                    if (pRGILevelUpItemTemplate2 != null) {
                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(pRGILevelUpItemTemplate2.m_szIconName,
                            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    }
                    break;
                case 32:
                    ItemTemplate pRGILevelUpItemTemplate3 = GlobalData.GetItemTemplate(4002);

                    if (pRGILevelUpItemTemplate3 != null) {
                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(pRGILevelUpItemTemplate3.m_szIconName,
                            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    }
                    break;
                case 33:
                    ItemTemplate pLevelUpItemTemplate4 = GlobalData.GetItemTemplate(3100);

                    if (pLevelUpItemTemplate4 != null) {
                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(pLevelUpItemTemplate4.m_szIconName,
                            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    }
                    break;
                case 35:
                    ItemTemplate m_LevelUpItemTemplate2 = GlobalData.GetItemTemplate(3102);

                    if (m_LevelUpItemTemplate2 != null) {
                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(m_LevelUpItemTemplate2.m_szIconName,
                            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    }
                    break;
                case 36:
                    ItemTemplate m_LevelUpItemTemplate3 = GlobalData.GetItemTemplate(3103);

                    if (m_LevelUpItemTemplate3 != null) {
                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(m_LevelUpItemTemplate3.m_szIconName,
                            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    }
                    break;
                case 37:
                    ItemTemplate m_LevelUpItemTemplate4 = GlobalData.GetItemTemplate(3104);

                    if (m_LevelUpItemTemplate4 != null) {
                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(m_LevelUpItemTemplate4.m_szIconName,
                            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    }
                    break;
                case 100:
                    ItemTemplate pItemPositive1 = GlobalData.GetItemTemplate(2125);

                    if (pItemPositive1 != null) {
                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(pItemPositive1.m_szIconName,
                                VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    }
                    break;
                case 101:
                    ItemTemplate pItemPositive2 = GlobalData.GetItemTemplate(2127);

                    if (pItemPositive2 != null) {
                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(pItemPositive2.m_szIconName,
                                 VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    }
                    break;
                default:

                    // 버프아이콘 없을때 기본이미지 출력
                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_RandomPresent", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    break;

            }

            // none : m_PositiveTexIcon

            if (pPositiveEffect != null &&
                pPositiveEffect.m_PositiveTexIcon == null) {
                // 버프아이콘 없을때 기본이미지 출력
                pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_RandomPresent", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
            }

            m_ListPositiveEffect.Add(pPositiveEffect);
        }
#endif

        pList = SingleTon.Brother.m_PositiveEffectMgr.GetList();

        for (int i = 0; i < pList.Count; ++i) {
            PositiveEffect pPositiveEffect = (PositiveEffect)pList[i];

            pPositiveEffect.SetDisplayInfoPossitive(nStartX, nStartY, 5);

            nCount++;

            nStartX += nDeltaX;

            if (nCount >= 5) {
                nStartX = nX;
                nStartY += nDeltaY;
                nCount = 0;
            }

            switch (pPositiveEffect.m_bPositiveType) {
                case 6: //대박이현질
                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2010",
                        VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    break;
                case 7: // 맞춤형할일부재
                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2013",
                        VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    break;
                case 8: // 자존감현질
                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2016",
                        VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    break;
                case 9: // 계획적인생활
                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2019",
                        VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    GlobalData.g_flagScheduleExtension = true;
                    break;
                case 10: //100%할일현질
                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2022",
                        VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    break;
                case 12: // 효과업
                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2033",
                        VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    break;
                case 13: // 필드전체
                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2022",
                        VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    break;
                case 1:  //캐릭터명: 그냥 있다고 표시하자
                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2057",
                        VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    break;
                case 2: //난... 강타자다~
                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2058",
                        VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    break;
                case 25://여자 주관대박
                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2053",
                        VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    break;
                case 30:
                    ItemTemplate pRGILevelUpItemTemplate1 = GlobalData.GetItemTemplate(4000);

                    if (pRGILevelUpItemTemplate1 != null) {
                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(pRGILevelUpItemTemplate1.m_szIconName,
                            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    }
                    break;
                case 31:
                    ItemTemplate pRGILevelUpItemTemplate2 = GlobalData.GetItemTemplate(4001);

                    if (pRGILevelUpItemTemplate2 != null) {
                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(pRGILevelUpItemTemplate2.m_szIconName,
                            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    }
                    break;
                case 32:
                    ItemTemplate pRGILevelUpItemTemplate3 = GlobalData.GetItemTemplate(4002);

                    if (pRGILevelUpItemTemplate3 != null) {
                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(pRGILevelUpItemTemplate3.m_szIconName,
                            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    }
                    break;
                case 33:
                    ItemTemplate pLevelUpItemTemplate4 = GlobalData.GetItemTemplate(3100);

                    if (pLevelUpItemTemplate4 != null) {
                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(pLevelUpItemTemplate4.m_szIconName,
                            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    }
                    break;
                case 35:
                    ItemTemplate m_LevelUpItemTemplate2 = GlobalData.GetItemTemplate(3102);

                    if (m_LevelUpItemTemplate2 != null) {
                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(m_LevelUpItemTemplate2.m_szIconName,
                            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    }
                    break;
                case 36:
                    ItemTemplate m_LevelUpItemTemplate3 = GlobalData.GetItemTemplate(3103);

                    if (m_LevelUpItemTemplate3 != null) {
                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(m_LevelUpItemTemplate3.m_szIconName,
                            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    }
                    break;
                case 37:
                    ItemTemplate m_LevelUpItemTemplate4 = GlobalData.GetItemTemplate(3104);

                    if (m_LevelUpItemTemplate4 != null) {
                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(m_LevelUpItemTemplate4.m_szIconName,
                            VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    }
                    break;
                case 100:
                    ItemTemplate pItemPositive1 = GlobalData.GetItemTemplate(2125);

                    if (pItemPositive1 != null) {
                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(pItemPositive1.m_szIconName,
                                VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    }
                    break;
                case 101:
                    ItemTemplate pItemPositive2 = GlobalData.GetItemTemplate(2127);

                    if (pItemPositive2 != null) {
                        pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite(pItemPositive2.m_szIconName,
                                 VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    }
                    break;
                default:

                    // 버프아이콘 없을때 기본이미지 출력
                    pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_RandomPresent", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
                    break;

            }

            // none : m_PositiveTexIcon

            if (pPositiveEffect != null &&
                pPositiveEffect.m_PositiveTexIcon == null) {
                // 버프아이콘 없을때 기본이미지 출력
                pPositiveEffect.m_PositiveTexIcon = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_RandomPresent", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
            }

            m_ListPositiveEffect.Add(pPositiveEffect);
        }
    }//-----------------------------------------------------------------------------

    void OnSetTalkText(int m_nTalkType) {   // 0 : Good 1 : Bad           
        switch (m_nTalkDepth) {
            case 0:         //할말했고 동생에게서 어떤말을 들을것인지 선택
                m_nTalkDepth = 1;

                ArrayList pTalkTemplate = GlobalData.g_YBTalkTemplateMgr.GetList();

                for (int i = 0; i < GlobalData.g_YBTalkTemplateMgr.GetCount(); i++) {
                    YBTalkTemplate pTalkTemplateData = (YBTalkTemplate)pTalkTemplate[i];

                    if (pTalkTemplateData.m_szStartTalk.Equals((m_nTalkType + 1).ToString()) &&
                        pTalkTemplateData.m_szYBFeel.Equals(GetYBFeel())) {

                        SingleTon.Brother.m_pBrotherObject.OnSelfChatting(pTalkTemplateData.m_szYBAnswer);

                        m_szTalkSel1 = pTalkTemplateData.m_szYBSel1;
                        m_szTalkSel2 = pTalkTemplateData.m_szYBSel2;

                        byte btAni = 0;
                        byte btAniFisr = 0;

                        try {
                            btAni = Convert.ToByte(pTalkTemplateData.m_szYBAni);
                            btAniFisr = Convert.ToByte(pTalkTemplateData.m_szYBAniFace);
                        } catch (Exception) {
                            return; 
                        }

                        

                        SingleTon.Brother.m_pBrotherObject.m_pAnimation.OnEmotion((short)btAni);

                        break;
                    }
                }

                break;
            case 1:         //동생이 내게준 대답 출력
                m_nTalkDepth = 2;

                pTalkTemplate = GlobalData.g_YBTalkTemplateMgr.GetList();

                for (int i = 0; i < GlobalData.g_YBTalkTemplateMgr.GetCount(); i++) {
                    YBTalkTemplate pTalkTemplateData = (YBTalkTemplate)pTalkTemplate[i];

                    if (pTalkTemplateData.m_szStartTalk.Equals((m_nFirstTalkType + 1).ToString()) &&
                        pTalkTemplateData.m_szYBFeel.Equals(GetYBFeel())) {

                        if (m_nTalkType == 0) {
                            byte btAni = 0;
                            byte btAniFisr = 0;

                            try {
                                btAni = Convert.ToByte(pTalkTemplateData.m_szYBSel1Ani);
                                btAniFisr = Convert.ToByte(pTalkTemplateData.m_szYBSel1AniFace);
                            } catch (Exception) {
                                return; 
                            }

                            SingleTon.Brother.m_pBrotherObject.OnSelfChatting(pTalkTemplateData.m_szYBSel1Answer);

                            SingleTon.Brother.m_pBrotherObject.m_pAnimation.OnEmotion((short)btAni);

                            SetYBFeel((ushort)i, 0, pTalkTemplateData);
                        } else if (m_nTalkType == 1) {
                            byte btAni = 0;
                            byte btAniFisr = 0;

                            try {
                                btAni = Convert.ToByte(pTalkTemplateData.m_szYBSel2Ani);
                                btAniFisr = Convert.ToByte(pTalkTemplateData.m_szYBSel2AniFace);
                            } catch (Exception) {
                                return; 
                            }

                            SingleTon.Brother.m_pBrotherObject.OnSelfChatting(pTalkTemplateData.m_szYBSel2Answer);

                            SingleTon.Brother.m_pBrotherObject.m_pAnimation.OnEmotion((short)btAni);

                            SetYBFeel((ushort)i, 1, pTalkTemplateData);
                        }

                        break;
                    }
                }

                m_nTalkPopupStatus = 2;

                break;
        }
    }//-----------------------------------------------------------------------------

    public string GetYBFeel() {
        // 필 체크
        return "A";
    }//-----------------------------------------------------------------------------

    void SetYBFeel(ushort wRefId, int nSel, YBTalkTemplate pYBTalkTamplate) {
        string szChangeType = string.Empty;

        int nChangeMin = 0;
        int nChangeMax = 0;
        int nChange = 0;

        string szChangeType2 = string.Empty;
        int nChangeMin2 = 0;
        int nChangeMax2 = 0;
        int nChange2 = 0;

        try {
            switch (nSel) {
                case 0:
                    szChangeType = pYBTalkTamplate.m_szYBSel1ChgType;
                    nChangeMin = Convert.ToInt32(pYBTalkTamplate.m_szYBSel1ChgMin);
                    nChangeMax = Convert.ToInt32(pYBTalkTamplate.m_szYBSel1ChgMax);

                    break;
                case 1:
                    szChangeType = pYBTalkTamplate.m_szYBSel2ChgType1;
                    nChangeMin = Convert.ToInt32(pYBTalkTamplate.m_szYBSel2ChgMin1);
                    nChangeMax = Convert.ToInt32(pYBTalkTamplate.m_szYBSel2ChgMax1);

                    nChange = UnityEngine.Random.Range(nChangeMin, nChangeMax + 1);

                    szChangeType2 = pYBTalkTamplate.m_szYBSel2ChgType2;
                    nChangeMin2 = Convert.ToInt32(pYBTalkTamplate.m_szYBSel2ChgMin2);
                    nChangeMax2 = Convert.ToInt32(pYBTalkTamplate.m_szYBSel2ChgMax2);

                    nChange2 = UnityEngine.Random.Range(nChangeMin2, nChangeMax2 + 1);

                    break;
            }
        } catch (Exception) {
            return; 
        }

        nChange = UnityEngine.Random.Range(nChangeMin, nChangeMax + 1);

        OnSetChangeValue(szChangeType, nChange);

        if (nSel == 1) {
            OnSetChangeValue(szChangeType2, nChange2);
        }

        OnSendBrotherEmotionStatus();
    }//-----------------------------------------------------------------------------
}
