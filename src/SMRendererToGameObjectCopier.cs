using UnityEngine;

/// <summary>
/// Helpers for equipment meshes and atlas-textured quads.
/// </summary>
public static class SMRendererToGameObjectCopier
{
	/// <summary>
	/// Rebinds the equipment's skinned mesh to the body's bones, matched by bone name through the
	/// body's skin info. Returns false, changing nothing, when a bone or the info is missing.
	/// </summary>
	public static bool BoneReSorting( ref CBasicSkinMeshInfo pInfo, GameObject pDummy, ref GameObject pEquipObject )
	{
		if( pInfo == null || pInfo.pmpOriginalBone == null || pInfo.plistOriginalBones == null || pDummy == null || pEquipObject == null )
			return false;

		SkinnedMeshRenderer pRenderer = pEquipObject.GetComponentInChildren<SkinnedMeshRenderer>();
		if( pRenderer == null )
			return false;

		Transform[] arBones = new Transform[pRenderer.bones.Length];
		for( int i = 0; i < arBones.Length; ++i )
		{
			int nIndex;
			if( pRenderer.bones[i] == null || !pInfo.pmpOriginalBone.TryGetValue( pRenderer.bones[i].name, out nIndex ) || nIndex >= pInfo.plistOriginalBones.Count )
				return false;

			arBones[i] = pInfo.plistOriginalBones[nIndex];
		}
		pRenderer.bones = arBones;
		return true;
	}

	/// <summary>
	/// Shows one atlas sprite on the renderer: the atlas texture, offset and scaled to the sprite.
	/// </summary>
	public static void ChangeMaterialFromAtlas( Renderer pRenderer, VALRERENSprite pSprite )
	{
		if( pRenderer == null || pSprite == null || pRenderer.sharedMaterial == null )
			return;

		VALRERENAtlasManager.eVALRERENAtlasName eAtlasName = pSprite.VALRERENAtlasName;
		UIAtlas pAtlas = VALRERENAtlasManager.Instance.getAtlas( ref eAtlasName );
		if( pAtlas != null )
			pRenderer.sharedMaterial.mainTexture = pAtlas.texture;

		Rect rt = pSprite.RtCoords;
		pRenderer.sharedMaterial.SetTextureOffset( "_MainTex", new Vector2( rt.x, rt.y ) );
		pRenderer.sharedMaterial.SetTextureScale( "_MainTex", new Vector2( rt.width, rt.height ) );
	}
}
