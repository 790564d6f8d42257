/*
 * Shows a gift popup in two stages: three identical present buttons the player picks from, then,
 * once an obtained item is supplied, that item's icon, name, level and stat text. Picking a slot
 * and pressing accept sends a random-box use request built from SackInventory, CurInvenItem and
 * the slot index. The popup does not change stage by itself; it waits for GotItem to be set,
 * normally through setGotItem. Awake loads textures, lays out rects on an 800x480 reference scaled
 * by GlobalData, and hides the popup, and a non-null GotItem, SackInventory or CurInvenItem shows
 * it again.
 */
using UnityEngine;
using System;

public class GiftSelectionUI : FCPopUpUI
{
    /// <summary>
    /// Chooses which title texture and celebration string the EPUT setter loads.
    /// </summary>
    public enum ePopUpType
    {
        ePUT_LevelUpPresent = 0,
        ePUT_ChristmasPresent
    }

    /// <summary>
    /// Present slot chosen in the first stage; eSI_None keeps the accept and cancel buttons hidden,
    /// and the other values minus one give the slot index sent with the request.
    /// </summary>
    private enum eSelectItem
    {
        eSI_None = 0,
        eSI_First,
        eSI_Second,
        eSI_Third
    }

    /// <summary>
    /// Button style shared by all three present slots; they use one background icon, so the slots
    /// look alike and differ only in position.
    /// </summary>
    private GUIStyle m_styleOutLine;

    /// <summary>
    /// Seconds m_fCurTime may reach in OnFixedUpdate before the popup destroys itself.
    /// </summary>
    public float m_fLifeTime = 10.0f;

    private Texture2D m_TexItemCursor;
    private Texture2D m_TexPopup;
    private Texture2D m_TexLevelUpItemPopupTitle;

    /// <summary>
    /// Full-area group rect; the rects after it are in this area's 800x480 reference coordinates,
    /// scaled to the screen in Awake.
    /// </summary>
    private Rect m_RectLevelUpItemPopupArea;
    private Rect m_RectLevelUpItemPopup;
    private Rect m_RectLevelUpItemPopupTitle;
    private Rect m_RectLevelUpItemText;
    private Rect m_RectLevelUpItemPopupBtn1;

    /// <summary>
    /// Accept and cancel buttons of the selection stage; Btn3 and Btn4 share one rect because only
    /// one stage is drawn in a call.
    /// </summary>
    private Rect m_RectLevelUpItemPopupBtn2;
    private Rect m_RectLevelUpItemPopupBtn3;

    private Rect m_RectLevelUpItem1;
    private Rect m_RectLevelUpItem2;
    private Rect m_RectLevelUpItem3;

    /// <summary>
    /// Confirm button of the result stage.
    /// </summary>
    private Rect m_RectLevelUpItemPopupBtn4;

    /// <summary>
    /// Result-stage layout: item icon, name, level, power text and stat text.
    /// </summary>
    private Rect m_RectLevelUpItemPopupItemIcon;
    private Rect m_RectLevelUpItemPopupItemInfo1;
    private Rect m_RectLevelUpItemPopupItemInfo2;
    private Rect m_RectLevelUpItemPopupItemInfo3;
    private Rect m_RectLevelUpItemPopupItemInfo4;

    /// <summary>
    /// Kept across OnGUI calls so the cursor and the accept and cancel buttons stay visible after
    /// the frame of the click.
    /// </summary>
    private eSelectItem m_eSelecItem = eSelectItem.eSI_None;
    private string m_szCelebration;
    /// <summary>
    /// Default matches the type Awake applies when no title texture has been loaded yet.
    /// </summary>
    private ePopUpType m_ePUT = ePopUpType.ePUT_ChristmasPresent;

    /// <summary>
    /// Gates the lifetime countdown in OnFixedUpdate; it starts false.
    /// </summary>
    private bool m_bDestroy = false;
    public float m_fCurTime;

    private Inventory m_pSackInventory;
    private Item m_pCurInvenItem;
    private Item m_pCurGotItem;

    /// <summary>
    /// Setting the type also loads the title texture and celebration string, so assigning it before
    /// Awake runs makes Awake keep that choice instead of applying the Christmas default.
    /// </summary>
    public ePopUpType EPUT
    {
        get { return m_ePUT; }
        set
        {
            m_ePUT = value;
            switch (m_ePUT)
            {
                case ePopUpType.ePUT_LevelUpPresent:
                    m_TexLevelUpItemPopupTitle = (Texture2D)AssetBundleModule.Load("UI/Frame_Top_Level up", typeof(Texture2D));
                    m_szCelebration = StringData.GetStringData(StringData.UIBrotherDisplay_31);
                    break;
                case ePopUpType.ePUT_ChristmasPresent:
                    m_TexLevelUpItemPopupTitle = (Texture2D)AssetBundleModule.Load("UI/Frame_Top_SanTa Present", typeof(Texture2D));
                    m_szCelebration = StringData.GetStringData(StringData.GiftSelectionUI_0);
                    break;
            }
        }
    }

    /// <summary>
    /// The received item; a non-null value switches OnGUI to the result stage and re-enables the
    /// popup.
    /// </summary>
    public Item GotItem
    {
        get { return m_pCurGotItem; }
        set
        {
            m_pCurGotItem = value;
            if (m_pCurGotItem != null)
                UpdateEnabled(true);
        }
    }

    /// <summary>
    /// Container whose ID goes into the random-box request, so it must be set before accept is
    /// pressed; a non-null value re-enables the popup.
    /// </summary>
    public Inventory SackInventory
    {
        get { return m_pSackInventory; }
        set
        {
            m_pSackInventory = value;
            if (m_pSackInventory != null)
                UpdateEnabled(true);
        }
    }

    /// <summary>
    /// The random-box item being opened; its ID and inventory position go into the request, so it
    /// must be set before accept is pressed.
    /// </summary>
    public Item CurInvenItem
    {
        get { return m_pCurInvenItem; }
        set
        {
            m_pCurInvenItem = value;
            if (m_pCurInvenItem != null)
                UpdateEnabled(true);
        }
    }

    /// <summary>
    /// Looks the received item up by ID in the sack inventory and shows it. Returns true whenever a
    /// sack inventory is set, even if the lookup gives null, in which case GotItem's setter leaves
    /// the popup as it was; with no sack inventory the popup is destroyed and false returned.
    /// </summary>
    public bool setGotItem(uint dwItemID)
    {
        if (m_pSackInventory != null)
        {
            Item item = m_pSackInventory.GetItem(dwItemID);
            GotItem = item;
            return true;
        }

        Destroy();
        return false;
    }

    protected override void Awake()
    {
        base.Awake();

        // Applies the Christmas default only if EPUT was not assigned earlier.
        if (m_TexLevelUpItemPopupTitle == null)
            EPUT = ePopUpType.ePUT_ChristmasPresent;

        if (m_styleOutLine == null)
        {
            m_styleOutLine = new GUIStyle();
            m_styleOutLine.normal.background = (Texture2D)AssetBundleModule.Load("UI/Icon/Icon_RandomPresent", typeof(Texture2D));
        }

        if (m_TexItemCursor == null)
        {
            m_TexItemCursor = (Texture2D)AssetBundleModule.Load("UI/selectcursor", typeof(Texture2D));
        }

        if (m_TexPopup == null)
        {
            m_TexPopup = (Texture2D)AssetBundleModule.Load("UI/Mission/Frame_Popup_01" + StringData.GetSizeOfScreenAddTailName(), typeof(Texture2D));
        }

        // Every coordinate is in the 800x480 reference space and converted by CalScreenWidth and
        // CalScreenHeight, so the layout scales with the screen.
        m_RectLevelUpItemPopupArea = new Rect(GlobalData.CalScreenWidth(0), GlobalData.CalScreenHeight(0), GlobalData.CalScreenWidth(800), GlobalData.CalScreenHeight(480));
        m_RectLevelUpItemPopup = new Rect(GlobalData.CalScreenWidth(222), GlobalData.CalScreenHeight(102), GlobalData.CalScreenWidth(355), GlobalData.CalScreenHeight(277));
        m_RectLevelUpItemPopupTitle = new Rect(GlobalData.CalScreenWidth(238), GlobalData.CalScreenHeight(110), GlobalData.CalScreenWidth(105), GlobalData.CalScreenHeight(27));
        m_RectLevelUpItemText = new Rect(GlobalData.CalScreenWidth(222), GlobalData.CalScreenHeight(157), GlobalData.CalScreenWidth(355), GlobalData.CalScreenHeight(50));
        m_RectLevelUpItemPopupBtn1 = new Rect(GlobalData.CalScreenWidth(272), GlobalData.CalScreenHeight(325), GlobalData.CalScreenWidth(66), GlobalData.CalScreenHeight(33));
        m_RectLevelUpItemPopupBtn2 = new Rect(GlobalData.CalScreenWidth(347), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(40));
        m_RectLevelUpItemPopupBtn3 = new Rect(GlobalData.CalScreenWidth(449), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(40));

        m_RectLevelUpItem1 = new Rect(GlobalData.CalScreenWidth(272), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
        m_RectLevelUpItem2 = new Rect(GlobalData.CalScreenWidth(368), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
        m_RectLevelUpItem3 = new Rect(GlobalData.CalScreenWidth(469), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));

        m_RectLevelUpItemPopupItemIcon = new Rect(GlobalData.CalScreenWidth(255), GlobalData.CalScreenHeight(163), GlobalData.CalScreenWidth(64), GlobalData.CalScreenHeight(64));
        m_RectLevelUpItemPopupItemInfo1 = new Rect(GlobalData.CalScreenWidth(328), GlobalData.CalScreenHeight(160), GlobalData.CalScreenWidth(134), GlobalData.CalScreenHeight(25));
        m_RectLevelUpItemPopupItemInfo2 = new Rect(GlobalData.CalScreenWidth(478), GlobalData.CalScreenHeight(160), GlobalData.CalScreenWidth(60), GlobalData.CalScreenHeight(25));
        m_RectLevelUpItemPopupItemInfo3 = new Rect(GlobalData.CalScreenWidth(340), GlobalData.CalScreenHeight(182), GlobalData.CalScreenWidth(134), GlobalData.CalScreenHeight(25));
        m_RectLevelUpItemPopupItemInfo4 = new Rect(GlobalData.CalScreenWidth(475), GlobalData.CalScreenHeight(182), GlobalData.CalScreenWidth(134), GlobalData.CalScreenHeight(125));
        m_RectLevelUpItemPopupBtn4 = new Rect(GlobalData.CalScreenWidth(449), GlobalData.CalScreenHeight(320), GlobalData.CalScreenWidth(100), GlobalData.CalScreenHeight(40));

        GameObject goSelf = this.gameObject;
        // Resets the object's position and scale to zero; all drawing happens in OnGUI.
        goSelf.transform.position = new Vector3(0, 0, 0);
        goSelf.transform.localScale = new Vector3(0, 0, 0);

        // Starts hidden until one of the GotItem, SackInventory or CurInvenItem setters receives a
        // non-null value.
        UpdateEnabled(false);
        GlobalData.g_flagGUIEnabled = false;
    }

    protected void OnFixedUpdate()
    {
        // Counts time only while m_bDestroy is set and an item has been received; with the default
        // 10-second lifetime the popup is destroyed on the first tick after m_fCurTime passes 10.
        if (m_bDestroy && GotItem != null)
        {
            m_fCurTime += Time.deltaTime;
            if (m_fCurTime > m_fLifeTime)
            {
                Destroy();
            }
        }
    }

    protected void OnGUI()
    {
        if (SingleTon.MyChar.CheckGUIVisible() == false) return;

        // Only layout, mouse down and up, key down and repaint events are processed; any other
        // event type returns before drawing.
        if (Event.current.type.Equals(EventType.Layout) == false &&
            Event.current.type.Equals(EventType.mouseDown) == false &&
            Event.current.type.Equals(EventType.mouseUp) == false &&
            Event.current.type.Equals(EventType.keyDown) == false &&
            Event.current.type.Equals(EventType.repaint) == false)
        {
            return;
        }

        GUI.enabled = true;
        // Depth -10 draws this popup in front of GUI scripts with a higher depth value.
        GUI.depth = -10;

        GUI.BeginGroup(m_RectLevelUpItemPopupArea);

        // 팝업 윈도우
        GUI.DrawTexture(m_RectLevelUpItemPopup, m_TexPopup);

        // 타이틀
        GUI.DrawTexture(m_RectLevelUpItemPopupTitle, m_TexLevelUpItemPopupTitle);

        // Without a received item the selection stage is drawn; otherwise the result stage.
        if(m_pCurGotItem == null)
        {
            // 축하 문구
            GUI.Label(m_RectLevelUpItemText, m_szCelebration, GlobalData.GetGUIStyle(eGUIStyle.Text1));

            // [버튼] 아이템1
            if (GUI.Button(m_RectLevelUpItem1, "", m_styleOutLine))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                m_eSelecItem = eSelectItem.eSI_First;
            }

            // [버튼] 아이템2
            if (GUI.Button(m_RectLevelUpItem2, "", m_styleOutLine))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                m_eSelecItem = eSelectItem.eSI_Second;
            }

            // [버튼] 아이템3
            if (GUI.Button(m_RectLevelUpItem3, "", m_styleOutLine))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                m_eSelecItem = eSelectItem.eSI_Third;
            }

            // Drawn after the buttons so the cursor appears on top of the chosen slot.
            switch (m_eSelecItem)
            {
                case eSelectItem.eSI_First:
                    GUI.DrawTexture(m_RectLevelUpItem1, m_TexItemCursor);
                    break;
                case eSelectItem.eSI_Second:
                    GUI.DrawTexture(m_RectLevelUpItem2, m_TexItemCursor);
                    break;
                case eSelectItem.eSI_Third:
                    GUI.DrawTexture(m_RectLevelUpItem3, m_TexItemCursor);
                    break;
                default:
                    break;
            }

            // Accept and cancel appear only once a slot has been chosen.
            if (m_eSelecItem != eSelectItem.eSI_None)
            {
                // [버튼] 아이템 획득
                if (GUI.Button(m_RectLevelUpItemPopupBtn2, StringData.GetStringData(StringData.UIBrotherDisplay_33), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);

                    byte itemUseCount = 1;                  // 아이템 사용 개수
                    uint targetID = SingleTon.MyChar.m_dwObjectID;     // 타겟 오브젝트 ID
                    // Slot enum values start at 1, so eSI_First becomes index 0 and eSI_Third
                    // index 2.
                    int selectedIndex = (int)m_eSelecItem - 1;

                    // Needs SackInventory and CurInvenItem to be set. The popup stays in the
                    // selection stage after sending; the result view appears only when GotItem is
                    // assigned.
                    SingleTon.MyChar.SendCS_IM_USEITEM_RANDOMBOX_REQ(m_pSackInventory.m_dwID, m_pCurInvenItem.m_dwID
                        , m_pCurInvenItem.BInventoryPos, itemUseCount, (uint)targetID, (byte)(selectedIndex));
                }
                if (GUI.Button(m_RectLevelUpItemPopupBtn3, StringData.GetStringData(StringData.LoginMain_20), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
                {
                    GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                    Destroy();
                }
            }
        }
        else
        {
            // Loads the template's icon on demand the first time it is needed.
            if (m_pCurGotItem.m_pItemTemplate.m_sptIconTexture == null)
                m_pCurGotItem.m_pItemTemplate.OnIconLoad(m_pCurGotItem.m_pItemTemplate.m_szIconName);

            // 아이템 그림
            FCGUIExtendStatic.DrawTexture(m_RectLevelUpItemPopupItemIcon, m_pCurGotItem.m_pItemTemplate.m_sptIconTexture);

            // m_bData[0] picks the name colour: 1, 2 and 3 each get their own style, any other
            // value the Text20 style, the same mapping ItemChangedStatusUI uses for green, blue,
            // purple and white.
            if (m_pCurGotItem.m_bData[0] == 1)
                GUI.Label(m_RectLevelUpItemPopupItemInfo1, m_pCurGotItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text21));
            else if (m_pCurGotItem.m_bData[0] == 2)
                GUI.Label(m_RectLevelUpItemPopupItemInfo1, m_pCurGotItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text4));
            else if (m_pCurGotItem.m_bData[0] == 3)
                GUI.Label(m_RectLevelUpItemPopupItemInfo1, m_pCurGotItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text42));
            else
                GUI.Label(m_RectLevelUpItemPopupItemInfo1, m_pCurGotItem.m_szName, GlobalData.GetGUIStyle(eGUIStyle.Text20));

            GUI.Label(m_RectLevelUpItemPopupItemInfo2, "Lv." + m_pCurGotItem.m_pItemTemplate.m_wLevel, GlobalData.GetGUIStyle(eGUIStyle.Text20));

            GUI.Label(m_RectLevelUpItemPopupItemInfo3, m_pCurGotItem.m_szItemPowerInfo, GlobalData.GetGUIStyle(eGUIStyle.Text20));
            GUI.Label(m_RectLevelUpItemPopupItemInfo4, m_pCurGotItem.m_szItemStatInfo, GlobalData.GetGUIStyle(eGUIStyle.Text32));

            // [버튼] 확인
            if (GUI.Button(m_RectLevelUpItemPopupBtn4, StringData.GetStringData(StringData.LoginMain_17), GlobalData.GetGUIStyle(eGUIStyle.Btn1)))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                Destroy();
            }
        }

        GUI.EndGroup();

        // Resets GUI.enabled, which was forced true at the start of this call.
        GUI.enabled = false;
    }
}
