/*
 * Shows a popup comparing an item before and after a change: icon, enhance grade, coloured name,
 * level, power and stat text, per-line gap strings coloured by sign, then a fixed result line and
 * an OK button. Awake calls InitGUI, which builds the textures, registers the layout rects and
 * picks the colour styles. Callers supply both items through setItems or the two single setters,
 * and setItems then has the new item compute its gap text and copies it into local arrays. OnGUI
 * draws nothing until UpdatePossible sees the frame and both items, and the OK button destroys the
 * popup.
 */
using UnityEngine;

class ItemChangedStatusUI : FCPopUpUI
{
    //	popup 그림
    private UIComponent _ICS_img_Frame;
    private UIComponent _ICS_img_InnerFrame;
    private UIComponent _ICS_img_Title;
    private UIComponent _ICS_img_ItemBackGround;


    //	변화되는 아이템의 변화량을 나타낼것들
    private CRect _ICS_img_Item;
    private CRect _ICS_img_ItemEnchantGrade;
    private CRect _ICS_txt_ItemName;
    private CRect _ICS_txt_ItemLevel;
    private CRect _ICS_txt_ItemPower;
    private CRect _ICS_txt_ItemPowerGab;
    private CRect _ICS_txt_ItemStat;
    private CRect _ICS_txt_ItemStatGab;
    /// <summary>
    /// Per-line offset: its width and height are added to the gap-text position before each gap
    /// line is drawn.
    /// </summary>
    private CRect _ICS_rect_ItemIncreseLineGap;

    private CRect _ICS_txt_Result;
    private CRect _ICS_txt_Result_Success;

    /// <summary>
    /// Colour styles bound to eGUIStyle entries in InitGUI; OnGUI uses white, green, blue and
    /// purple for name grades 0 to 3, and yellow and red for rising and falling gap lines.
    /// </summary>
    private GUIStyle _style_PURPLE;

    private GUIStyle _style_BLUE;
    private GUIStyle _style_GREEN;
    private GUIStyle _style_WHITE;
    private GUIStyle _style_RED;
    private GUIStyle _style_YELLOW;

    private Item _preItem;
    private Item _nowItem;

    private UIComponent _ICS_btn_OK;

    /// <summary>
    /// Copies of the new item's gap strings, filled in setItems and drawn one per line in OnGUI.
    /// </summary>
    private string[] m_szItemPowerGapInfo;
    private string[] m_szItemStatGapInfo;

    /// <summary>
    /// Called from Awake; the frame component created here is one of the things UpdatePossible
    /// checks, so nothing draws before this runs.
    /// </summary>
    public void InitGUI()
    {
        _ICS_img_Frame = new UIComponent(UIName, "_ICS_img_Frame", UIComponent.UIType.RECT_TEXTURE, "UI/Shop/store_popup_01" + StringData.GetSizeOfScreenAddTailName(), UIManager.CommonUIRectManager);
        _ICS_img_InnerFrame = new UIComponent(UIName, "_ICS_img_InnerFrame", UIComponent.UIType.RECT_TEXTURE, "UI/Shop/store_popup_02", UIManager.CommonUIRectManager);
        _ICS_img_Title = new UIComponent(UIName, "_ICS_img_Title", UIComponent.UIType.RECT_TEXTURE, "UI/Frame_Top_Item reforging", UIManager.CommonUIRectManager);
        _ICS_img_ItemBackGround = new UIComponent(UIName, "_ICS_img_ItemBackGround", UIComponent.UIType.RECT_TEXTURE, "UI/Frame_Top_Item reforging", UIManager.CommonUIRectManager);

        // Each layout rect is registered with the shared rect manager under this UI's name and its
        // own key, with zero passed for position and size.
        _ICS_img_Item = UIManager.CommonUIRectManager.RegisterRect(UIName, "_ICS_img_Item", 0, 0, 0, 0);
        _ICS_img_ItemEnchantGrade = UIManager.CommonUIRectManager.RegisterRect(UIName, "_ICS_img_ItemEnchantGrade", 0, 0, 0, 0);
        _ICS_txt_ItemName = UIManager.CommonUIRectManager.RegisterRect(UIName, "_ICS_txt_ItemName", 0, 0, 0, 0);
        _ICS_txt_ItemLevel = UIManager.CommonUIRectManager.RegisterRect(UIName, "_ICS_txt_ItemLevel", 0, 0, 0, 0);
        _ICS_txt_ItemPower = UIManager.CommonUIRectManager.RegisterRect(UIName, "_ICS_txt_ItemPower", 0, 0, 0, 0);
        _ICS_txt_ItemPowerGab = UIManager.CommonUIRectManager.RegisterRect(UIName, "_ICS_txt_ItemPowerGab", 0, 0, 0, 0);
        _ICS_txt_ItemStat = UIManager.CommonUIRectManager.RegisterRect(UIName, "_ICS_txt_ItemStat", 0, 0, 0, 0);
        _ICS_txt_ItemStatGab = UIManager.CommonUIRectManager.RegisterRect(UIName, "_ICS_txt_ItemStatGab", 0, 0, 0, 0);
        _ICS_rect_ItemIncreseLineGap = UIManager.CommonUIRectManager.RegisterRect(UIName, "_ICS_rect_ItemIncreseLineGap", 0, 0, 0, 0);

        _ICS_txt_Result = UIManager.CommonUIRectManager.RegisterRect(UIName, "_ICS_txt_Result", 0, 0, 0, 0);
        _ICS_txt_Result_Success = UIManager.CommonUIRectManager.RegisterRect(UIName, "_ICS_txt_Result_Success", 0, 0, 0, 0);

        _style_PURPLE = GlobalData.GetGUIStyle(eGUIStyle.Text42);

        _style_BLUE = GlobalData.GetGUIStyle(eGUIStyle.Text4);
        _style_GREEN = GlobalData.GetGUIStyle(eGUIStyle.Text21);
        _style_WHITE = GlobalData.GetGUIStyle(eGUIStyle.Text20);
        _style_RED = GlobalData.GetGUIStyle(eGUIStyle.Text9);
        _style_YELLOW = GlobalData.GetGUIStyle(eGUIStyle.Text48);

        _preItem = null;
        _nowItem = null;

        _ICS_btn_OK = new UIComponent(UIName, "_ICS_btn_OK", StringData.GetStringData(StringData.LoginMain_17), "Btn1", UIManager.CommonUIRectManager);
    }

    /// <summary>
    /// Drops the references, so UpdatePossible returns false and OnGUI stops drawing from then on.
    /// </summary>
    public void FinalizeGUI()
    {
        _ICS_img_Frame = null;
        _ICS_img_InnerFrame = null;
        _ICS_img_Title = null;
        _ICS_img_ItemBackGround = null;
        _ICS_img_Item = null;
        _ICS_img_ItemEnchantGrade = null;
        _ICS_txt_ItemName = null;
        _ICS_txt_ItemLevel = null;
        _ICS_txt_ItemPower = null;
        _ICS_txt_ItemPowerGab = null;
        _ICS_txt_ItemStat = null;
        _ICS_txt_ItemStatGab = null;
        _ICS_txt_Result = null;
        _ICS_txt_Result_Success = null;

        _style_PURPLE = null;
        _style_BLUE = null;
        _style_GREEN = null;
        _style_WHITE = null;
        _style_RED = null;
        _style_YELLOW = null;

        _preItem = null;
        _nowItem = null;

        _ICS_btn_OK = null;
    }

    /// <summary>
    /// Either single setter may be called first; setItems only builds the gap text once both items
    /// are present.
    /// </summary>
    public void setNowItem(Item nowItem)
    {
        _nowItem = nowItem;
        setItems(_preItem, _nowItem);
    }

    public void setPrevItem(Item prevItem)
    {
        _preItem = prevItem;
        setItems(_preItem, _nowItem);
    }

    /// <summary>
    /// Both items are stored even if one is null; the gap text is built only when both are
    /// non-null.
    /// </summary>
    public void setItems(Item prevItem, Item nowItem)
    {
        _preItem = prevItem;
        _nowItem = nowItem;
        if (_preItem != null && _nowItem != null)
        {
            // Has the new item compute its display text, including both gap lists, against the
            // previous item.
            _nowItem.SetDisplyaItemInfo(_nowItem, prevItem);

            // The arrays are sized from the list counts only on the first complete pair; later
            // calls copy into the same arrays.
            if (m_szItemPowerGapInfo == null)
                m_szItemPowerGapInfo = new string[_nowItem.m_szItemPowerGapInfo.Count];
            if (m_szItemStatGapInfo == null)
                m_szItemStatGapInfo = new string[_nowItem.m_szItemStatGapInfo.Count];

            _nowItem.m_szItemPowerGapInfo.CopyTo(m_szItemPowerGapInfo);
            _nowItem.m_szItemStatGapInfo.CopyTo(m_szItemStatGapInfo);
        }
    }

    /// <summary>
    /// True only after InitGUI has run and before FinalizeGUI, with both items set.
    /// </summary>
    protected override bool UpdatePossible()
    {
        if (_ICS_img_Frame != null && _nowItem != null && _preItem != null)
            return true;

        return false;
    }

    protected override void Awake()
    {
        base.Awake();
        InitGUI();
    }

    protected void OnGUI()
    {
        if (SingleTon.MyChar.CheckGUIVisible() == false) return;
        if (Event.current.type.Equals(EventType.Layout) == false &&
            Event.current.type.Equals(EventType.mouseDown) == false &&
            Event.current.type.Equals(EventType.mouseUp) == false &&
            Event.current.type.Equals(EventType.keyDown) == false &&
            Event.current.type.Equals(EventType.repaint) == false)
        {
            return;
        }

        if (!UpdatePossible())
            return;

        // Depth -1100 puts this popup in front of GUI drawn at higher depths, including
        // GiftSelectionUI at -10.
        GUI.depth = -1100;
        GUI.enabled = true;

        GUI.DrawTexture(_ICS_img_Frame.rect(), _ICS_img_Frame.texture());
        // From here until EndGroup, the inner rects are relative to the outer frame's top-left
        // corner.
        GUI.BeginGroup(_ICS_img_Frame.rect());
        {
            GUI.DrawTexture(_ICS_img_InnerFrame.rect(), _ICS_img_InnerFrame.texture());
            GUI.DrawTexture(_ICS_img_Title.rect(), _ICS_img_Title.texture());
            GUI.DrawTexture(_ICS_img_ItemBackGround.rect(), _ICS_img_ItemBackGround.texture());

            ItemTemplate nowTemplate = _nowItem.m_pItemTemplate;
            ItemTemplate prevTemplate = _nowItem.m_pPrevItemTemplate;
            FCGUIExtendStatic.DrawTexture(_ICS_img_Item.rect, nowTemplate.m_sptIconTexture);
            GUI.Label(_ICS_img_ItemEnchantGrade.rect, _nowItem.m_szEnhanceGrade, _style_YELLOW);

            // Values 0 to 3 pick white, green, blue or purple; any other value draws no name at
            // all.
            switch (_nowItem.m_bData[0])
            {
                case 0:
                    GUI.Label(_ICS_txt_ItemName.rect, nowTemplate.m_szName, _style_WHITE);
                    break;
                case 1:
                    GUI.Label(_ICS_txt_ItemName.rect, nowTemplate.m_szName, _style_GREEN);
                    break;
                case 2:
                    GUI.Label(_ICS_txt_ItemName.rect, nowTemplate.m_szName, _style_BLUE);
                    break;
                case 3:
                    GUI.Label(_ICS_txt_ItemName.rect, nowTemplate.m_szName, _style_PURPLE);
                    break;
            }

            GUI.Label(_ICS_txt_ItemLevel.rect, "Lv." + nowTemplate.m_wLevel, _style_WHITE);
            GUI.Label(_ICS_txt_ItemPower.rect, _nowItem.m_szItemPowerInfo, _style_WHITE);

            Rect powerGapTempRect = _ICS_txt_ItemPowerGab.rect;
            // Each line is moved one gap step before drawing, so even the first line is offset.
            // Example: with a gap rect 0 wide and 20 high and the start rect at y 100, lines land
            // at y 120, 140 and so on.
            for (int i = 0; i < m_szItemPowerGapInfo.Length; i++)
            {
                powerGapTempRect.x += _ICS_rect_ItemIncreseLineGap.rect.width;
                powerGapTempRect.y += _ICS_rect_ItemIncreseLineGap.rect.height;

                string strData = m_szItemPowerGapInfo[i];
                // The second character of each string picks the colour: '+' yellow, '-' red,
                // anything else white, so every string needs at least two characters.
                if (strData[1].Equals('+'))
                    GUI.Label(powerGapTempRect, strData, _style_YELLOW);
                else if (strData[1].Equals('-'))
                    GUI.Label(powerGapTempRect, strData, _style_RED);
                else
                    GUI.Label(powerGapTempRect, strData, _style_WHITE);

            }

            GUI.Label(_ICS_txt_ItemStat.rect, _nowItem.m_szItemStatInfo, _style_BLUE);

            Rect statGapTempRect = _ICS_txt_ItemStatGab.rect;
            // Same stepping and colouring as the power gap lines, starting from the stat gap rect.
            for (int i = 0; i < m_szItemStatGapInfo.Length; i++)
            {
                statGapTempRect.x += _ICS_rect_ItemIncreseLineGap.rect.width;
                statGapTempRect.y += _ICS_rect_ItemIncreseLineGap.rect.height;

                string strData = m_szItemStatGapInfo[i];
                if (strData[1].Equals('+'))
                    GUI.Label(statGapTempRect, strData, _style_YELLOW);
                else if (strData[1].Equals('-'))
                    GUI.Label(statGapTempRect, strData, _style_RED);
                else
                    GUI.Label(statGapTempRect, strData, _style_WHITE);
            }

            // The result title and the success text are fixed strings, not derived from either
            // item.
            GUI.Label(_ICS_txt_Result.rect, StringData.GetStringData(StringData.ItemChangedStatUI_0), _style_WHITE);

            GUI.Label(_ICS_txt_Result_Success.rect, StringData.GetStringData(StringData.ItemChangedStatUI_1), _style_GREEN);
            // OK plays the click sound and destroys the popup.
            if (GUI.Button(_ICS_btn_OK.rect(), _ICS_btn_OK.str(), _ICS_btn_OK.style()))
            {
                GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
                Destroy();
            }
        }
        GUI.EndGroup();

        GUI.enabled = false;
    }

    protected void OnFixedUpdate()
    {
        if (!UpdatePossible())
            return;
    }
}
