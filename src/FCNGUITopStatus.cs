/*
 * Status bar showing name, level, HP and experience for MyChar and m_Brother, plus MyChar's AP,
 * gold and cash. Each LateUpdate, only in INFO mode while FCNGUITopMenu.ETMS is the status state,
 * it compares every label and slider with the current source values. It calls the matching Change
 * method only when they differ, so nothing is rewritten while values stay the same. Init blanks
 * the labels on Awake, so the first refresh sees a difference for any non-empty value.
 */
using UnityEngine;

public class FCNGUITopStatus : FCNGUIBase
{
	public UILabel UserNameTxt = null;
	public UILabel SisterNameTxt = null;
	public UILabel UserLevelTxt = null;
	public UILabel SisterLevelTxt = null;
	public UILabel UserHpTxt = null;
	public UILabel SisterHpTxt = null;
	public UILabel UserExpTxt = null;
	public UILabel SisterExpTxt = null;
	public UILabel UserApTxt = null;
	public UILabel UserGoldTxt = null;
	public UILabel UserNaramTxt = null;
	public UISlider UserHpBar = null;
	public UISlider SisterHpBar = null;
	public UISlider UserExpBar = null;
	public UISlider SisterExpBar = null;
	
	protected override void Awake()
	{
		base.Awake();

		Init();
	}

	protected override void LateUpdate()
	{
		base.LateUpdate();

		if(GlobalData.gGameMode == (int)GameMode.INFO		
			&& FCNGUITopMenu.ETMS == FCNGUITopMenu.eTopMenuState.eTMS_Status)
		{
			// 이름 갱신
			if(UserNameTxt.text != SingleTon.MyChar.m_ObjectInfo.m_szName 
				|| SisterNameTxt.text != SingleTon.m_Brother.m_BrotherInfo.m_szName)
			{
				// Each pair of labels is refreshed together, so a change in either value rewrites
				// both.
				ChangeNameText();
			}
			
			// 레벨 갱신
			if(UserLevelTxt.text != SingleTon.MyChar.m_ObjectInfo.m_wLevel.ToString() 
				|| SisterLevelTxt.text != SingleTon.m_Brother.m_BrotherInfo.m_wLevel.ToString())
			{
				ChangeLevelText();
			}
			
			// HP Text 갱신 
			if(UserHpTxt.text != SingleTon.MyChar.m_ObjectInfo.m_wHp.ToString() 
				|| SisterHpTxt.text != SingleTon.m_Brother.m_BrotherInfo.m_wHp.ToString())
			{
				ChangeHPText();
			}
			
			// EXP Text 갱신 
			if(UserExpTxt.text != SingleTon.MyChar.m_ObjectInfo.m_szLevelUpPercent 
				|| SisterExpTxt.text != SingleTon.m_Brother.m_BrotherInfo.m_szLevelUpPercent)
			{
				ChangeEXPText();
			}
			
			// AP 갱신
			if(UserApTxt.text != SingleTon.MyChar.m_ObjectInfo.m_wAP.ToString())
			{
				ChangeAPText();
			}
			
			// GOLD 갱신
			if(UserGoldTxt.text != GlobalData.CalGoldComma(SingleTon.MyChar.m_ObjectInfo.m_biMoney))
			{
				ChangeGoldText();
			}
			
			// 나람 갱신
			if(UserNaramTxt.text != GlobalData.CalGoldComma(SingleTon.MyChar.m_ObjectInfo.m_dwCash))
			{
				ChangeNaramText();
			}
			
			// HP Bar 갱신
			if(UserHpBar.sliderValue != (float)SingleTon.MyChar.m_ObjectInfo.m_wHp/(float)SingleTon.MyChar.m_ObjectInfo.m_wHpMax || SisterHpBar.sliderValue != (float)SingleTon.m_Brother.m_BrotherInfo.m_wHp/(float)SingleTon.m_Brother.m_BrotherInfo.m_wHpMax)
			{
				ChangeHPBar();				
			}
			
			// EXP Bar 갱신
			if(UserExpBar.sliderValue != SingleTon.MyChar.m_ObjectInfo.m_fLevelUpPercent || SisterExpBar.sliderValue != SingleTon.m_Brother.m_BrotherInfo.m_fLevelUpPercent)
			{
				// Experience bars take the level-up percentage value directly, with no division.
				ChangeEXPBar();
			}
		}
	}

	// 초기화
	private void Init()
	{
		UserNameTxt.text = string.Empty;
		SisterNameTxt.text = string.Empty;
		UserLevelTxt.text = string.Empty;
		SisterLevelTxt.text = string.Empty;
		UserHpTxt.text = string.Empty;
		SisterHpTxt.text = string.Empty;
		UserExpTxt.text = string.Empty;
		SisterExpTxt.text = string.Empty;
		UserApTxt.text = string.Empty;
		UserGoldTxt.text = string.Empty;
		UserNaramTxt.text = string.Empty;
		
		// Bars start at 0.1 rather than zero until the first refresh overwrites them.
		UserHpBar.sliderValue = 0.1f;
		SisterHpBar.sliderValue = 0.1f;
		UserExpBar.sliderValue = 0.1f;
		SisterExpBar.sliderValue = 0.1f;
	}
	
	// 이름 갱신
	private void ChangeNameText()
	{
		UserNameTxt.text = SingleTon.MyChar.m_ObjectInfo.m_szName;
		SisterNameTxt.text = SingleTon.m_Brother.m_BrotherInfo.m_szName;
	}
	
	// 레벨 갱신
	private void ChangeLevelText()
	{
		UserLevelTxt.text = SingleTon.MyChar.m_ObjectInfo.m_wLevel.ToString();
		SisterLevelTxt.text = SingleTon.m_Brother.m_BrotherInfo.m_wLevel.ToString();
	}
	
	// HP 갱신
	private void ChangeHPText()
	{
		UserHpTxt.text = SingleTon.MyChar.m_ObjectInfo.m_wHp.ToString();
		SisterHpTxt.text = SingleTon.m_Brother.m_BrotherInfo.m_wHp.ToString();
	}
	
	// EXP 갱신
	private void ChangeEXPText()
	{
		UserExpTxt.text = SingleTon.MyChar.m_ObjectInfo.m_szLevelUpPercent;
		SisterExpTxt.text = SingleTon.m_Brother.m_BrotherInfo.m_szLevelUpPercent;
	}
	
	// AP 갱신
	private void ChangeAPText()
	{
		UserApTxt.text = SingleTon.MyChar.m_ObjectInfo.m_wAP.ToString();
	}
	
	// 나람 갱신
	private void ChangeNaramText()
	{
		UserNaramTxt.text = GlobalData.CalGoldComma(SingleTon.MyChar.m_ObjectInfo.m_dwCash);
	}
	
	// 골드 갱신
	private void ChangeGoldText()
	{
		UserGoldTxt.text = GlobalData.CalGoldComma(SingleTon.MyChar.m_ObjectInfo.m_biMoney);
	}
	
	// HP 바 갱신
	private void ChangeHPBar()
	{
		// 유저
		if(SingleTon.MyChar.m_ObjectInfo.m_wHp == SingleTon.MyChar.m_ObjectInfo.m_wHpMax)
		{
			// Full HP is written as exactly 1.0, and 0 of 0 also lands here instead of dividing 0
			// by 0; otherwise the ratio is used, e.g. 30 of 120 gives 0.25.
			UserHpBar.sliderValue = 1.0f;
		}
		else
		{
			UserHpBar.sliderValue = ((float)SingleTon.MyChar.m_ObjectInfo.m_wHp/(float)SingleTon.MyChar.m_ObjectInfo.m_wHpMax);
		}

		// 동생
		if(SingleTon.m_Brother.m_BrotherInfo.m_wHp == SingleTon.m_Brother.m_BrotherInfo.m_wHpMax)
		{
			SisterHpBar.sliderValue = 1.0f;
		}
		else
		{
			SisterHpBar.sliderValue = ((float)SingleTon.m_Brother.m_BrotherInfo.m_wHp/(float)SingleTon.m_Brother.m_BrotherInfo.m_wHpMax);
		}
	}
	
	// EXP 바 갱신
	private void ChangeEXPBar()
	{
		// 유저
		UserExpBar.sliderValue = SingleTon.MyChar.m_ObjectInfo.m_fLevelUpPercent;

		// 동생
		SisterExpBar.sliderValue = SingleTon.m_Brother.m_BrotherInfo.m_fLevelUpPercent;
	}
}
