/*
 * Holds display data for a character status view: one sprite, single strings, string arrays of
 * two, four, five and six entries, and a show/hide flag, with no behavior.
 */
using UnityEngine;

public class CharacterStatus
{
	public VALRERENSprite m_TexChar;
	public string m_szStatArt;
	public string[] m_szStatArt2 = new string[2];
	public string[] m_szStatArt3 = new string[2];
	public string[] m_szStatArt4 = new string[2];
	public string m_szStatText;
	public string[] m_szStatText2 = new string[4];
	public string[] m_szStatText3 = new string[5];
	public string[] m_szStatText4 = new string[6];
	public string m_szStatGapText;
	public string m_szStatArt1;
	public string m_szExp;
	public string m_szStatText1;
	public bool m_flagShowHideStat;
}
