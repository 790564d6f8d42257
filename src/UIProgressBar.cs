/*
 * Keeps an unsigned current value and maximum and draws them as an immediate-mode GUI bar:
 * background, a bar whose width follows the fill ratio, a border, then a text label.
 * SetCurrentValue and IncreaseProgress keep the current value at or below the maximum. ToString
 * builds the label from the display type and an optional prefix text. DrawProgress uses GUI calls,
 * so it must run inside OnGUI.
 */
using UnityEngine;

/// <summary>
/// Progress bar functionality.
/// </summary>
internal class UIProgressBar
{
	public enum eStringDisplayType
	{
		None = 0, 
		RealValue = 1,	//1/3
		PercentageValue, //33%
		
	}
	Texture2D m_Texture_Background;
	Texture2D m_Texture_Bar;
	Texture2D m_Texture_Border;

	CRect m_Rect_Background;
	CRect m_Rect_Bar;
	CRect m_Rect_Border;
	
	Font m_Font;
	eStringDisplayType m_DisplayType;
	GUIStyle m_DisplayStyle;
	TextAnchor m_DisplayAlign;
	Color m_DisplayColor;

	ulong m_biMaxValue;
	ulong m_biCurrentValue;
	ulong m_biStepValue;

	string m_strCustomProgressText;

	public UIProgressBar(Font font, Texture2D background, CRect backgroundRect, Texture2D bar, CRect barRect, Texture2D border, CRect borderRect)
	{
		m_Texture_Background = background;
		m_Texture_Bar = bar;
		m_Texture_Border = border;

		m_Rect_Background = backgroundRect;
		m_Rect_Bar = barRect;
		m_Rect_Border = borderRect;

		// Defaults are 0 of 100 with step 1, shown as a percentage in centred white text.
		m_biMaxValue = 100;
		m_biCurrentValue = 0;
		m_biStepValue = 1;

		m_DisplayType = eStringDisplayType.PercentageValue;
		m_Font = font;
		m_DisplayAlign = TextAnchor.MiddleCenter;
		m_DisplayColor = Color.white;

		m_DisplayStyle = new GUIStyle();
		m_DisplayStyle.font = m_Font;
		m_DisplayStyle.alignment = m_DisplayAlign;
		m_DisplayStyle.normal.textColor = m_DisplayColor;


		m_strCustomProgressText = string.Empty;
	}

	public void InitProgress(ulong maxValue)
	{
		m_biMaxValue = maxValue;
	}

	/// <summary>
	/// Changes m_Font only; m_DisplayStyle keeps the font set in the constructor, while
	/// DrawProgress still checks m_Font before drawing text.
	/// </summary>
	void SetFont(Font font)
	{
		m_Font = font;
	}

	public void SetCustomProgressText(string msg)
	{
		m_strCustomProgressText = msg;
	}
	public void InitCustomProgressText()
	{
		m_strCustomProgressText = string.Empty;
	}

	public void SetDisplayType(eStringDisplayType displayType, TextAnchor textAlign, UnityEngine.Color color)
	{

		m_DisplayType = displayType;
		m_DisplayColor = color;
		m_DisplayAlign = textAlign;
		// The style is built once in the constructor, so the new alignment and colour are copied
		// into it here.
		m_DisplayStyle.alignment = m_DisplayAlign;
		m_DisplayStyle.normal.textColor = m_DisplayColor;
	}

	public void SetStepValue(ulong stepValue)
	{
		m_biStepValue = stepValue;
	}

	public void SetMaxValue(ulong maxValue)
	{
		m_biMaxValue = maxValue;
	}
	
	public ulong GetMaxValue()
	{
		return m_biMaxValue;
	}
	
	public void SetCurrentValue(ulong currentValue)
	{
		if (currentValue > m_biMaxValue)
		{
			m_biCurrentValue = m_biMaxValue;
		}
		else
		{
			m_biCurrentValue = currentValue;
		}
	}

	public ulong GetCurrentValue()
	{
		return m_biCurrentValue;
	}

	public void IncreaseProgress()
	{
		// Example: max 3, current 2 and step 2 give 4, so the current value stops at 3.
		if (m_biCurrentValue + m_biStepValue > m_biMaxValue)
		{
			m_biCurrentValue = m_biMaxValue;
		}
		else
		{
			m_biCurrentValue += m_biStepValue;
		}
	}

	public void SetFullProgress()
	{
		m_biCurrentValue = m_biMaxValue;
	}

	public void DrawProgress()
	{
		if (m_Texture_Background != null)
		{
			GUI.DrawTexture(m_Rect_Background.rect, m_Texture_Background);
		}

		// Skipping the bar when max is 0 avoids dividing by zero. Example: 25 of 100 on a 200-wide
		// rect draws a bar 50 wide.
		if (m_Texture_Bar != null && m_biMaxValue != 0)
		{
			Rect barRect = new Rect(m_Rect_Bar.rect.x, m_Rect_Bar.rect.y, m_Rect_Bar.rect.width, m_Rect_Bar.rect.height);
			barRect.width = (float)m_biCurrentValue / (float)m_biMaxValue * m_Rect_Bar.rect.width;
			GUI.DrawTexture(barRect, m_Texture_Bar);
		}

		if (m_Texture_Border != null)
		{
			GUI.DrawTexture(m_Rect_Border.rect, m_Texture_Border);
		}
		
		if (m_DisplayType != eStringDisplayType.None && m_Font != null)
		{
			GUI.Label(m_Rect_Background.rect, ToString(), m_DisplayStyle);
		}
	}

	public override string ToString()
	{
		if (m_DisplayType == eStringDisplayType.PercentageValue && m_biMaxValue != 0)
		{		
			// Truncates toward zero: 1 of 3 shows 33%, and 2 of 3 shows 66%.
			int iPercentValue = (int)(((float)m_biCurrentValue / (float)m_biMaxValue) * 100f);
			return m_strCustomProgressText + iPercentValue.ToString() + "%";
		}
		if (m_DisplayType == eStringDisplayType.RealValue)
		{
			// Example: prefix "HP " with 1 of 3 gives "HP 1/3".
			return m_strCustomProgressText + m_biCurrentValue.ToString() + "/" + m_biMaxValue.ToString();
		}

		// None, or a percentage with max 0, yields an empty label.
		return string.Empty;
	}
}
