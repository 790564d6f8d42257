/*
 * Makes an object a tappable lucky-card box. Awake sets up a picker with a 1.5 s delay and a box
 * collider. Each LateUpdate destroys the box once the player's lucky-card flag reads zero, and
 * otherwise sends a lucky-card request whenever the picker reports a touch.
 */
using UnityEngine;

public class PresentBoxObject : FCBaseMonoBehaviour
{
	public staticObjectPicking m_pPicking;

	private BoxCollider m_pCollider;

	public PresentBoxObject()
	{
	}
	
	protected override void Awake()
	{
		base.Awake();

		m_pPicking = new staticObjectPicking( gameObject );
		m_pPicking.SetDelay( 1.5f );

		gameObject.layer = LayerMask.NameToLayer("OBJECT");

		InitBounds();
	}
	
	protected override void Start()
	{
		base.Start();
	}
	
	protected override void LateUpdate()
	{
		if( SingleTon.MyChar.m_bCanGetLuckyCard == 0 )
		{
			Destroy( gameObject );
			return;
		}

		base.LateUpdate();
		
		OnUpdatePicking();
	}

	private void OnUpdatePicking()
	{
		bool bPicked = m_pPicking.IsTouched();
		if( bPicked )
		{
			SingleTon.MyChar.SendCS_IF_GETLUCKYCARD_REQ();
		}
	}

	private void InitBounds()
	{
		BoxCollider[] pBox = gameObject.GetComponentsInChildren<BoxCollider>();
		if( pBox != null && pBox.Length > 0 )
		{
			m_pCollider = pBox[0];
		}
		else
		{
			// Without any existing collider, a small default box is added so the picker still gets
			// bounds.
			m_pCollider = gameObject.AddComponent< BoxCollider >();
			m_pCollider.center = new Vector3( 0, 0.07f, 0 );
			m_pCollider.size = new Vector3( 0.14f, 0.17f, 0.16f );
		}

		m_pPicking.PBoxCollider = m_pCollider;
		m_pPicking.PBounds = m_pCollider.bounds;
	}
}
