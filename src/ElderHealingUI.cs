/*
 * Draws a popup offering to restore the player's character to full HP, showing the missing HP that
 * Awake computes once. OnGUI draws nothing while a lucky-card, sister-talk or beginner tooltip UI
 * is visible, and it turns popup collision on when it draws; Destroy and OnDisable turn collision
 * off again. OK sends a life request for max HP, and cancel only closes the popup.
 */
using UnityEngine;
using System;

class ElderHealingUI : FCPopUpUI {
    private int nDiffHp;
    private string szHealingText;
    protected VALRERENComponent m_img_frame;
    protected VALRERENComponent m_img_frameInner;
    protected VALRERENComponent m_txt_info;
    protected VALRERENComponent m_btn_ok;
    protected VALRERENComponent m_btn_cance;

	protected override void Awake(){

        base.Awake();

        // Missing HP is fixed at creation. For example, max 500 and current 320 show 180. Later HP
        // changes do not update the text.
        nDiffHp = SingleTon.MyChar.m_ObjectInfo.m_wHpMax - SingleTon.MyChar.m_ObjectInfo.m_wHp;
        szHealingText = StringData.GetStringData(StringData.UIBrotherDisplay_37, GlobalData.CalGoldComma((uint)nDiffHp));

        m_img_frame = new VALRERENComponent(this.UIName, "m_img_frame", UIManager.CommonUIRectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Ach_Are_Com_Cui_Mes_Sho_Bro_Opt, "window", string.Empty);
        m_img_frameInner = new VALRERENComponent(this.UIName, "m_img_frameInner", UIManager.CommonUIRectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Ach_Are_Com_Cui_Mes_Sho_Bro_Opt, "window_inbox", string.Empty);

        m_txt_info  = new VALRERENComponent( this.UIName, "m_txt_info", UIManager.CommonUIRectManager, eGUIStyle.Text1, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_None, string.Empty, string.Empty );
        m_btn_ok = new VALRERENComponent( this.UIName, "m_btn_ok", UIManager.CommonUIRectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Ach_Are_Com_Cui_Mes_Sho_Bro_Opt, "button_S", "button_S_effect" );
        m_btn_cance = new VALRERENComponent(this.UIName, "m_btn_cance", UIManager.CommonUIRectManager, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Ach_Are_Com_Cui_Mes_Sho_Bro_Opt, "button_S", "button_S_effect" );
	}

	
	protected void OnFixedUpdate()
    {
    }
	
	protected void OnGUI(){
        FCNGUIBase pLuckyCard = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_LuckyCard);
        FCNGUIBase pSisterImageTalk = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUT_SisterImageTalk);

        bool flagOtherPopUpActivate = false;
        bool flagTalkActivate = false;
        if (pLuckyCard != null && pLuckyCard.gameObject.active)
            flagOtherPopUpActivate = true;
        if (pSisterImageTalk != null && pSisterImageTalk.gameObject.active)
            flagTalkActivate = true;

        // Another UI takes priority, so this popup gives up collision and draws nothing this pass.
        if (flagOtherPopUpActivate || flagTalkActivate || FCNGUIBeginnerToolTip._visible) {
            FCNGUIFactory.Instance.setPopUpCollision(false);
            return;
        }
        else if(!Event.current.type.Equals(EventType.Repaint)
            && !Event.current.type.Equals(EventType.mouseDown)
            && !Event.current.type.Equals(EventType.mouseUp)
            && !Event.current.type.Equals(EventType.KeyDown)
            && !Event.current.type.Equals(EventType.Layout)
            ) {
            // Event types other than repaint, layout, mouse down/up and key down return here,
            // before collision is turned on.
            return;
        }

        FCNGUIFactory.Instance.setPopUpCollision(true);

        GUI.enabled = true;
        GUI.depth = -1101;
        FCGUIExtendStatic.DrawTexture(this.m_img_frame.rect(), this.m_img_frame.Normal);
        FCGUIExtendStatic.DrawTexture(this.m_img_frameInner.rect(), this.m_img_frameInner.Normal);

        GUI.Label(this.m_txt_info.rect(), szHealingText, this.m_txt_info.style());

        if (FCGUIExtendStatic.Button(m_btn_ok.rect(), this.m_btn_ok, StringData.GetStringData(StringData.LoginMain_17))) {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);

            // The request goes out only while HP is still below max. At full HP the popup stays
            // open after OK.
            if (SingleTon.MyChar.m_ObjectInfo.m_wHpMax > SingleTon.MyChar.m_ObjectInfo.m_wHp) {
                SingleTon.MyChar.SendCS_IF_OBJECTLIFE_REQ(1, SingleTon.MyChar.m_dwObjectID, SingleTon.MyChar.m_ObjectInfo.m_wHpMax);
                this.Destroy();
            }
        }

        if (FCGUIExtendStatic.Button(m_btn_cance.rect(), this.m_btn_cance, StringData.GetStringData(StringData.UIBrotherDisplay_12))) {
            GlobalData.g_FXSoundMgr.OnFXSoundPlay(1000);
            this.Destroy();
        }
        GUI.enabled = false;
    }

    /// <summary>
    /// Clears popup collision after the base destroy, so the collision state OnGUI set does not
    /// outlive the popup.
    /// </summary>
    public override void Destroy()
    {

        base.Destroy();

        FCNGUIFactory.Instance.setPopUpCollision(false);
    }

    /// <summary>
    /// Also clears collision when the object is disabled without going through Destroy.
    /// </summary>
    private void OnDisable()
    {
        FCNGUIFactory.Instance.setPopUpCollision(false);
    }
}
