using UnityEngine;

/// <summary>
/// Set-item bonus rates of the elder or the brother (CS_IF_SETITEMPOWER_ACK), shown as a small
/// panel inside the status frame while that side's tab is open.
/// </summary>
public class SetItemEffectAbility
{
	public byte bObjectType;
	public uint dwObjectID;
	public ushort wHpRate, wApRate, wAtkPowerRate, wDefPowerRate, wBlockPowerRate, wExpRate, wGoldRate, wEventRate, wItemRate;

	private bool m_flagGUI;
	private Rect m_RectPanel;

	public void InitGUI()
	{
		m_RectPanel = new Rect(GlobalData.CalScreenWidth(53), GlobalData.CalScreenHeight(220), GlobalData.CalScreenWidth(130), GlobalData.CalScreenHeight(85));
		m_flagGUI = true;
	}

	public void FinalizeGUI()
	{
		m_flagGUI = false;
	}

	public void OnOnGUI()
	{
		if (!m_flagGUI)
			return;

		string szText = Line("HP", wHpRate) + Line("AP", wApRate) + Line("ATK", wAtkPowerRate) + Line("DEF", wDefPowerRate) + Line("BLOCK", wBlockPowerRate)
			+ Line("EXP", wExpRate) + Line("GOLD", wGoldRate) + Line("EVENT", wEventRate) + Line("ITEM", wItemRate);
		if (szText.Length > 0)
			GUI.Label(m_RectPanel, szText, GlobalData.GetGUIStyle(eGUIStyle.Text31));
	}

	private static string Line(string szName, ushort wRate)
	{
		return wRate == 0 ? string.Empty : szName + " +" + wRate + "%\n";
	}
}
