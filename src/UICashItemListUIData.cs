/*
 * Holds the cash item list screen's widget references, including its grid and the row template.
 */
using UnityEngine;

public class UICashItemListUIData : MonoBehaviour {
    public UIGrid m_Grid;
    public UIImageButton m_btnClose;
    public UIImageButton m_btnRecharge;
    public UIImageButton m_btnBuy;
    public UILabel m_labelTitle;
    public UILabel m_labelBtn1;
    public UILabel m_labelBtn3;
	public GameObject m_objSlotTemplate;

	public UIScrollBar m_pScrollBar;
}
