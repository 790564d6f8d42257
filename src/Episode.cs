/// <summary>
/// Holds one episode instance read from a packet. Its name is not on the wire; it is copied from
/// the EpisodeTemplate given to SetEpisodeTemplate, and a null template leaves the name unchanged.
/// </summary>
public class Episode
{
	public uint 				m_dwID;
	public ushort 				m_wEpisodeID;
	public string				m_szName;
	public byte					m_bStatus;
	public RSTime 				m_StartTime;
	public EpisodeTemplate		m_pEpisodeTemplate;

	public Episode()
	{
		m_dwID = 0;
		m_pEpisodeTemplate = null;
		m_StartTime = new RSTime();
	}

	public void GetInfoPacket(Packet packet)
	{
		m_dwID = packet.ReadDWord();
		m_wEpisodeID = packet.ReadWord();
		m_bStatus = packet.ReadByte();
		
		m_StartTime.GetInfoPacket(packet);
	}

	public void	SetEpisodeTemplate(EpisodeTemplate pEpisodeTemplate)
	{
		m_pEpisodeTemplate = pEpisodeTemplate;

		if(pEpisodeTemplate != null)
			m_szName = pEpisodeTemplate.m_szName;
	}
}
