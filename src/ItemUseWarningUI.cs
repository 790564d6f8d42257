/*
 * A confirmation popup that, when OK is pressed, sends one item request for a source item. The
 * request is chosen by the item's special-use type (ESUP) and a sub-type byte. Awake builds the
 * frame, text and two button components and loads a default message. setWarningType is then called
 * to store the text, sub-type and items, and it fills in an empty text by the same two keys. OnGUI
 * draws the popup on each handled GUI event. Either button plays a sound and destroys the popup,
 * but only OK sends a request, and only when a source item was set.
 */
using UnityEngine;
using System;

internal class ItemUseWarningUI : FCPopUpUI
{
    /// <summary>
    /// Values are stored as a byte in m_bSubType and matched by casting back, so callers pass them
    /// to setWarningType as bytes.
    /// </summary>
    public enum eSubType : int
    {
        eST_None = 0,
        eST_AddSocket = 1,      // 소켓에 아이템을 넣는다.
        eST_PraySockectItem = 2,      // 소켓 기도를 사용한다.
        eST_ReleaseSocket = 3,      // 소켓을 해제한다.
    };

    protected VALRERENComponent m_img_frame;                // 텍스쳐로 변경됨
    protected VALRERENComponent m_img_frameInner;           // 텍스쳐로 변경됨
    protected VALRERENComponent m_txt_info;                 // MultiLang 버전 사용
    protected VALRERENComponent m_btn_ok;                   // button Version 사용
    protected VALRERENComponent m_btn_cance;                // button Version 사용
    // Inner
    protected string m_szText;
    /// <summary>
    /// Holds an eSubType value; it is eST_None (0) when setWarningType is called without one.
    /// </summary>
    protected byte m_bSubType;
    /// <summary>
    /// Read only in the costume case on OK, where its ID is sent as the worn item that receives the
    /// socket.
    /// </summary>
    protected Item m_pTargetItem;
    /// <summary>
    /// The item being used: its ESUP selects both the automatic message and the request sent on OK,
    /// and a null value makes OK only log and close.
    /// </summary>
    protected Item m_pSourceItem;

    protected override void Awake()
    {
        base.Awake();

        // This default text stays only until setWarningType runs, which overwrites m_szText on
        // every call.
        m_szText = StringData.GetStringData(StringData.ItemUseWarningUI_0);
        int iGap = SingleTon.MyChar.m_ObjectInfo.m_wHpMax - SingleTon.MyChar.m_ObjectInfo.m_wHp;

        // All five components take the same group key plus their own field key from the common
        // rect manager; the images and buttons also name sprites in the atlas, while the text
        // component takes a GUI style instead.
        m_img_frame				= new VALRERENComponent("ElderHealingUI", "m_img_frame"     , UIManager.CommonUIRectManager,
                                                    VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "window", string.Empty);
        m_img_frameInner		= new VALRERENComponent("ElderHealingUI", "m_img_frameInner", UIManager.CommonUIRectManager,
                                                    VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "window_inbox", string.Empty);
        m_txt_info				= new VALRERENComponent("ElderHealingUI", "m_txt_info"      , UIManager.CommonUIRectManager, 
                                                    eGUIStyle.Text1, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_None, 
                                                    string.Empty, string.Empty);
        m_btn_ok				= new VALRERENComponent("ElderHealingUI", "m_btn_ok"        , UIManager.CommonUIRectManager, 
                                                    VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "button_S", "button_S_effect");
        m_btn_cance				= new VALRERENComponent("ElderHealingUI", "m_btn_cance"     , UIManager.CommonUIRectManager, 
                                                    VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_BrotherStatus, "button_S", "button_S_effect");
    }

    protected void OnFixedUpdate()
    {

    }

    /// <summary>
    /// Every call resets all four fields, and the items default to null. A message is generated
    /// only when the passed text is exactly empty, so non-empty text keeps the caller's wording. A
    /// null text is not equal to string.Empty, so it stays null. Example: ("", 1, worn, costume)
    /// with costume.ESUP == eSUT_Item_Costume sets the ItemUseWarningUI_3 string.
    /// </summary>
    public void setWarningType(string szTExt, byte bSubType = 0, Item pTargetItem = null, Item pSourceItem = null)
    {
        m_szText = szTExt;
        m_bSubType = bSubType;
        m_pTargetItem = pTargetItem;
        m_pSourceItem = pSourceItem;


        // 상세 메시지를 입력 안한 공동 부분
        if (m_szText == string.Empty && m_pSourceItem != null)
        {
            // ChangeClass and GrowUpItem ignore the sub-type and Costume picks by it; any other
            // ESUP leaves the text empty.
            switch (m_pSourceItem.ESUP)
            {
                case Item.eSpecialUsedType.eSUT_Item_ChangeClass:
                    m_szText = StringData.GetStringData(StringData.ItemUseWarningUI_1);
                    break;

                case Item.eSpecialUsedType.eSUT_Item_Costume:
                    switch (m_bSubType)
                    {
                        case (byte)eSubType.eST_None:
                            m_szText = StringData.GetStringData(StringData.ItemUseWarningUI_2);
                            break;

                        case (byte)eSubType.eST_AddSocket:
                            m_szText = StringData.GetStringData(StringData.ItemUseWarningUI_3);
                            break;

                        case (byte)eSubType.eST_PraySockectItem:
                            m_szText = StringData.GetStringData(StringData.ItemUseWarningUI_4);
                            break;

                        // eST_ReleaseSocket and unknown values land here and leave the text empty.
                        default:
                            break;
                    }

                    break;

                case Item.eSpecialUsedType.eSUT_GrowUpItem:
                    m_szText = StringData.GetStringData(StringData.ItemUseWarningUI_5);
                    break;
            }
        }
        
    }

    protected void OnGUI()
    {
        // Nothing is drawn or clicked while the character's GUI is hidden.
        if (SingleTon.MyChar.CheckGUIVisible() == false) return;
        // Only repaint, layout, mouse down/up and key down events get past this point, and the
        // buttons need the mouse events to register clicks.
        if (Event.current.type.Equals(EventType.Repaint) == false && Event.current.type.Equals(EventType.Layout) == false &&
            Event.current.type.Equals(EventType.MouseDown) == false && Event.current.type.Equals(EventType.MouseUp) == false &&
            Event.current.type.Equals(EventType.KeyDown) == false) return;

        GUI.enabled = true;
        // In Unity a lower GUI.depth draws on top, so this negative value places the popup over
        // GUI scripts with higher depths.
        GUI.depth = -1101;

        // texture Version
        FCGUIExtendStatic.DrawTexture(m_img_frame.rect(), m_img_frame.Normal);
        FCGUIExtendStatic.DrawTexture(m_img_frameInner.rect(), m_img_frameInner.Normal);
        GUI.Label(m_txt_info.rect(), m_szText, m_txt_info.style());

        if (m_btn_ok.Button(StringData.GetStringData(StringData.LoginMain_17)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
            // Without a source item no request is sent, but the popup is still destroyed below.
            if (m_pSourceItem != null)
            {
                switch (m_bSubType)
                {
                    // With no sub-type, the request follows the item's special-use type.
                    case (byte)eSubType.eST_None:
                        switch (m_pSourceItem.ESUP)
                        {
                            case Item.eSpecialUsedType.eSUT_Item_ChangeClass:
                                // The class-change request uses the position stored on the item
                                // itself, while GrowUpItem and the default case look up the
                                // position in the sack by ID.
                                uint dwItemID = m_pSourceItem.m_dwID;
                                byte bInvenIndex = m_pSourceItem.BInventoryPos;
                                SingleTon.MyChar.SendCS_IM_USECASHITEM_REQ(SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.m_dwID, dwItemID, bInvenIndex);
                                break;

                            case Item.eSpecialUsedType.eSUT_Item_Animation:
                                // 애니메이션 아이템은 아이템이 먼저 사라지고 그 다음에 패킷 보낸다.
                                break;

                            case Item.eSpecialUsedType.eSUT_Item_Costume:
                                // Without a target item nothing is sent, yet the popup still
                                // closes.
                                if (m_pTargetItem != null)
                                {
                                    uint dwWearingItem = m_pTargetItem.m_dwID;
                                    uint dwCostumeItem = m_pSourceItem.m_dwID;
                                    byte bInvenPos = m_pSourceItem.BInventoryPos;

                                    SingleTon.MyChar.SendCS_IM_ADDSOCKET_REQ(dwWearingItem, dwCostumeItem, bInvenPos);
                                }
                                break;

                            case Item.eSpecialUsedType.eSUT_GrowUpItem:
                                // A missing sack inventory only logs a message, so no request goes
                                // out.
                                if (SingleTon.MyChar.m_InventoryMgr.m_pSackInventory != null)
                                {
                                    byte pos = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetItemPos(m_pSourceItem.m_dwID);
                                    uint myCharNo = SingleTon.MyChar.m_dwObjectID;
                                    SingleTon.MyChar.SendCS_IM_USECASHITEM_REQ(SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.m_dwID, m_pSourceItem.m_dwID, pos);
                                    Debug.Log(StringData.GetStringData(StringData.ItemUseWarningUI_6, m_pSourceItem.m_dwID.ToString()));
                                }
                                else
                                {
                                    Debug.Log(StringData.GetStringData(StringData.ItemUseWarningUI_7));
                                }
                                break;

                            default:
                                // Any unlisted type sends a generic use request carrying the sack
                                // position, 1 as oncePop and the character's object ID.
                                if (SingleTon.MyChar.m_InventoryMgr.m_pSackInventory != null)
                                {
                                    byte pos = SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.GetItemPos(m_pSourceItem.m_dwID);
                                    byte oncePop = 1;
                                    uint myCharNo = SingleTon.MyChar.m_dwObjectID;
                                    SingleTon.MyChar.SendCS_IM_USEITEM_REQ(SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.m_dwID, m_pSourceItem.m_dwID, pos, oncePop, myCharNo);
                                    Debug.Log(StringData.GetStringData(StringData.ItemUseWarningUI_8, m_pSourceItem.m_dwID.ToString()));
                                }
                                else
                                {
                                    Debug.Log(StringData.GetStringData(StringData.ItemUseWarningUI_9));
                                }
                                break;
                        }

                        break;

                    case (byte)eSubType.eST_AddSocket:
                        // The add-socket sub-type sends a delete request for the source item at
                        // its stored inventory position.
                        SingleTon.MyChar.SendCS_IM_DELITEM_REQ(SingleTon.MyChar.m_InventoryMgr.m_pSackInventory.m_dwID,
                                                                m_pSourceItem.m_dwID, m_pSourceItem.BInventoryPos);

                        break;

                    case (byte)eSubType.eST_PraySockectItem:
                        // The pray sub-type sends a socket reset keyed by the source item's ID;
                        // eST_ReleaseSocket has no case here, so OK only closes the popup.
                        uint dwKey = m_pSourceItem.m_dwID;
                        SingleTon.MyChar.SendCS_IM_RESETSOCKET_REQ(dwKey);
                        break;
                }
            }
            else
            {
                Debug.Log(StringData.GetStringData(StringData.ItemUseWarningUI_10));
            }

            // Every OK path ends here, so the popup is used once.
            Destroy();
        }

        // Cancel closes the popup without sending any request.
        if (m_btn_cance.Button(StringData.GetStringData(StringData.UIBrotherDisplay_12)))
        {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
            Destroy();
        }

        // GUI.enabled is global state, and it is left false after this popup has drawn.
        GUI.enabled = false;
    }
}
