/*
 * Detects taps on a BrotherObject's body by casting rays from screen touches against four bone
 * colliders found by name. InitBrother fills a table indexed by eColliderType. getPickingObject
 * and IsTouched then walk the current touches and, for each lifted or cancelled one, try breast,
 * head, left leg and right leg in that order through getPickingPos, stopping at the first hit.
 * getPickingObject shares m_fTime with getPickingPos as a cooldown between successful picks, while
 * IsTouched passes its own zeroed timer and so is never held back by it.
 */
using UnityEngine;


public class BrotherPicking
{
	public enum eColliderType
	{
		eCT_None,
		eCT_BREAST,
		eCT_HEAD,
		eCT_L_LEG,
		eCT_R_LEG,
		eCT_MAX
	}
	
	/// <summary>
	/// Seconds that must pass after a successful pick before getPickingObject can register another
	/// one.
	/// </summary>
	protected const	float		m_fConstDelay = 1.5f;

	private	RaycastHit		m_hit;
	private	Vector3			m_HitPoint;
	private	BrotherObject	m_pBrotherObject;
	private	BoxCollider[]	m_arBoxCollider= null;

	protected float			m_fTime;

	public BrotherPicking(BrotherObject pBrotherObject)
	{
		InitBrother ( pBrotherObject);
	}
	
	public void InitBrother(BrotherObject pBrotherObject)
	{
		if(m_arBoxCollider == null)
		{
			// One slot per enum value up to eCT_MAX, so five slots; slot 0 (eCT_None) is never
			// filled. The table is made once and reused by later calls.
			m_arBoxCollider	= new	BoxCollider[(int)eColliderType.eCT_MAX];
		}
		m_pBrotherObject		= pBrotherObject;
	
		BoxCollider[]	 arBoxCollider = m_pBrotherObject.gameObject.GetComponentsInChildren<BoxCollider>();
		
		// Matches on exact bone names. If several colliders share a name, the last one found fills
		// the slot; a region with no match leaves its slot as it was.
		foreach(BoxCollider pBoxCollider in arBoxCollider)
		{
			if (pBoxCollider.name == "breast_Bone1")
			{
				m_arBoxCollider[(int)eColliderType.eCT_BREAST] = pBoxCollider;
			}
			if (pBoxCollider.name == "Bip001 Head")
			{
				m_arBoxCollider[(int)eColliderType.eCT_HEAD] = pBoxCollider;
			}
			if (pBoxCollider.name == "Bip001 L Calf")
			{
				m_arBoxCollider[(int)eColliderType.eCT_L_LEG] = pBoxCollider;
			}
			if (pBoxCollider.name == "Bip001 R Calf")
			{
				m_arBoxCollider[(int)eColliderType.eCT_R_LEG] = pBoxCollider;
			}
		}
	}
	
	/// <summary>
	/// Returns true and the hit region when a lifted touch hits a collider, otherwise false with
	/// eCT_None. ePickedPos is set before each test so that, on a hit, it names the region that was
	/// hit.
	/// </summary>
	public bool getPickingObject(out eColliderType ePickedPos)
	{
		ePickedPos			= eColliderType.eCT_None;

		if(!FCPopUpUI.TopMenuTouchable)
			return false;

		bool			bPicked				=false;
		
		if(Input.touchCount !=0 || Input.GetKeyDown(KeyCode.Mouse0))
		{
			int nMaxFingers = Input.touchCount;
			for(int i = 0; i < nMaxFingers; i++)
			{
				Touch tt = Input.GetTouch(i);

				// don't check touches while player is moving
				switch(tt.phase) {
				// Only touches ending this frame are tested, so a pick fires when the finger
				// lifts.
				case TouchPhase.Ended:
				case TouchPhase.Canceled:
					if(!bPicked)
					{
						eColliderType eCT = eColliderType.eCT_BREAST;
						ePickedPos			= eColliderType.eCT_BREAST;
						bPicked				= getPickingPos(eCT ,tt.position, ref m_fTime);
					}
					if(!bPicked)
					{
						eColliderType eCT = eColliderType.eCT_HEAD;
						ePickedPos			= eColliderType.eCT_HEAD;
						bPicked				= getPickingPos(eCT ,tt.position, ref m_fTime);
					}
					if(!bPicked)
					{
						eColliderType eCT = eColliderType.eCT_L_LEG;
						ePickedPos			= eColliderType.eCT_L_LEG;
						bPicked				= getPickingPos( eCT ,tt.position, ref m_fTime);
					}
					if(!bPicked)
					{
						eColliderType eCT = eColliderType.eCT_R_LEG;
						ePickedPos			= eColliderType.eCT_R_LEG;
						bPicked				= getPickingPos( eCT ,tt.position, ref m_fTime);
					}
					break;
				}
			}

			// Clears the last region tried when nothing hit, so callers never see a region that
			// missed.
			if(!bPicked)
				ePickedPos			= eColliderType.eCT_None;
		}
		
		return bPicked;
	}

	/// <summary>
	/// Tests one region. The raycast runs only when no pick has happened yet (timer 0) or more than
	/// m_fConstDelay seconds have passed; a hit stores Time.time in the timer. Example: a hit at
	/// 10.0 s blocks further picks until after 11.5 s.
	/// </summary>
	private bool getPickingPos(eColliderType ePos, Vector2 vPosition, ref float fTimeSaved)
	{
		bool		bPicked		= false;
		if(fTimeSaved == 0 || Time.time - fTimeSaved > m_fConstDelay)
		{
			Ray			ray		= Camera.main.ScreenPointToRay(vPosition);
			if( m_arBoxCollider != null && m_arBoxCollider[(int)ePos] != null)
			{
				RaycastHit	hit;
				// The ray is tested against this collider alone, up to 100 units from the camera.
				if(m_arBoxCollider[(int)ePos].Raycast(ray, out hit, 100))
				{
					fTimeSaved	= Time.time;
					bPicked		= true;
				}
			}
		}
		
		return bPicked;
	}
	
	/// <summary>
	/// Runs the same region test as getPickingObject without reporting which region hit. The local
	/// timer starts at 0 on every call, so the cooldown never blocks and the field m_fTime is left
	/// untouched.
	/// </summary>
	public bool	IsTouched()
	{
		if(!FCPopUpUI.TopMenuTouchable)
			return false;

		bool			bPicked				=false;
		float			m_fTime=0;
		if(Input.touchCount !=0 || Input.GetKeyDown(KeyCode.Mouse0))
		{
			int nMaxFingers = Input.touchCount;
			for(int i = 0; i < nMaxFingers; i++)
			{
				Touch tt = Input.GetTouch(i);
				
				// don't check touches while player is moving
				switch(tt.phase) {
				case TouchPhase.Ended:
				case TouchPhase.Canceled:
					if(!bPicked)
						bPicked=getPickingPos(eColliderType.eCT_BREAST,tt.position,ref m_fTime);
					if(!bPicked)
						bPicked=getPickingPos(eColliderType.eCT_HEAD,tt.position,ref m_fTime);
					if(!bPicked)						
						bPicked=getPickingPos(eColliderType.eCT_L_LEG,tt.position,ref m_fTime);
					if(!bPicked)
						bPicked=getPickingPos(eColliderType.eCT_R_LEG,tt.position,ref m_fTime);
					break;
				}
			}
			
			
		}
		return bPicked;
	}
}
