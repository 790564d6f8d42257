using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A buff on the character or the brother. Wire form (PEFFECT): u32 uniqueID, u32 effectCode,
/// u8 positiveType, u32 remain (the server's time unit; shown as m_dwRemainSecond * 60 s).
/// </summary>
public class PositiveEffect
{
	public uint				m_dwUniqueID;
	public uint				m_dwEffectCode;
	public byte				m_bPositiveType;
	public uint				m_dwRemainSecond;
	public string			m_szRemainTime = string.Empty;
	public VALRERENSprite	m_PositiveTexIcon;

	public Rect				m_RectIconDouble;
	public Rect				m_RectIcon;
	public Rect				m_RectRemainTime;

	public void GetInfoPacket( Packet packet )
	{
		m_dwUniqueID		= packet.ReadDWord();
		m_dwEffectCode		= packet.ReadDWord();
		m_bPositiveType		= packet.ReadByte();
		m_dwRemainSecond	= packet.ReadDWord();
	}

	/// <summary>
	/// Lays the icon out at a screen position already scaled by the caller; the warning mark sits
	/// at its top right and the remaining time under it.
	/// </summary>
	public void SetDisplayInfoPossitive( float fX, float fY, int nMax )
	{
		m_RectIconDouble	= new Rect( fX, fY, GlobalData.CalScreenWidth(48), GlobalData.CalScreenHeight(48) );
		m_RectIcon			= new Rect( fX + GlobalData.CalScreenWidth(30), fY, GlobalData.CalScreenWidth(18), GlobalData.CalScreenHeight(18) );
		m_RectRemainTime	= new Rect( fX, fY + GlobalData.CalScreenHeight(48), GlobalData.CalScreenWidth(48), GlobalData.CalScreenHeight(18) );
		m_szRemainTime		= RSTime.ToStringTimeByMilliSecond( m_dwRemainSecond * 60 * 1000 );
	}
}

/// <summary>
/// The buffs of one character, keyed by unique id. Wire form (PEMGR): u16 n, n x PEFFECT.
/// </summary>
public class PositiveEffectMgr
{
	// Server buff types (PositiveEffect.m_bPositiveType).
	public enum ePositiveEffectType
	{
		ePEType_DOUBLE_HEART	= 9,
		ePEType_SantaCloth		= 16,
		ePEType_Hanbok			= 17,
	}

	private SerializableDictionary<uint, PositiveEffect> m_mapData = new SerializableDictionary<uint, PositiveEffect>();

	public void GetInfoPacket( Packet packet )
	{
		RemoveAll();
		ushort wCount = packet.ReadWord();
		for( ushort i = 0; i < wCount; ++i )
		{
			PositiveEffect pEffect = new PositiveEffect();
			pEffect.GetInfoPacket( packet );
			AddPositiveEffect( pEffect );
		}
	}

	public void AddPositiveEffect( PositiveEffect pEffect )
	{
		m_mapData[pEffect.m_dwUniqueID] = pEffect;
	}

	public PositiveEffect GetPositiveEffect( uint dwUniqueID )
	{
		if( !m_mapData.ContainsKey( dwUniqueID ) )
			return null;

		return m_mapData[dwUniqueID];
	}

	/// <summary>
	/// Removes every buff raised by the given effect code.
	/// </summary>
	public void RemovePositiveEffect( uint dwEffectCode )
	{
		List<uint> listID = new List<uint>();
		foreach( KeyValuePair<uint, PositiveEffect> pair in m_mapData )
		{
			if( pair.Value.m_dwEffectCode == dwEffectCode )
				listID.Add( pair.Key );
		}
		foreach( uint dwID in listID )
		{
			m_mapData.Remove( dwID );
		}
	}

	public void RemoveAll()
	{
		m_mapData.Clear();
	}

	public ArrayList GetList()
	{
		ArrayList pList = new ArrayList( m_mapData.Count );
		foreach( KeyValuePair<uint, PositiveEffect> pair in m_mapData )
		{
			pList.Add( pair.Value );
		}
		return pList;
	}

	public bool IsPossitiveEffectAbled( ePositiveEffectType eType )
	{
		foreach( KeyValuePair<uint, PositiveEffect> pair in m_mapData )
		{
			if( pair.Value.m_bPositiveType == (byte)eType )
				return true;
		}
		return false;
	}
}
