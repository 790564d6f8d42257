/*
 * Holds the widget references and data for one mission list row: the mission, NPC and cost it
 * shows, a selection flag, its index and its owning list. The shown code defines no behaviour
 * here; other code fills in and reads these fields.
 */
using UnityEngine;

public class UIMissionListData : MonoBehaviour
{
	public GameObject m_pSelected;

	// nComplete, nFailed, nGiveUp
    public UISprite m_pComplete_Failed_GiveUp;

	public UISprite m_Sprite_NPC_Icon;
	public UILabel  m_Label_NPC_Name;
	
	// 별
	public UISprite m_Sprite_Star1;
	public UISprite m_Sprite_Star2;
	public UISprite m_Sprite_Star3;

	// 반복, 일반, 팀, 전체
	public UISprite m_Sprite_Event1;
	public UISprite m_Sprite_Event2;
	public UISprite m_Sprite_Event3;
	public UISprite m_Sprite_Event4;

	// x 버튼
	public UIImageButton m_pXButton;

	public Mission m_pMission;
	public NpcTemplate m_pNPC;
	public CostTemplate m_pCostTemplate;
	public bool m_flagIsSelected = false;

	public GameObject m_pParentGameObject;
	public GameObject m_pNewIcon;
	public GameObject m_pVSIcon;
    public UIMissionList THIS_UIMISSIONLIST;
    public int m_nIndex;
}
