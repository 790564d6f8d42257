/*
 * Builds and draws parts of the brother screen: a retained schedule-result panel made of RSGui
 * objects, and two immediate-mode popups, one for talking and one for leaving the game.
 * OnViewResultIsNotBrother creates its widgets once in m_pResultRSGuiMgr, layered by offsets from
 * SCHEDULE_RESULT_START_DEPTH. It binds each text or bar to a shared group CRect and reads the
 * current schedule, MyChar's schedule result and the brother's stats from SingleTon.
 * OnViewTalkPopup and OnViewExitPopup draw with UnityEngine.GUI between BeginGroup and EndGroup,
 * so they only work when called from a GUI pass, and they report choices through fields such as
 * m_nTalkPopupStatus, m_nFirstTalkType, m_nSecondTalkTYpe and m_nPopupStatus1. The exit popup can
 * also quit the application, or tear the session down and load the PreLoad scene.
 */
using UnityEngine;
using System.Diagnostics;

// 동생화면
public partial class UIBrotherDisplay
{
    //スケジュール結果
    public void OnViewResultIsNotBrother()
    {
        // This method builds nothing unless the remembered UI scene is the main scene, so the
        // result panel is only created on the main screen.
        if (SingleTon.MyChar.UIModeMemoriedScene != (int)eUIMode.SCENE_TYPE_MAIN)
            return;

        // The panel is built only once. While the manager already holds objects they are just
        // shown again, so on later calls neither m_nPercent nor any text or bar below is
        // recomputed; the values stay as they were first built.
        if (m_pResultRSGuiMgr.GetCount() > 0)
        {
            // Re-showing returns early, so the group-rect assignments and the two calls at the end
            // of the method also run only on the first build.
            m_pResultRSGuiMgr.OnShowAll();
            return;
        }

        // Stays 0 when there is no current schedule, which makes the progress 100 below.
        float remainPercent = 0f;

        Schedule pSchedule = SingleTon.Brother.GetCurrentSchedule();
        // Remaining minutes are divided by a tenth of the template's minutes. Example: m_wMinute
        // 60 gives a divisor of 10, and m_wRemainSecond 300 is 5 minutes, so remainPercent is 5 /
        // 10 * 100 = 50.
        if (pSchedule != null)
            remainPercent = (float)pSchedule.m_wRemainSecond / 60.0f / ((float)pSchedule.m_pScheduleTemplate.m_wMinute / 6.0f) * 100.0f;

        // Nothing left, or no schedule at all, counts as finished, so the progress is set to 100.
        if (remainPercent <= 0f)
        {
            m_nPercent = 100;
        }
        else
        {
            // Progress is the complement of what remains, truncated toward zero by the int cast.
            // For example, remainPercent 49.7 gives 100 - 49.7 = 50.3, stored as 50.
            m_nPercent = (int)(100f - remainPercent);
        }

        // Caps the progress at 100; no lower bound is applied here.
        if (m_nPercent > 100)
        {
            m_nPercent = 100;
        }

        // [スケジュール結果画面BG1]
        GameObject rsGameObject = m_pResultRSGuiMgr.CreateGuiObject((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH,
                                                                    "ScheduleResultBG",
                                                                    new Vector3(0.32f,
                                                                                0.15f,
                                                                                0f));
        // Each widget repeats the same depth in CreateGuiObject and in SetUpInfo, so keep the two
        // in step when changing a layer. The frame sits at the start depth itself, and later
        // widgets use offsets from it.
        RSGuiBG pGuiBG = rsGameObject.AddComponent<RSGuiBG>();
        // The texture is loaded from the asset bundle by path and sized through
        // CalScreenWidth/CalScreenHeight, so the 287 by 315 design size is scaled to the current
        // screen.
        pGuiBG.SetUpInfo((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH,
                                m_pGameObject,
                                (UnityEngine.Texture)AssetBundleModule.Load("UI/Main_UI/Frame_Schedule_01", typeof(UnityEngine.Texture)),
                                new UnityEngine.Rect(0f, 0f, GlobalData.CalScreenWidth(287), GlobalData.CalScreenHeight(315)));

        // [スケジュール進行中]
        GameObject rsGameObject1 = m_pResultRSGuiMgr.CreateGuiObject((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 1,
                                                                    "ScheduleResultTextBG",
                                                                    new Vector3(0.415f,
                                                                                0.731f,
                                                                                1f));
        // pGuiBG is reused as a variable only. Each AddComponent attaches a new RSGuiBG to its own
        // GameObject, so earlier widgets keep their setup.
        pGuiBG = rsGameObject1.AddComponent<RSGuiBG>();
        pGuiBG.SetUpInfo((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 1,
                                m_pGameObject,
                                (UnityEngine.Texture)AssetBundleModule.Load("UI/Main_UI/Frame_schedule_proceed", typeof(UnityEngine.Texture)),
                                new UnityEngine.Rect(0f, 0f, GlobalData.CalScreenWidth(141), GlobalData.CalScreenHeight(23)));

        // [メモ用紙画面BG]
        GameObject rsGameObject2 = m_pResultRSGuiMgr.CreateGuiObject((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 4,
                                                                    "ScheduleResultPostItBG",
                                                                    new Vector3(0.36f,
                                                                                0.47f,
                                                                                1f));
        // The memo-paper frame is at offset 4, leaving offsets 2 and 3 free between it and the
        // progress caption frame.
        pGuiBG = rsGameObject2.AddComponent<RSGuiBG>();
        pGuiBG.SetUpInfo((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 4,
                                m_pGameObject,
                                (UnityEngine.Texture)AssetBundleModule.Load("UI/Main_UI/Frame_schedule_postit", typeof(UnityEngine.Texture)),
                                new UnityEngine.Rect(0f, 0f, GlobalData.CalScreenWidth(85), GlobalData.CalScreenHeight(96)));

        // [使用Dスケジュールイメージ]
        GameObject rsGameObject3 = m_pResultRSGuiMgr.CreateGuiObject((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 5,
                                                                    "ScheduleResultPlaceBG",
                                                                    new Vector3(0.375f,
                                                                                0.5f,
                                                                                2f));
        // The icon component is always added, but it receives a texture only when a schedule
        // exists. With no schedule it is left without SetUpInfoszTexture.
        RSGuiBG bgPlaceBg = rsGameObject3.AddComponent<RSGuiBG>();
        if (pSchedule != null)
        {
            string szTexture = pSchedule.m_pScheduleTemplate.m_szTexture;
            // The template's texture name is appended to the UI/Icon/ folder to form the path.
            // Unlike the frames above, this setup takes a path string rather than a loaded
            // Texture, and its depth is cast to int, not short.
            bgPlaceBg.SetUpInfoszTexture((int)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 5,
                                    m_pGameObject,
                                    "UI/Icon/" + szTexture,
                                    new Rect(0f, 0f, GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64)));
        }

        // Text Render
        GUIStyle popStyle = GlobalData.GetGUIStyle(eGUIStyle.TEXT_BROWN_UR);

        // [スケジュール進行中]
        GameObject rsGameObjectText = m_pResultRSGuiMgr.CreateGuiObject((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 100,
                                                                        "ScheduleResultText0",
                                                                        new Vector3(0.415f,
                                                                                    0.7f,
                                                                                    1f));
        // The progress caption comes from the schedule manager's display string, not from the
        // schedule template.
        RSGuiText pGuiText = rsGameObjectText.AddComponent<RSGuiText>();
        pGuiText.SetUpInfo((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 100,
                                m_pGameObject,
                                SingleTon.Brother.m_ScheduleMgr.m_szDisplay,
                                null,
                                TextAnchor.MiddleCenter,
                                popStyle.normal.textColor);

        // [スケジュール名]
        GameObject rsGameObjectText2 = m_pResultRSGuiMgr.CreateGuiObject((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 102,
                                                                        "ScheduleResultText2",
                                                                        new Vector3(0.415f,
                                                                                    0.465f,
                                                                                    1f));
        pGuiText = rsGameObjectText2.AddComponent<RSGuiText>();
        // The schedule is fetched again for the name. A missing schedule or template only logs a
        // message, leaving this RSGuiText attached but without SetUpInfo.
        Schedule pRem = SingleTon.Brother.GetCurrentSchedule();
        if (pRem != null)
        {
            if (pRem.m_pScheduleTemplate != null)
            {
                string szName = pRem.m_pScheduleTemplate.m_szName;

                // The name uses the same brown style colour and centre anchor as the caption above
                // it.
                pGuiText.SetUpInfo((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 102,
                                        m_pGameObject,
                                        szName,
                                        null,
                                        TextAnchor.MiddleCenter,
                                        popStyle.normal.textColor);
            }
            else
            {
                UnityEngine.Debug.Log(StringData.GetStringData(StringData.UIBrotherDisplay_51));
            }
        }
        else
        {
            UnityEngine.Debug.Log(StringData.GetStringData(StringData.UIBrotherDisplay_52));
        }

        // Each result row has a left (label) and right (value) CRect, and all of them share the
        // text group rect. These assignments must come before SetGuitextureSizeCRect binds the
        // rects to the texts below.
        m_prectEventL.GroupRect = m_pScheduleResultGroupCRect_Text;
        m_prectEventR.GroupRect = m_pScheduleResultGroupCRect_Text;

        m_prectMissionL.GroupRect = m_pScheduleResultGroupCRect_Text;
        m_prectMissionR.GroupRect = m_pScheduleResultGroupCRect_Text;

        m_prectExpL.GroupRect = m_pScheduleResultGroupCRect_Text;
        m_prectExpR.GroupRect = m_pScheduleResultGroupCRect_Text;

        m_prectMoneyL.GroupRect = m_pScheduleResultGroupCRect_Text;
        m_prectMoneyR.GroupRect = m_pScheduleResultGroupCRect_Text;

        m_prectItemL.GroupRect = m_pScheduleResultGroupCRect_Text;
        m_prectItemR.GroupRect = m_pScheduleResultGroupCRect_Text;

        // The five rows step down by 0.04 in y, from 0.64 to 0.48. Each label is left-anchored,
        // and its value, created later at the same position, is right-anchored, so the label and
        // value share one line.
        GameObject rsGameObjectText3 = m_pResultRSGuiMgr.CreateGuiObject((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 103,
                                                                    "ScheduleResultText3",
                                                                    new Vector3(0.518f,
                                                                                0.64f,
                                                                                1f));
        pGuiText = rsGameObjectText3.AddComponent<RSGuiText>();
        // Unlike the frames and header texts, which pass m_pGameObject, each row text passes its
        // own GameObject as the second argument.
        pGuiText.SetUpInfo((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 103,
                                rsGameObjectText3,
                                StringData.GetStringData(StringData.UIBrotherDisplay_41),
                                null,
                                TextAnchor.MiddleLeft,
                                popStyle.normal.textColor);
        // Binds the label to the row's left rect. The matching value at depth offset 1031 uses
        // m_prectEventR.
        pGuiText.SetGuitextureSizeCRect(m_prectEventL);

        GameObject rsGameObjectText4 = m_pResultRSGuiMgr.CreateGuiObject((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 104,
                                                                        "ScheduleResultText4",
                                                                        new Vector3(0.518f,
                                                                                    0.6f,
                                                                                    1f));
        pGuiText = rsGameObjectText4.AddComponent<RSGuiText>();
        pGuiText.SetUpInfo((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 104,
                                    rsGameObjectText4,
                                    StringData.GetStringData(StringData.UIBrotherDisplay_42),
                                    null,
                                    TextAnchor.MiddleLeft,
                                    popStyle.normal.textColor);
        pGuiText.SetGuitextureSizeCRect(m_prectMissionL);

        GameObject rsGameObjectText5 = m_pResultRSGuiMgr.CreateGuiObject((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 105,
                                                                        "ScheduleResultText5",
                                                                        new Vector3(0.518f,
                                                                                    0.56f,
                                                                                    1f));
        pGuiText = rsGameObjectText5.AddComponent<RSGuiText>();
        pGuiText.SetUpInfo((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 105,
                                    rsGameObjectText5,
                                    StringData.GetStringData(StringData.UIBrotherDisplay_43),
                                    null,
                                    TextAnchor.MiddleLeft,
                                    popStyle.normal.textColor);
        pGuiText.SetGuitextureSizeCRect(m_prectExpL);

        GameObject rsGameObjectText6 = m_pResultRSGuiMgr.CreateGuiObject((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 106,
                                                                        "ScheduleResultText6",
                                                                        new Vector3(0.518f,
                                                                                    0.52f,
                                                                                    1f));
        pGuiText = rsGameObjectText6.AddComponent<RSGuiText>();
        pGuiText.SetUpInfo((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 106,
                                    rsGameObjectText6,
                                    StringData.GetStringData(StringData.UIBrotherDisplay_44),
                                    null,
                                    TextAnchor.MiddleLeft,
                                    popStyle.normal.textColor);
        pGuiText.SetGuitextureSizeCRect(m_prectMoneyL);

        GameObject rsGameObjectText7 = m_pResultRSGuiMgr.CreateGuiObject((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 107,
                                                                        "ScheduleResultText7",
                                                                        new Vector3(0.518f,
                                                                                    0.48f,
                                                                                    1f));
        pGuiText = rsGameObjectText7.AddComponent<RSGuiText>();
        pGuiText.SetUpInfo((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 107,
                                    rsGameObjectText7,
                                    StringData.GetStringData(StringData.UIBrotherDisplay_45),
                                    null,
                                    TextAnchor.MiddleLeft,
                                    popStyle.normal.textColor);
        pGuiText.SetGuitextureSizeCRect(m_prectItemL);

        // [イベント回数表示]
        GameObject rsGameObjectText31 = m_pResultRSGuiMgr.CreateGuiObject((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 1031,
                                                                        "pScheduleResultText3_text",
                                                                        new Vector3(0.518f,
                                                                                    0.64f,
                                                                                    1f));
        pGuiText = rsGameObjectText31.AddComponent<RSGuiText>();
        // Event, mission, experience and item values come from MyChar's schedule result. They are
        // rendered with plain ToString, so no digit grouping is applied.
        pGuiText.SetUpInfo((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 1031,
                                    rsGameObjectText31,
                                    SingleTon.MyChar.m_ScheduleResult.m_wEventCount.ToString(),
                                    null,
                                    TextAnchor.MiddleRight,
                                    popStyle.normal.textColor);
        // Each value's depth offset is its label's offset with a trailing 1, for example 103 and
        // 1031, which keeps values separate from the labels' range.
        pGuiText.SetGuitextureSizeCRect(m_prectEventR);

        // [クエスト回数表示]
        GameObject rsGameObjectText41 = m_pResultRSGuiMgr.CreateGuiObject((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 1041,
                                                                        "pScheduleResultText4_text",
                                                                        new Vector3(0.518f,
                                                                                    0.6f,
                                                                                    1f));
        pGuiText = rsGameObjectText41.AddComponent<RSGuiText>();
        pGuiText.SetUpInfo((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 1041,
                                    rsGameObjectText41,
                                    SingleTon.MyChar.m_ScheduleResult.m_wMissionCount.ToString(),
                                    null,
                                    TextAnchor.MiddleRight,
                                    popStyle.normal.textColor);
        pGuiText.SetGuitextureSizeCRect(m_prectMissionR);

        // [経験値表示]
        GameObject rsGameObjectText51 = m_pResultRSGuiMgr.CreateGuiObject((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 1051,
                                                                        "pScheduleResultText5_text",
                                                                        new Vector3(0.518f,
                                                                                    0.56f,
                                                                                    1f));
        pGuiText = rsGameObjectText51.AddComponent<RSGuiText>();
        // Experience is shown raw, unlike money just below.
        pGuiText.SetUpInfo((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 1051,
                                    rsGameObjectText51,
                                    SingleTon.MyChar.m_ScheduleResult.m_dwExp.ToString(),
                                    null,
                                    TextAnchor.MiddleRight,
                                    popStyle.normal.textColor);
        pGuiText.SetGuitextureSizeCRect(m_prectExpR);

        // [獲得ケイン表示]
        GameObject rsGameObjectText61 = m_pResultRSGuiMgr.CreateGuiObject((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 1061,
                                                                        "pScheduleResultText6_text",
                                                                        new Vector3(0.518f,
                                                                                    0.52f,
                                                                                    1f));
        pGuiText = rsGameObjectText61.AddComponent<RSGuiText>();
        // Money is the only result value formatted through CalGoldComma.
        string szMoney = GlobalData.CalGoldComma(SingleTon.MyChar.m_ScheduleResult.m_dwMoney);
        pGuiText.SetUpInfo((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 1061,
                                    rsGameObjectText61,
                                    szMoney,
                                    null,
                                    TextAnchor.MiddleRight,
                                    popStyle.normal.textColor);
        pGuiText.SetGuitextureSizeCRect(m_prectMoneyR);

        // [獲得アイテム表示]
        GameObject rsGameObjectText71 = m_pResultRSGuiMgr.CreateGuiObject((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 1071,
                                                                        "pScheduleResultText7_text",
                                                                        new Vector3(0.518f,
                                                                                    0.48f,
                                                                                    1f));
        pGuiText = rsGameObjectText71.AddComponent<RSGuiText>();
        pGuiText.SetUpInfo((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 1071,
                                    rsGameObjectText71,
                                    SingleTon.MyChar.m_ScheduleResult.m_bItemCount.ToString(),
                                    null,
                                    TextAnchor.MiddleRight,
                                    popStyle.normal.textColor);
        // This is the last result row. The status block below uses separate rects bound to the
        // texture group as well as the text group.
        pGuiText.SetGuitextureSizeCRect(m_prectItemR);


        // Value texts use the text group and bars use the texture group. The Angel, Devil, full
        // Angel/Devil, wing and increase-stat rects are prepared here for the calls at the end of
        // the method.
        m_rectHappyValue.GroupRect = m_pScheduleResultGroupCRect_Text;    
        m_rectHappyBar.GroupRect = m_pScheduleResultGroupCRect_Texture;

        m_rectAnnoyValue.GroupRect = m_pScheduleResultGroupCRect_Text;
        m_rectAnnoyBar.GroupRect = m_pScheduleResultGroupCRect_Texture;

        m_rectAttackPwrValue.GroupRect = m_pScheduleResultGroupCRect_Text;
        m_rectAttackPwrBar.GroupRect = m_pScheduleResultGroupCRect_Texture;

        m_rectAngelValue.GroupRect = m_pScheduleResultGroupCRect_Text;
        m_rectAngelBar.GroupRect = m_pScheduleResultGroupCRect_Texture;

        m_rectDevilValue.GroupRect = m_pScheduleResultGroupCRect_Text;
        m_rectDevilBar.GroupRect = m_pScheduleResultGroupCRect_Texture;

        m_rectFullAngelValue.GroupRect = m_pScheduleResultGroupCRect_Text;
        m_rectFullAngelBar.GroupRect = m_pScheduleResultGroupCRect_Texture;

        m_rectFullDevilValue.GroupRect = m_pScheduleResultGroupCRect_Text;
        m_rectFullDevilBar.GroupRect = m_pScheduleResultGroupCRect_Texture;

        m_rectAngelDevilWing.GroupRect = m_pScheduleResultGroupCRect_Texture;
        m_rectAngelDevilIncreaseStat1.GroupRect = m_pScheduleResultGroupCRect_Text;
        m_rectAngelDevilIncreaseStat2.GroupRect = m_pScheduleResultGroupCRect_Text;

        // [幸運ソルホブ％値1]
        GameObject rsGameObjectText1 = m_pResultRSGuiMgr.CreateGuiObject((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 108,
                                                                        "BrotherStatusText1",
                                                                        new Vector3(0f, 0f, 0f));
        pGuiText = rsGameObjectText1.AddComponent<RSGuiText>();
        // Stats are shown halved as percentages: m_wHappy 150 gives "75%".
        pGuiText.SetUpInfo((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 108,
                                    rsGameObjectText1,
                                    (SingleTon.m_Brother.m_BrotherInfo.m_wHappy / 2) + "%",
                                    null,
                                    TextAnchor.MiddleCenter,
                                    m_colorPercentText);
        // This text is created at the origin, and its only other placement input here is
        // m_rectHappyValue.
        pGuiText.SetGuitextureSizeCRect(m_rectHappyValue);

        // [ネクトル％値1]
        GameObject rsGameObjectText21 = m_pResultRSGuiMgr.CreateGuiObject((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 111,
                                                                        "BrotherStatusText4",
                                                                        new Vector3(0.54f,
                                                                                    0.338f,
                                                                                    3f));
        pGuiText = rsGameObjectText21.AddComponent<RSGuiText>();
        pGuiText.SetUpInfo((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 111,
                                    rsGameObjectText21,
                                    (SingleTon.m_Brother.m_BrotherInfo.m_wAnnoy / 2) + "%",
                                    null,
                                    TextAnchor.MiddleCenter,
                                    m_colorPercentText);
        pGuiText.SetGuitextureSizeCRect(m_rectAnnoyValue);

        // [フット％値1]
        GameObject rsGameObjectText31_1 = m_pResultRSGuiMgr.CreateGuiObject((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 109,
                                                                        "BrotherStatusText2",
                                                                        new Vector3(0.782f,
                                                                                    0.201f,
                                                                                    3f));
        pGuiText = rsGameObjectText31_1.AddComponent<RSGuiText>();
        // Attack power uses depth offset 109 and annoy uses 111, so creation order here differs
        // from depth order.
        pGuiText.SetUpInfo((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 109,
                                    rsGameObjectText31_1,
                                    (SingleTon.m_Brother.m_BrotherInfo.m_wAtkPwr / 2) + "%",
                                    null,
                                    TextAnchor.MiddleCenter,
                                    m_colorPercentText);
        pGuiText.SetGuitextureSizeCRect(m_rectAttackPwrValue);

        // [幸運ソルホブ視覚BG1]
        GameObject rsGameObjectText12 = m_pResultRSGuiMgr.CreateGuiObject((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 6,
                                                                        "BrotherStatusBG1",
                                                                        new Vector3(0.82f,
                                                                                    0.227f,
                                                                                    2f));
        pGuiBG = rsGameObjectText12.AddComponent<RSGuiBG>();
        pGuiBG.SetUpInfo((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 6,
                                    m_pGameObject,
                                    (UnityEngine.Texture)AssetBundleModule.Load("UI/Main_UI/Frame_schedule_bar201", typeof(UnityEngine.Texture)),
                                    new UnityEngine.Rect(0f, 0f, GlobalData.CalScreenWidth(61), GlobalData.CalScreenHeight(14)));
        // Bar width scales linearly, reaching the full 61 design pixels at a stat of 200. m_wHappy
        // 100 gives 30.5 before screen scaling. WidthPercent carries the same ratio, here stored
        // negated.
        pGuiBG.m_pGUITexture.pixelInset = new UnityEngine.Rect(0f, 0f, GlobalData.CalScreenWidth(((float)SingleTon.m_Brother.m_BrotherInfo.m_wHappy / 200f * 61f)), GlobalData.CalScreenHeight(14f));
        m_rectHappyBar.WidthPercent = -(float)SingleTon.m_Brother.m_BrotherInfo.m_wHappy / 200f;
        pGuiBG.SetGuitextureSizeCRect(m_rectHappyBar);

        // [ネクトルゲージ］BG1
        GameObject rsGameObject12_1_1 = m_pResultRSGuiMgr.CreateGuiObject((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 9,
                                                                    "BrotherStatusBG4",
                                                                    new Vector3(0.82f,
                                                                                0.227f,
                                                                                2f));
        pGuiBG = rsGameObject12_1_1.AddComponent<RSGuiBG>();
        // This bar is placed at the same position as the happy bar, with a different texture and
        // depth offset 9 instead of 6.
        pGuiBG.SetUpInfo((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 9,
                                    m_pGameObject,
                                    (UnityEngine.Texture)AssetBundleModule.Load("UI/Main_UI/Frame_schedule_bar202", typeof(UnityEngine.Texture)),
                                    new UnityEngine.Rect(0f, 0f, GlobalData.CalScreenWidth(61), GlobalData.CalScreenHeight(14)));
        pGuiBG.m_pGUITexture.pixelInset = new UnityEngine.Rect(0f, 0f, GlobalData.CalScreenWidth(SingleTon.m_Brother.m_BrotherInfo.m_wAnnoy / 200f * 61f), GlobalData.CalScreenHeight(14f));
        // m_wAnnoy 100 gives WidthPercent 0.5, matching the 30.5 px inset set just above.
        m_rectAnnoyBar.WidthPercent = (float)SingleTon.m_Brother.m_BrotherInfo.m_wAnnoy / 200.0f;
        pGuiBG.SetGuitextureSizeCRect(m_rectAnnoyBar);

        
        // [フット視覚BG1]
        GameObject rsGameObjectText13 = m_pResultRSGuiMgr.CreateGuiObject((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 7,
                                                                        "BrotherStatusBG2",
                                                                        new Vector3(0.82f,
                                                                                    0.186f,
                                                                                    2f));
        pGuiBG = rsGameObjectText13.AddComponent<RSGuiBG>();
        pGuiBG.SetUpInfo((short)RSGUI_DEPTH.SCHEDULE_RESULT_START_DEPTH + 7,
                                    m_pGameObject,
                                    (UnityEngine.Texture)AssetBundleModule.Load("UI/Main_UI/Frame_schedule_bar201", typeof(UnityEngine.Texture)),
                                    new UnityEngine.Rect(0f, 0f, GlobalData.CalScreenWidth(61), GlobalData.CalScreenHeight(14)));
        // Same scale as the other bars: m_wAtkPwr 50 gives 15.25 px before screen scaling and
        // WidthPercent 0.25.
        pGuiBG.m_pGUITexture.pixelInset = new UnityEngine.Rect(0f, 0f, GlobalData.CalScreenWidth(SingleTon.m_Brother.m_BrotherInfo.m_wAtkPwr / 200f * 61f), GlobalData.CalScreenHeight(14f));
        m_rectAttackPwrBar.WidthPercent = (float)SingleTon.m_Brother.m_BrotherInfo.m_wAtkPwr / 200.0f;
        pGuiBG.SetGuitextureSizeCRect(m_rectAttackPwrBar);

        // These run only after every group rect above has been assigned, including the Angel,
        // Devil and wing rects.
        OnViewResultBeBrother_makeAngelDevilGage();
        OnChangeBrotherStatusText();
    }

    public void OnViewTalkPopup()
    {
        // Lowers the global GUI flag, then turns UnityEngine.GUI.enabled back on, so the controls
        // drawn below still respond to input.
        GlobalData.g_flagGUIEnabled = false; // GUI Disable

        UnityEngine.GUI.enabled = true;
        // All rects below are relative to m_RectTalkPopupArea and clipped to it. The EndGroup at
        // the end must be reached on every path.
        UnityEngine.GUI.BeginGroup(m_RectTalkPopupArea);
        UnityEngine.GUI.DrawTexture(m_RectTalkPopup, m_TexTalkPopup);
        UnityEngine.GUI.Label(m_RectTalkPopupTitle, StringData.GetStringData(StringData.UIBrotherDisplay_6), GlobalData.GetGUIStyle(eGUIStyle.Text20));

        // m_nTalkDepth picks the page. At 0 the page shows three fixed topics, and at 1 it shows
        // the two choices held in m_szTalkSel1 and m_szTalkSel2. At 2 it closes the menu, and any
        // other value draws only the title and the close button.
        switch (m_nTalkDepth)
        {
            case 0:
                // GUI.Button returns true only on the pass that handles the click, so each branch
                // runs once per click. It plays the sound, stores the choice, then hands the same
                // index to OnSetTalkText.
                if (UnityEngine.GUI.Button(m_RectTalkPopupBtn1, StringData.GetStringData(StringData.UIBrotherDisplay_7), GlobalData.GetGUIStyle(eGUIStyle.Menu1)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eDefaultFX.FX_BUTTON_02);
                    m_nFirstTalkType = 0;
                    // At this depth the index stored and passed is 0, 1 or 2, one per button.
                    OnSetTalkText(m_nFirstTalkType);
                }

                if (UnityEngine.GUI.Button(m_RectTalkPopupBtn2, StringData.GetStringData(StringData.UIBrotherDisplay_8), GlobalData.GetGUIStyle(eGUIStyle.Menu1)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eDefaultFX.FX_BUTTON_02);
                    m_nFirstTalkType = 1;
                    OnSetTalkText(m_nFirstTalkType);
                }

                if (UnityEngine.GUI.Button(m_RectTalkPopupBtn3, StringData.GetStringData(StringData.UIBrotherDisplay_9), GlobalData.GetGUIStyle(eGUIStyle.Menu1)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eDefaultFX.FX_BUTTON_02);
                    m_nFirstTalkType = 2;
                    OnSetTalkText(m_nFirstTalkType);
                }
                break;

            case 1:
                // These labels are strings prepared outside this method. The choice is stored as 0
                // or 1 in m_nSecondTalkTYpe, and OnSetTalkText again receives only the index, the
                // same way as at depth 0.
                if (UnityEngine.GUI.Button(m_RectTalkPopupBtn1, m_szTalkSel1, GlobalData.GetGUIStyle(eGUIStyle.Menu1)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eDefaultFX.FX_BUTTON_02);
                    m_nSecondTalkTYpe = 0;
                    OnSetTalkText(m_nSecondTalkTYpe);
                }

                if (UnityEngine.GUI.Button(m_RectTalkPopupBtn2, m_szTalkSel2, GlobalData.GetGUIStyle(eGUIStyle.Menu1)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eDefaultFX.FX_BUTTON_02);
                    m_nSecondTalkTYpe = 1;
                    OnSetTalkText(m_nSecondTalkTYpe);
                }
                break;
            case 2:
                // Called while the group is still open, before the close button is drawn on this
                // pass.
                OnCloseTalkMenu();
                break;
        }

        // The close button is drawn on every page. It only plays the sound and sets
        // m_nTalkPopupStatus to 2; this method does nothing else with that value.
        if (UnityEngine.GUI.Button(m_RectTalkPopupCloseBtn, StringData.GetStringData(StringData.LoginMain_20), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eDefaultFX.FX_BUTTON_02);
            m_nTalkPopupStatus = 2;
        }

        // Pairs with the BeginGroup above and runs on every page, including the one that calls
        // OnCloseTalkMenu.
        UnityEngine.GUI.EndGroup();
    }

    // 종료 팝업
    private void OnViewExitPopup()
    {
        // Same setup as the talk popup: the global flag is lowered and GUI.enabled is forced on
        // for the buttons below.
        GlobalData.g_flagGUIEnabled = false; // GUI Disable

        UnityEngine.GUI.enabled = true;
        UnityEngine.GUI.BeginGroup(m_RectExitPopupArea);
        UnityEngine.GUI.DrawTexture(m_RectExitPopup, m_TexPopup);
        UnityEngine.GUI.Label(m_RectExitPopupTitle, StringData.GetStringData(StringData.Friend_0), GlobalData.GetGUIStyle(eGUIStyle.Text20));
        UnityEngine.GUI.Label(m_RectExitText, StringData.GetStringData(StringData.UIBrotherDisplay_10), GlobalData.GetGUIStyle(eGUIStyle.Text1));

        // Quit button. It signs out through RSGPlusBinding and GamePlus first, then plays the
        // sound and ends the application.
        if (UnityEngine.GUI.Button(m_RectExitPopupBtn1, StringData.GetStringData(StringData.UIBrotherDisplay_11), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
        {
            RSGPlusBinding.gplus_logOut();
            gameplus.ExitGamePlus();
            // The sound request is made just before the application is told to end.
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eDefaultFX.FX_BUTTON_02);

            // 게임종료
            if (GlobalData.g_SystemInfo.IsPcFlatform())
            {
                UnityEngine.Application.Quit();
            }
            else
            {                
                // Process.Kill ends the process at once, without Unity's normal shutdown, while
                // Application.Quit is used on PC.
                Process.GetCurrentProcess().Kill();
            }
        }

        // Logout button. It closes open UIs, sends the logout request, clears saved account and
        // world info, drops the sockets, destroys the singleton, deletes all UI, then loads the
        // PreLoad scene.
        if (UnityEngine.GUI.Button(m_RectExitPopupBtn2, StringData.GetStringData(StringData.LoginMain_17), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
        {
            // Each UI type is looked up separately and destroyed only if present. Eight types are
            // handled this way.
            FCNGUIBase bGUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
            if (bGUI != null)
            {
                // Object.Destroy defers removal until the end of the current frame, so these
                // objects still exist for the rest of this pass.
                UnityEngine.Object.Destroy(bGUI.gameObject);
            }

            bGUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_SisterAngelDevilSelectionUI);
            if (bGUI != null)
            {
                UnityEngine.Object.Destroy(bGUI.gameObject);
            }

            bGUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk);
            if (bGUI != null)
            {
                UnityEngine.Object.Destroy(bGUI.gameObject);
            }

            bGUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_CashItemList);
            if (bGUI != null)
            {
                UnityEngine.Object.Destroy(bGUI.gameObject);
            }

            bGUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_LuckyCard);
            if (bGUI != null)
            {
                UnityEngine.Object.Destroy(bGUI.gameObject);
            }

            bGUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_PopUp);
            if (bGUI != null)
            {
                UnityEngine.Object.Destroy(bGUI.gameObject);
            }

            bGUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Mission);
            if (bGUI != null)
            {
                UnityEngine.Object.Destroy(bGUI.gameObject);
            }

            bGUI = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_Schedule);
            if (bGUI != null)
            {
                UnityEngine.Object.Destroy(bGUI.gameObject);
            }

            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eDefaultFX.FX_BUTTON_02);

            // The logout request is sent before either socket is disconnected below.
            SingleTon.MyChar.SendCS_MY_LOGOUT_REQ();
            // Clears the account and world information kept in the local file.
            GlobalData.g_LocalFile.ClearAccountNWorldInfo();                    

            // Resets the popup state to 0, while the third button sets it to 2.
            m_nPopupStatus1 = 0;

            // The auth socket may already be null. When present, it is disconnected, the reference
            // is dropped and its connected flag is cleared together, so the three stay consistent.
            if (SingleTon.MyChar.m_AuthSock != null)
            {
                SingleTon.MyChar.m_AuthSock.ServerDisConnect();

                SingleTon.MyChar.m_AuthSock = null;

                SingleTon.MyChar.m_flagAuthServerConnect = false;
            }
            
            // The main socket has no null check, unlike the auth socket above.
            SingleTon.MyChar.m_Sock.ServerDisConnect();

            // The GameObject is captured before OnRemoveCharacter, so the same object is destroyed
            // afterwards whatever that call changes. DestroyImmediate removes it at once, not at
            // frame end.
            UnityEngine.GameObject pObject = SingleTon.Instance.gameObject;
            SingleTon.OnRemoveCharacter();
            UnityEngine.Object.DestroyImmediate(pObject);

            // Deletes every UI through UIManager after the singleton is gone and before assets are
            // unloaded.
            UIManager.OnDeleteAll();

			// Unused assets are unloaded and a collection is forced both before and after the
			// scene-load request, all within this one click.
			UnityEngine.Resources.UnloadUnusedAssets();
            System.GC.Collect();

            // Loads the PreLoad scene by name after the session has been torn down.
            UnityEngine.Application.LoadLevel("PreLoad");

            UnityEngine.Resources.UnloadUnusedAssets();
            System.GC.Collect();

            // A second sign-out, made after the scene-load request. The quit path makes the same
            // call before ending.
            RSGPlusBinding.gplus_logOut();
        }

        // Cancel only plays the sound and sets m_nPopupStatus1 to 2; nothing is destroyed or
        // disconnected.
        if (UnityEngine.GUI.Button(m_RectExitPopupBtn3, StringData.GetStringData(StringData.UIBrotherDisplay_12), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay((ushort)eDefaultFX.FX_BUTTON_02);
            m_nPopupStatus1 = 2;
        }

        // Reached on every path, including after the logout sequence, so BeginGroup stays paired.
        UnityEngine.GUI.EndGroup();
    }
}
