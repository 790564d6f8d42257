using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One effect: a copy of the template's prefab under its parent, shown for its play time and then
/// destroyed. Without the prefab (art not shipped) an empty object with a renderer and material
/// stands in, so callers that tint it still work.
/// </summary>
public class RSEffect
{
	public GameObject	m_pEffectObject;
	public bool			m_flagFadeOut;

	private float		m_fPlayTime;
	private float		m_fCurTime;
	private bool		m_flagPlay;

	public RSEffect( GameObject pParent, EffectTemplate pTemplate )
	{
		GameObject pPrefab = pTemplate.OnLoad();
		if( pPrefab != null )
		{
			m_pEffectObject = (GameObject)Object.Instantiate( pPrefab );
		}
		else
		{
			m_pEffectObject = new GameObject( "Effect_" + pTemplate.m_wID );
			m_pEffectObject.AddComponent<MeshRenderer>().sharedMaterial = new Material( Shader.Find( "Particles/Additive" ) );
		}

		if( pParent != null )
		{
			m_pEffectObject.transform.parent		= pParent.transform;
			m_pEffectObject.transform.localPosition	= pTemplate.m_vPos;
		}
		m_pEffectObject.active = false;
	}

	public void OnPlay( float fTime )
	{
		m_fPlayTime	= fTime;
		m_fCurTime	= 0f;
		m_flagPlay	= true;
		m_pEffectObject.active = true;
	}

	public void OnPlay( Vector3 vPos, float fTime )
	{
		m_pEffectObject.transform.position = vPos;
		OnPlay( fTime );
	}

	public void AddChild( Transform pParent )
	{
		m_pEffectObject.transform.parent = pParent;
	}

	public void ChangeTexture( VALRERENSprite pSprite )
	{
		SMRendererToGameObjectCopier.ChangeMaterialFromAtlas( m_pEffectObject.renderer, pSprite );
	}

	/// <summary>
	/// Returns false once the play time is over and the object is gone.
	/// </summary>
	public bool OnUpdate( float fDeltaTime )
	{
		if( !m_flagPlay )
			return true;

		m_fCurTime += fDeltaTime;
		if( m_fCurTime >= m_fPlayTime )
		{
			OnRemove();
			return false;
		}

		Renderer pRenderer = m_pEffectObject.renderer;
		if( m_flagFadeOut && pRenderer != null && pRenderer.sharedMaterial != null )
		{
			Color col = pRenderer.sharedMaterial.color;
			col.a = 1f - m_fCurTime / m_fPlayTime;
			pRenderer.sharedMaterial.color = col;
		}
		return true;
	}

	public void OnRemove()
	{
		m_flagPlay = false;
		if( m_pEffectObject != null )
			Object.Destroy( m_pEffectObject );
	}
}

/// <summary>
/// The effects of one owner object; OnUpdate drops those whose time is over.
/// </summary>
public class RSEffectMgr
{
	private GameObject		m_pOwner;
	private List<RSEffect>	m_listEffect = new List<RSEffect>();

	public RSEffectMgr( GameObject pOwner )
	{
		m_pOwner = pOwner;
	}

	public RSEffect CreateRSEffect( EffectTemplate pTemplate )
	{
		return CreateRSEffect( m_pOwner, pTemplate );
	}

	public RSEffect CreateRSEffect( GameObject pParent, EffectTemplate pTemplate )
	{
		RSEffect pEffect = new RSEffect( pParent, pTemplate );
		m_listEffect.Add( pEffect );
		return pEffect;
	}

	public void OnUpdate( float fDeltaTime )
	{
		m_listEffect.RemoveAll( pEffect => !pEffect.OnUpdate( fDeltaTime ) );
	}

	public void RemoveAll()
	{
		foreach( RSEffect pEffect in m_listEffect )
		{
			pEffect.OnRemove();
		}
		m_listEffect.Clear();
	}
}
