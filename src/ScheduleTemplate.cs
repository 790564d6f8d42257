/*
 * Describes one schedule entry built from a row of text columns, together with an icon sprite from
 * the atlas. SetUpInfo converts the row and then calls AfterLoadXml right away, which loads the
 * sprite named in m_szTexture through OnLoad. A fixed fallback icon is used when the named one is
 * missing.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public class ScheduleTemplate : CLoadXmlDataInterface<ScheduleTemplate>
{
	public enum eType
	{ 
		eType_None, //0
		eType_Normal,	// 움직이면서 돌아다님
		eType_Sleeping,				// 잠자는거
		
		/// <summary>
		/// Comes after the last real value, so its numeric value (3) equals the number of kinds
		/// declared before it.
		/// </summary>
		eTypeMAX
	}

	//----------------------------------------------------------------------------
	//member variable
	//----------------------------------------------------------------------------
	public ushort	m_wRefID;
	public byte		m_bType;
	public byte		m_bKind;
	public string	m_szName;
	public ushort	m_wMinute;
	public ushort	m_wRoomID;
	public string	m_szTexture;

	[XmlIgnore]
	public bool		m_flagLoad;

	[XmlIgnore]
	public VALRERENSprite	m_sptTexture;

	//----------------------------------------------------------------------------
	//member function..
	//----------------------------------------------------------------------------
	public ScheduleTemplate() 
	{ m_flagLoad = false; }
	public ScheduleTemplate(ushort wRefID, string[] ScheduleList)
	{
		SetUpInfo(wRefID, ScheduleList);
		// Runs after SetUpInfo has already loaded the sprite, so the flag ends up false and a
		// later OnLoad fetches the sprite again.
		m_flagLoad = false;
	}

	private void SetUpInfo(ushort wRefID, string[] ScheduleList)
	{
		m_wRefID = wRefID;
		// Column 0 is ignored in favour of the wRefID argument, and the row needs at least seven
		// entries.
		m_bType = Convert.ToByte(ScheduleList[1]);
		m_bKind = Convert.ToByte(ScheduleList[2]);
		m_szName = ScheduleList[3];
		m_wMinute = Convert.ToUInt16(ScheduleList[4]);
		m_wRoomID = Convert.ToUInt16(ScheduleList[5]);
		m_szTexture = ScheduleList[6];

		m_sptTexture = null;

		AfterLoadXml();
	}

	public void OnLoad(string szLoadResource)
	{
		// Once a sprite is loaded, later calls are ignored even when they pass a different
		// resource name.
		if ( m_flagLoad )
		{
			return;
		}

		m_sptTexture = VALRERENAtlasManager.Instance.getVALRERENSprite(szLoadResource,
																VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);

		if (m_sptTexture == null)
		{
			m_sptTexture = VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_BG_0001",
																	VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
		}
		m_flagLoad = true;
	}


	public void AfterLoadXml()
	{
		OnLoad(m_szTexture);
	}
};
