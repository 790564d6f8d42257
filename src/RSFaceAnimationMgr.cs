/*
 * Keeps face expressions keyed by id, each a FaceAnimation plus a texture loaded when it is added.
 * Playing a code swaps the head material's main texture and starts a countdown; OnUpdate counts it
 * down, brings back the first-added face when it runs out, and steps the current face's animation.
 * Nothing animates until OnFaceAniPlay is first called, because adding faces leaves no face
 * current.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Face expressions of the head: each is a texture sheet animated on the head material by a
/// FaceAnimation. A played face lasts the given time, then the first face added comes back.
/// </summary>
public class RSFaceAnimationMgr
{
	private class FaceEntry
	{
		public FaceAnimation	m_pAnimation = new FaceAnimation();
		public Texture			m_pTexture;
	}

	private GameObject								m_pHeadObject;
	private Dictionary<ushort, FaceEntry>				m_mapData = new Dictionary<ushort, FaceEntry>();
	private FaceEntry								m_pDefault;
	private FaceEntry								m_pCurrent;
	private float									m_fRemainTime;

	public RSFaceAnimationMgr( GameObject pHeadObject )
	{
		m_pHeadObject = pHeadObject;
	}

	public void AddFaceAnimation( ushort wID, Material pMaterial, int nTileX, int nTileY, float fSpeed, int nStartIndex, string szTexture )
	{
		FaceEntry pEntry = new FaceEntry();
		pEntry.m_pAnimation.Init( m_pHeadObject, nTileX, nTileY, fSpeed, pMaterial );
		pEntry.m_pTexture = AssetBundleModule.Load( szTexture, typeof(Texture) ) as Texture;

		// Re-adding an id replaces its entry, but the default stays the first entry added until
		// RemoveFaceAnimationAll clears it.
		m_mapData[wID] = pEntry;
		if( m_pDefault == null )
			m_pDefault = pEntry;
	}

	public void RemoveFaceAnimationAll()
	{
		m_mapData.Clear();
		m_pDefault = null;
		m_pCurrent = null;
	}

	public void OnFaceAniPlay( BrotherObject.eFaceCode eCode, float fTime )
	{
		// An unknown code leaves the current face and its timer unchanged.
		if( !m_mapData.ContainsKey( (ushort)eCode ) )
			return;

		SetFace( m_mapData[(ushort)eCode] );
		m_fRemainTime = fTime;
	}

	public void OnUpdate( float fDeltaTime )
	{
		if( m_pCurrent == null || m_pCurrent.m_pAnimation.material == null )
			return;

		if( m_pCurrent != m_pDefault )
		{
			m_fRemainTime -= fDeltaTime;
			if( m_fRemainTime <= 0f && m_pDefault != null )
				SetFace( m_pDefault );
		}
		m_pCurrent.m_pAnimation.FaceAni( fDeltaTime );
	}

	private void SetFace( FaceEntry pEntry )
	{
		m_pCurrent = pEntry;
		if( pEntry.m_pAnimation.material != null && pEntry.m_pTexture != null )
			pEntry.m_pAnimation.material.mainTexture = pEntry.m_pTexture;
	}
}
