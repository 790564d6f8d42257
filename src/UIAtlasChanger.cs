/*
 * Sets the reference atlas's replacement to the high-quality or standard atlas, chosen by
 * StringData.IsHighQuality(), then removes this component and unloads unused assets. Awake tries
 * first. If any of the three atlases is missing at that point, LateUpdate tries once more and
 * destroys the component either way.
 */
using UnityEngine;

class UIAtlasChanger : FCBaseMonoBehaviour
{
	public UIAtlas atlas_sd;
	public UIAtlas atlas_hd;
	public UIAtlas atlas_ref;
	
	bool bSetting = false;

	protected override void Awake()
	{
		initAtlas();
		base.Awake();
	}

	bool IsPossible()
	{
		if(atlas_ref != null && atlas_sd != null && atlas_hd != null)
			return true;
		return false;
	}

	public void initAtlas()
	{
		if(IsPossible())
		{
			bSetting = true ;
			UIAtlas aTlas = atlas_ref;
			if(aTlas)
			{
				if(StringData.IsHighQuality())
				{
					if(aTlas.replacement != atlas_hd)
						aTlas.replacement = atlas_hd;
				}
				else
				{
					if(aTlas.replacement != atlas_sd)
						aTlas.replacement = atlas_sd;
				}
			}
			DestroyImmediate(this);
			GlobalData.UnLoadUnusedAssets();
		}
	}
	
	protected override void LateUpdate()
	{
		base.LateUpdate();
		if(!bSetting)
		{
			initAtlas();
			Destroy(this);
		}
		else
		{
			Destroy(this);
		}
		GlobalData.UnLoadUnusedAssets();
	}
}
