/*
 * Plain data record for an episode: ID, type, kind, name, description, event level, NPC type, and
 * linked mission, episode and map IDs.
 */
using UnityEngine;

public class EpisodeTemplate 
{
	public ushort m_wRefID;
	public byte m_bType;
	public byte m_bKind;
	public string m_szName;
	public string m_szDescription;

	public byte m_bEventLevel;
	public ushort m_wNpcType;

	public ushort m_wMissionID;
	public ushort m_wEpisodeID;
	public ushort m_wMapID;

	public EpisodeTemplate()
	{
		m_wRefID = 0;
		m_bType = 0;
		m_bKind = 0;
		m_szName = string.Empty;
		m_szDescription = string.Empty;
	}
}
