using UnityEngine;

/// <summary>
/// Plays the body animations of a brother (kind 0), an elder (kind 1) or a decoration (kind 3) by
/// id. A brother's ids are eSisterAnimationKind values; an elder's are 0-9 punch and kick, 10-34
/// weapon attacks, 35-39 guard. Clips are looked up on the object's Animation by name (the
/// eSisterAnimationKind name, or the id); without one a clip lasts CLIP_LENGTH. Attack clips send
/// the object OnHitEvent (OnSkillEvent for the brother's special) halfway, as the clips' events do.
/// </summary>
public class RSAnimationMgr
{
	public enum eRGA_BATTLE
	{
		eRBA_AVOID_STAND				= (int)eSisterAnimationKind.eSAK_BATTLE_IDLE,
		eRBA_STAND_DIE					= (int)eSisterAnimationKind.eSAK_BATTLE_LIFEPERCENT_0,
		eRBA_STAND_WITHOUT_WEAPON_DIE	= (int)eSisterAnimationKind.eSAK_EMOTION_FALL_DOWN,
	}

	public enum eRGA_CHARACTERVIEW
	{
		eRCA_GENERAL_IDLE				= (int)eSisterAnimationKind.eSAK_GENERAL_IDLE,
	}

	public class RSAnimation
	{
		public short	m_wID;
		public bool		m_flagPlaying;
		public bool		m_flagHold;			// a die pose stays after its clip ends
		public string	m_szEvent;			// message sent halfway through, or null
		public float	m_fLength;
		public float	m_fCurTime;
	}

	private const float		CLIP_LENGTH		= 1.0f;
	private const short		ELDER_STAND		= 1;
	private const short		ELDER_HITTED	= 40;
	private const short		ELDER_DIE		= 50;

	public RSAnimation		m_pCurAnimation;
	public BrotherObject	m_pBrotherObject;
	public ushort			m_uBrotherLevel;

	private GameObject		m_pGameObject;
	private byte			m_bKind;

	public RSAnimationMgr( GameObject pGameObject, byte bKind )
	{
		m_pGameObject	= pGameObject;
		m_bKind			= bKind;
	}

	public void OnAwakeAnimation()
	{
		OnStand( 0 );
	}

	/// <summary>
	/// Advances the clip; true when no clip is running any more, so the caller picks the next one.
	/// </summary>
	public bool OnCheckUpdateEnabled( float fDeltaTime )
	{
		OnUpdate( fDeltaTime );
		return m_pCurAnimation == null || ( !m_pCurAnimation.m_flagPlaying && !m_pCurAnimation.m_flagHold );
	}

	public void OnUpdate( float fDeltaTime )
	{
		RSAnimation pAni = m_pCurAnimation;
		if( pAni == null || !pAni.m_flagPlaying )
			return;

		pAni.m_fCurTime += fDeltaTime;
		if( pAni.m_szEvent != null && pAni.m_fCurTime >= pAni.m_fLength * 0.5f )
		{
			string szEvent = pAni.m_szEvent;
			pAni.m_szEvent = null;
			m_pGameObject.SendMessage( szEvent, SendMessageOptions.DontRequireReceiver );
		}
		if( pAni.m_fCurTime < pAni.m_fLength )
			return;

		pAni.m_flagPlaying = false;
		// An elder has no caller choosing its next pose, so it goes back to standing by itself.
		if( m_bKind == 1 && !pAni.m_flagHold )
			OnStand( 0 );
	}

	public bool OnEmotion( short wID )
	{
		if( wID < 0 )
			return false;

		Play( wID, false, null );
		return true;
	}

	public eSisterAnimationKind GetEmotion( string szName )
	{
		eSisterAnimationKind eKind;
		if( szName != null && System.Enum.TryParse<eSisterAnimationKind>( szName, out eKind ) )
			return eKind;

		return eSisterAnimationKind.eSAK_GENERAL_IDLE;
	}

	public void OnAttack( byte bType )
	{
		Play( bType, false, "OnHitEvent" );
	}

	/// <summary>
	/// The brother's own attack: weapon or bare hand and leg, weak or strong, now and then the
	/// special, more often at a higher level.
	/// </summary>
	public void OnAttackProc()
	{
		bool flagWeapon = m_pBrotherObject != null && m_pBrotherObject.m_pAnimation != null && m_pBrotherObject.m_pAnimation.m_pWeaponItemTemplate != null;
		int nRand = Random.Range( 0, 100 );
		if( nRand < 5 + m_uBrotherLevel / 10 )
		{
			Play( (short)eSisterAnimationKind.eSAK_BATTLE_SPECIAL, false, "OnSkillEvent" );
			return;
		}

		eSisterAnimationKind eKind = flagWeapon ? eSisterAnimationKind.eSAK_BATTLE_WEAPON_WEAK
			: ( nRand < 50 ? eSisterAnimationKind.eSAK_BATTLE_NO_WEAPON_WEAK : eSisterAnimationKind.eSAK_BATTLE_LEG_WEAK );
		Play( (short)( (int)eKind + nRand % 2 ), false, "OnHitEvent" );
	}

	public void OnAttacked( byte bType )
	{
		if( m_bKind == 1 )
			Play( (short)( ELDER_HITTED + bType ), false, null );
		else
			Play( (short)( (int)eSisterAnimationKind.eSAK_BATTLE_HITTED_WEAK_00 + Mathf.Min( bType, 2 ) ), false, null );
	}

	public void OnDefend( byte bType )
	{
		if( m_bKind == 1 )
		{
			// Type 3 lowers the guard.
			if( bType == 3 )
				OnStand( 0 );
			else
				Play( (short)( 35 + Mathf.Min( bType, 4 ) ), false, null );
		}
		else
		{
			Play( (short)( bType == 0 ? eSisterAnimationKind.eSAK_BATTLE_GUARD : eSisterAnimationKind.eSAK_BATTLE_AVOID ), false, null );
		}
	}

	public void OnStand( byte bType )
	{
		if( m_bKind == 1 )
			Play( ELDER_STAND, false, null );
		else if( m_bKind == 0 )
			Play( bType == 0 ? (short)eRGA_CHARACTERVIEW.eRCA_GENERAL_IDLE : (short)eRGA_BATTLE.eRBA_AVOID_STAND, false, null );
		else
			Play( 0, false, null );
	}

	public void OnDie( byte bType )
	{
		if( m_bKind == 1 )
			Play( ELDER_DIE, true, null );
		else
			Play( (short)( bType == 0 ? eRGA_BATTLE.eRBA_STAND_DIE : eRGA_BATTLE.eRBA_STAND_WITHOUT_WEAPON_DIE ), true, null );
	}

	/// <summary>
	/// The brother's special attack runs to its end; any other clip may be cut by a hit.
	/// </summary>
	public bool CanInterruptAnimation()
	{
		if( m_bKind != 0 || m_pCurAnimation == null || !m_pCurAnimation.m_flagPlaying )
			return true;

		return m_pCurAnimation.m_wID != (short)eSisterAnimationKind.eSAK_BATTLE_SPECIAL
			&& m_pCurAnimation.m_wID != (short)eSisterAnimationKind.eSAK_BATTLE_SKILL;
	}

	private void Play( short wID, bool flagHold, string szEvent )
	{
		RSAnimation pAni	= new RSAnimation();
		pAni.m_wID			= wID;
		pAni.m_flagPlaying	= true;
		pAni.m_flagHold		= flagHold;
		pAni.m_szEvent		= szEvent;
		pAni.m_fLength		= CLIP_LENGTH;

		Animation pAnimation = m_pGameObject != null ? m_pGameObject.animation : null;
		string szClip = m_bKind == 0 ? ( (eSisterAnimationKind)wID ).ToString() : wID.ToString();
		if( pAnimation != null && pAnimation[szClip] != null )
		{
			pAnimation.CrossFade( szClip );
			pAni.m_fLength = pAnimation[szClip].length;
		}
		m_pCurAnimation = pAni;
	}
}
