/*
 * Animates and reacts to a tappable decoration. FaceAnimation steps a sprite-sheet texture offset
 * by elapsed time, FDecoAnimation wraps an RSAnimationMgr built on the decoration's object, and
 * FunctionDecoObject ties both to the Unity lifecycle. Awake creates the animation, sound, effect
 * and picking helpers, then InitBounds gives the first BoxCollider to the picker. Each LateUpdate
 * first picks a random idle clip whenever the manager reports an update is due, then plays the
 * touch clip if the object was touched. An accepted clip may play a sound, and more than eight
 * accepted touches within one five-second window open a chat popup.
 */
using UnityEngine;

//------------------------------------------------------------------------------
// FaceAnimation
//------------------------------------------------------------------------------

public class FaceAnimation
{
	public  Material    material;
	private Vector2     size;
	private Vector2     offset;
	public  int         uvAnimationTileX = 2;
	public  int         uvAnimationTileY = 2;

	public float framesPerSecond = 5.0f;

	private int index = 0;
	private float uIndex = 0;
	private float vIndex = 0;
	private float m_fDeltaTime = 0;
	/// <summary>
	/// Starts at -1 so the first FaceAni call writes the material, because a frame index computed
	/// from nonnegative elapsed time is never -1.
	/// </summary>
	private int m_nCurIndex = -1;

	private int m_nTotalTile = 0;

	public FaceAnimation()
	{
		size = new Vector2();
		offset = new Vector2();
	}
	
	/// <summary>
	/// Must run before FaceAni, since until then the tile count is zero and the modulo there
	/// divides by zero. For x=2, y=2 the tile size becomes (0.5, 0.5) and the total is 4 tiles.
	/// </summary>
	public void Init( GameObject Go, int x, int y, float spd, Material mat )
	{
		uvAnimationTileX = x;
		uvAnimationTileY = y;
		framesPerSecond = 5.0f;
		size.x = 1.0f/uvAnimationTileX;
		size.y = 1.0f/uvAnimationTileY;
		material = mat;
		m_nCurIndex = -1;

		index = 0;
		m_nTotalTile = uvAnimationTileX*uvAnimationTileY;
	}
	
	public void FaceAni( float fDeltaTime )
    {
		// Accumulates time in frame units, so 0.1 s at 5 frames per second adds 0.5.
		m_fDeltaTime += fDeltaTime * framesPerSecond;
		// Wraps the frame count onto the sheet: 6.3 accumulated frames with 4 tiles gives (int)6.3
		// % 4 = 2.
		index = (int)m_fDeltaTime % m_nTotalTile;
		// Skips the material writes while the frame is unchanged.
		if( index == m_nCurIndex ) return;
		m_nCurIndex = index;

		// Column and row of the tile: index 2 on a 2-wide sheet gives u=0, v=1.
		uIndex = index%uvAnimationTileX;
		vIndex = index/uvAnimationTileX;
		
		offset.x = ( uIndex*size.x );
		// Counts rows from the top because the UV origin is bottom-left: with a tile height of
		// 0.5, row 0 gives 0.5 and row 1 gives 0.
		offset.y = (1.0f - size.y - vIndex*size.y);
		
		material.SetTextureOffset("_MainTex", offset);
		material.SetTextureScale("_MainTex", size);
	}
}

// -------------------------------------------------------------------------------- Fdeco animation
public class FDecoAnimation
{
	public RSAnimationMgr m_AnimationMgr;
	public FunctionDecoObject m_pFunctionDeco;

	public FDecoAnimation( FunctionDecoObject pFunctionDeco )
	{
		m_pFunctionDeco = pFunctionDeco;

		// OnAwakeAnimation is called immediately after the manager is built.
		m_AnimationMgr = new RSAnimationMgr( pFunctionDeco.gameObject, 3 );
		m_AnimationMgr.OnAwakeAnimation();
	}

	/// <summary>
	/// True only while a current animation exists and its ID is 0 or 1, which match eFA_IDLE and
	/// eFA_IDLE2.
	/// </summary>
	public bool IsStand()
	{
		if( m_AnimationMgr.m_pCurAnimation == null )
			return false ;

		if( m_AnimationMgr.m_pCurAnimation.m_wID == 0 ||
			m_AnimationMgr.m_pCurAnimation.m_wID == 1 )
		{
			return true;
		}
		return false;
	}

	public void OnStand()
	{
		OnEmotion( 0 );
	}

	/// <summary>
	/// Returns the manager's result, which FunctionDecoObject uses to decide whether to play a
	/// sound.
	/// </summary>
	public bool OnEmotion( short wAmimationID )
	{
		bool bRet = m_AnimationMgr.OnEmotion( wAmimationID );
		return bRet;
	}

	/// <summary>
	/// A true result tells OnUpdateAI to pick a new idle emotion.
	/// </summary>
	public bool OnUpdateAnimation( float fDeltaTime )
	{
		return m_AnimationMgr.OnCheckUpdateEnabled( fDeltaTime );
	}
}
// -------------------------------------------------------------------------------- Function deco object

public class FunctionDecoObject : FCBaseMonoBehaviour
{
	/// <summary>
	/// The values are cast to short and passed on as animation IDs.
	/// </summary>
	public enum eFDAnimation
	{
		eFA_IDLE = 0,
		eFA_IDLE2,
		eFA_TOUCH,
	};

	public FDecoAnimation m_pAnimation;
	public RSSoundMgr m_pSoundMgr;
	public RSEffectMgr m_pEffectMgr;
	/// <summary>
	/// Counts accepted touch clips. OnUpdateAI clears it every five seconds.
	/// </summary>
	public uint m_dwTouchCount;
	public float m_fCheckTouchCountTime;
	public staticObjectPicking m_pPicking;

	private BoxCollider m_pCollider;
	private float m_fTime;

	public FunctionDecoObject()
	{
	}
	
	protected override void Awake()
	{
		base.Awake();
		m_pAnimation = new FDecoAnimation( this );
		m_pSoundMgr = new RSSoundMgr( gameObject );
		m_pEffectMgr = new RSEffectMgr( gameObject );
		m_pPicking = new staticObjectPicking( gameObject );

		gameObject.layer = LayerMask.NameToLayer("OBJECT");

		m_dwTouchCount = 0;
		m_fCheckTouchCountTime = 0f;

		// Registers this object as PCat on the brother object when one exists.
		if( SingleTon.Brother.m_pBrotherObject != null )
		{
		    SingleTon.Brother.m_pBrotherObject.PCat = this;
		}

		// Must follow the picker's creation, because InitBounds writes its collider and bounds
		// into m_pPicking.
		InitBounds();
	}
	
	protected override void Start()
	{
		base.Start();
	}

	protected override void LateUpdate()
	{
		base.LateUpdate();

		// AI runs before picking, so a touch in the same frame requests the touch clip after any
		// idle clip.
		OnUpdateAI();

		OnUpdatePicking();
	}

	private void OnUpdatePicking()
	{
		bool bPicked = m_pPicking.IsTouched();
		if( bPicked )
		{
			OnEmotion( eFDAnimation.eFA_TOUCH );
		}
	}

	protected virtual void OnUpdateAI()
	{
		if( m_pAnimation.OnUpdateAnimation( Time.deltaTime ) )
		{
			OnEmotionAI();
		}
		else if( m_pAnimation.IsStand() )
		{
		}

		m_fCheckTouchCountTime += Time.deltaTime; 
		// The window is fixed rather than sliding: the timer resets every five seconds whether or
		// not anything was touched.
		if( m_fCheckTouchCountTime > 5f )
		{
			m_fCheckTouchCountTime = 0f;
			m_dwTouchCount = 0;
		}
	}

	protected virtual void OnEmotionAI()
	{
		// The integer overload excludes its maximum, so this yields only 0 or 1.
		byte bRand = (byte)Random.Range ( 0, 2 );
		switch( bRand )
		{
			case 0: OnEmotion( eFDAnimation.eFA_IDLE ); break;
			case 1: OnEmotion( eFDAnimation.eFA_IDLE2 ); break;
		}
	}

	public void OnEmotion( eFDAnimation eAnimation )
	{
		bool bRet = m_pAnimation.OnEmotion( (short)eAnimation );
		// Sound and touch counting happen only when the manager accepted the clip.
		if( bRet ) OnEmotionSound( eAnimation );
	}

	protected virtual void OnEmotionSound( eFDAnimation eAnimation )
	{
		switch( eAnimation )
		{
		case eFDAnimation.eFA_IDLE:
			// Range(0, 100) yields 0 to 99, so values below 10 give a 10% chance.
			byte bIdleSoundRand = (byte)Random.Range( 0, 100 );
			if( bIdleSoundRand < 10 ) GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)5037 );
			break;
		case eFDAnimation.eFA_IDLE2:
			byte bIdleSoundRand2 = (byte)Random.Range( 0, 100 );
			if( bIdleSoundRand2 < 10 ) GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)5038 );
			break;
		case eFDAnimation.eFA_TOUCH:
			m_dwTouchCount ++;
			// Each accepted touch from the ninth onward in a window opens a new popup, which
			// replaces the previous one.
			if( m_dwTouchCount > 8 )
			{
				OnSelfChatting( GlobalData.g_SisterEmotionTalkTemplate.GetString( SingleTon.Brother.m_BrotherInfo.EADT,
					SisterEmotionTalkTemplate.eEmotionTalkType.NOTOUCH ),
					gameObject.transform.position );
			}

			// 소리
			byte bRand = (byte)Random.Range( 0, 100 );
			if( bRand < 10 ) GlobalData.g_FXSoundMgr.OnFXSoundPlay( (ushort)5039 );
			break;
		}

	}

	private void InitBounds()
	{
		// Takes the first BoxCollider found on the object or its children. If none is found, the
		// picker gets no collider or bounds.
		BoxCollider[] pBox = gameObject.GetComponentsInChildren<BoxCollider>();
		if( pBox != null && pBox.Length > 0 )
		{
			m_pCollider = pBox[0];
			m_pPicking.PBoxCollider = m_pCollider;
			// The bounds are captured once here.
			m_pPicking.PBounds = m_pCollider.bounds;
		}
	}

	//-----------------------------------------------------------------------------------------------------------
	public virtual void OnSelfChatting( string szChatting, Vector3 vPos )
	{
		// Destroys the first RSGuiPopupChat found anywhere in the scene, whichever object owns it.
		OnCloseSelfChatting();

		// Time.time in the name keeps popups created at different moments distinguishable.
		GameObject pObject = new GameObject( "Chat_"+Time.time );
		RSGuiPopupChat pPopupChat = pObject.AddComponent< RSGuiPopupChat >();

		pObject.transform.position = vPos;
		// The holder object is scaled to zero, so the popup shows only through its GUI rect.
		pObject.transform.localScale = new Vector3(0f,0f,0f);
		pPopupChat.SetUpInfo( gameObject, szChatting, null, true );
		Rect rect = pPopupChat.m_Rect;
		// The rect position is taken from GlobalData's screen scaling rather than from the world
		// position.
		rect.x = GlobalData.CalScreenWidth( 265 );
		rect.y = GlobalData.CalScreenHeight( 290 );
		pPopupChat.m_Rect = rect;

		m_fTime = 0.0f;
	}

	public void OnCloseSelfChatting()
	{
		RSGuiPopupChat pPopupChat = FindObjectOfType(typeof(RSGuiPopupChat)) as RSGuiPopupChat;
		if( pPopupChat != null ) Destroy( pPopupChat.gameObject );
	}
}
