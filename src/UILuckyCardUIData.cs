/*
 * Component that holds references to the lucky-card widgets and lays them out for a given style.
 * Assigning LuckCardStyle shows or hides each widget, fills in standard texts for the Begin
 * styles, and hides the top menu. UILuckyCard reads and writes m_bRetry, NextRetryItem and the
 * widgets directly. The object is kept across scene loads.
 */
using UnityEngine;

public class UILuckyCardUIData : FCNGUIBase {
	/// <summary>
	/// UILuckyCard sets this when it sends a retry request and clears it on close. PopUp uses it to
	/// decide how to reactivate the window.
	/// </summary>
	public bool m_bRetry;
	private UILuckyCardUIData.eLuckyCardStyle m_eLuckCardStyle;

	public enum eLuckyCardStyle {
		eLC_None = 0,
		eLC_LuckyCard_Begin,
		eLC_LuckyCard_End,
		eLC_RandomPresent_Begin,
		eLC_RandomPresent_End,
	};

	// UI Window
	public UIImageButton m_btnOk; //확인 버튼
	public UISprite m_imgResult; //"성공" UISprite
	public UISprite m_imgCloud;
	public UISprite m_imgMovingCloud; //복주머니가 담기는 주머니
	public UISprite m_imgFail; //"실패" UISprite
	public UISprite m_imgItemIcon; //UISprite, 아이템 아이콘
	public UILabel m_labelItemName; //Label, 아이템 이름

	public UILabel m_lbUnderComment;
	public UILabel m_lbLottoTitle;
	
	
	public UnityEngine.GameObject m_btLottoRetry;
	public UILabel m_lbLottoHasCount;
	
	public eLuckyCardStyle LuckCardStyle {
		get {return m_eLuckCardStyle;}
		set {
			// The setter only acts on a change. Assigning the current style again neither redoes
			// the layout nor hides the top menu.
			if(m_eLuckCardStyle != value) {
				// The whole window is activated before the per-widget layout. eLC_None matches no
				// case, so it only activates, stores the value and hides the top menu.
				NGUITools.SetActive(gameObject, true);

				switch(value) {
				case UILuckyCardUIData.eLuckyCardStyle.eLC_LuckyCard_Begin: {
						NGUITools.SetActive(m_btnOk.gameObject, true);
						NGUITools.SetActive(m_imgResult.gameObject, false);
						NGUITools.SetActive(m_imgCloud.gameObject, true);
						NGUITools.SetActive(m_imgMovingCloud.gameObject, true);
						NGUITools.SetActive(m_imgFail.gameObject, false);
						NGUITools.SetActive(m_imgItemIcon.gameObject, false);
						NGUITools.SetActive(m_labelItemName.gameObject, false);
						
						// 안내 문구
						NGUITools.SetActive(m_lbUnderComment.gameObject, true);
						m_lbUnderComment.text = StringData.GetStringData(StringData.UILuckyCardUIData_0);
						NGUITools.SetActive(m_lbLottoTitle.gameObject, true);
						m_lbLottoTitle.text = StringData.GetStringData(StringData.UILuckyCardUIData_1);
						NGUITools.SetActive(m_btLottoRetry.gameObject, false);
						NGUITools.SetActive(m_lbLottoHasCount.gameObject, false);
					}
					break;

				// The End styles leave the title and comment text as they were, so text set
				// earlier, for example through setLottoTitle, is kept.
				case UILuckyCardUIData.eLuckyCardStyle.eLC_LuckyCard_End: {
						NGUITools.SetActive(m_btnOk.gameObject, true);
						NGUITools.SetActive(m_imgResult.gameObject, false);
						NGUITools.SetActive(m_imgCloud.gameObject, true);
						NGUITools.SetActive(m_imgMovingCloud.gameObject, true);
						NGUITools.SetActive(m_imgFail.gameObject, false);
						NGUITools.SetActive(m_imgItemIcon.gameObject, true);
						NGUITools.SetActive(m_labelItemName.gameObject, true);

						// 안내 문구
						NGUITools.SetActive(m_lbUnderComment.gameObject, true);
						NGUITools.SetActive(m_lbLottoTitle.gameObject, true);
						NGUITools.SetActive(m_btLottoRetry.gameObject, false);
						NGUITools.SetActive(m_lbLottoHasCount.gameObject, false);
					}
					break;

				case UILuckyCardUIData.eLuckyCardStyle.eLC_RandomPresent_Begin: {
						NGUITools.SetActive(m_btnOk.gameObject, true);
						NGUITools.SetActive(m_imgResult.gameObject, false);
						NGUITools.SetActive(m_imgCloud.gameObject, false);
						NGUITools.SetActive(m_imgMovingCloud.gameObject, true);
						NGUITools.SetActive(m_imgFail.gameObject, false);
						NGUITools.SetActive(m_imgItemIcon.gameObject, false);
						NGUITools.SetActive(m_labelItemName.gameObject, false);

						// 안내 문구
						NGUITools.SetActive(m_lbUnderComment.gameObject, true);
						m_lbUnderComment.text = StringData.GetStringData(StringData.UILuckyCardUIData_2);

						NGUITools.SetActive(m_lbLottoTitle.gameObject, true);
						m_lbLottoTitle.text = StringData.GetStringData(StringData.UILuckyCardUIData_3);
						NGUITools.SetActive(m_btLottoRetry.gameObject, false);
						NGUITools.SetActive(m_lbLottoHasCount.gameObject, true);
					}
					break;

				case UILuckyCardUIData.eLuckyCardStyle.eLC_RandomPresent_End: {
						NGUITools.SetActive(m_btnOk.gameObject, true);
						NGUITools.SetActive(m_imgResult.gameObject, false);
						NGUITools.SetActive(m_imgCloud.gameObject, true);
						NGUITools.SetActive(m_imgMovingCloud.gameObject, true);
						NGUITools.SetActive(m_imgFail.gameObject, false);

						// The icon and name are turned on only when a next retry item exists.
						// Otherwise they keep whatever state they already had.
						if (m_pNextItem != null) {
							NGUITools.SetActive(m_imgItemIcon.gameObject, true);
							NGUITools.SetActive(m_labelItemName.gameObject, true);
						}

						// 안내 문구
						NGUITools.SetActive(m_lbUnderComment.gameObject, true);
						NGUITools.SetActive(m_lbLottoTitle.gameObject, true);
						NGUITools.SetActive(m_lbLottoHasCount.gameObject, true);
					}
					break;
				}

				m_eLuckCardStyle = value;

				// The top menu is hidden only if the manager has it. UILuckyCard.OnClick_Close
				// shows or creates it again.
				FCNGUIBase pAfter = FCNGUIManager.Instance.getUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
				if(pAfter != null) {
					FCNGUIManager.Instance.HideUI(FCNGUIFactory.eUIType.eUI_TopMenuUI);
				}
			}
		}
	}

	private Item m_pNextItem;
	/// <summary>
	/// UILuckyCard.OnClick_Retry uses this item's ID and inventory position in its use request.
	/// When it is null, a purchase prompt opens instead.
	/// </summary>
	public Item NextRetryItem {
		get { return m_pNextItem; }
		set { m_pNextItem = value;}
	}
	/// <summary>
	/// The count is inserted as a string into a string-table template.
	/// </summary>
	public void setLottoCount(int nLotto) { m_lbLottoHasCount.text = StringData.GetStringData(StringData.UILuckyCardUIData_4, nLotto.ToString() ); }

	protected override void Awake() {
		base.Awake();

		DontDestroyOnLoad(this);
	}
}
