using UnityEngine;

/// <summary>
/// A monster fought by the elder: stats from its NPC and balance templates, hit by the elder's
/// attacks and hitting back on a timer while the battle runs.
/// </summary>
public class MobObject : MonoBehaviour
{
	private const float		ATTACK_INTERVAL	= 1.5f;

	public uint				m_dwObjectID;
	public NpcTemplate		m_pMobTemplate;
	public byte				m_bKind;
	public ushort			m_wLevel;
	public string			m_szName;
	public ushort			m_wHp;
	public ushort			m_wHpMax;
	public ushort			m_wAP;
	public ushort			m_wDP;
	public Vector3			m_vHeadPos;

	private GameObject		m_pAttacker;
	private bool			m_flagBattle;
	private float			m_fAttackTime;

	public bool EnabledBattle
	{
		get { return m_flagBattle; }
		set { m_flagBattle = value; }
	}

	public void SetUp( uint dwObjectID, NpcTemplate pTemplate, byte bType, byte bKind, ushort wLevel, string szName )
	{
		m_dwObjectID	= dwObjectID;
		m_pMobTemplate	= pTemplate;
		m_bKind			= bKind;
		m_wLevel		= wLevel;
		m_szName		= szName;
		m_vHeadPos		= transform.position;
	}

	/// <summary>
	/// HP comes from the server; attack and defence from the balance row of the level.
	/// </summary>
	public void SetPower( ushort wLevel, BalanceTemplate pBalance, ushort wHp )
	{
		m_wLevel	= wLevel;
		m_wHp		= wHp;
		m_wHpMax	= wHp;
		if( pBalance != null )
		{
			m_wAP		= pBalance.m_wAP;
			m_wDP		= pBalance.m_wDP;
			m_wHpMax	= (ushort)Mathf.Max( wHp, pBalance.m_wHp );
		}
	}

	public void SetHp( ushort wHp )
	{
		m_wHp = wHp;
		ElderObject pElder = GetElder();
		if( pElder != null )
			pElder.OnChangeDisplayHpBar( m_wHp, m_wHpMax, false );
	}

	public bool IsDie()
	{
		return m_wHp == 0;
	}

	public void SetAttacker( byte bAttackerType, GameObject pAttacker )
	{
		m_pAttacker		= pAttacker;
		m_fAttackTime	= 0f;
	}

	/// <summary>
	/// Death comes from the server's result: the HP bar empties, the victory mark shows and the
	/// map drops the mob after two seconds.
	/// </summary>
	public void OnDie()
	{
		SetHp( 0 );
		Vector3 vPos = m_vHeadPos;
		vPos.y += 1.3f;
		SingleTon.MyChar.m_NumberCountDisplay.Display( 42, vPos );
		GlobalData.g_Map.RemoveMapObject( 3, gameObject, 2.0f );
	}

	/// <summary>
	/// Takes one elder hit. As with the brother, HP never drops below 1 here (the server decides the
	/// death) and the full damage is reported.
	/// </summary>
	public bool OnHitted( ElderObject pAttacker, byte bAttackCount, out byte bResult )
	{
		bResult = 0;
		if( GlobalData.g_Map.m_bBattleResult != 1 || pAttacker.IsDie() || IsDie() )
			return false;

		ushort wDamage = (ushort)Mathf.Max( 1, pAttacker.m_wAP * ( 10 + bAttackCount ) / 10 - m_wDP / 2 );
		m_wHp = (ushort)( m_wHp <= wDamage ? 1 : m_wHp - wDamage );

		SingleTon.MyChar.SendCS_BT_ATTACK_REQ( 1, SingleTon.MyChar.m_dwObjectID, 0, 3, wDamage );
		pAttacker.OnChangeDisplayHpBar( m_wHp, m_wHpMax, false );

		Vector3 vPos = m_vHeadPos;
		vPos.y += 1.8f;
		SingleTon.MyChar.m_NumberCountDisplay.Display( 0, (short)wDamage, vPos, false );
		return true;
	}

	void Update()
	{
		if( !m_flagBattle || m_pAttacker == null || IsDie() || GlobalData.g_Map == null || GlobalData.g_Map.m_bBattleResult != 1 )
			return;

		m_fAttackTime += Time.deltaTime;
		if( m_fAttackTime < ATTACK_INTERVAL )
			return;

		m_fAttackTime = 0f;
		ElderObject pElder = m_pAttacker.GetComponent<ElderObject>();
		if( pElder != null )
			pElder.OnHitted( this, (byte)Random.Range( 2, 4 ) );		// 2 kick, 3 punch
	}

	private ElderObject GetElder()
	{
		if( GlobalData.g_Map == null || GlobalData.g_Map.m_pElderObject == null )
			return null;

		return GlobalData.g_Map.m_pElderObject.GetComponent<ElderObject>();
	}
}
