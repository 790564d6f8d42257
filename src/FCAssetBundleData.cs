/*
 * Derives from FCBaseMonoBehaviour and holds a WWW and an AssetBundle field; both bool methods
 * return false.
 */
using UnityEngine;

class FCAssetBundleData : FCBaseMonoBehaviour
{
	private WWW m_pWWW;
	private AssetBundle m_pAssetBundle;
	
	public FCAssetBundleData()
	{
	
	}
	
	public bool  makeAssetBundleData( string [] arAssetBundleData )
	{
		bool bReturnValue = false;
		
		return bReturnValue;
	}
	
	public bool  loadAssetBundleData()
	{
		bool bReturnValue = false;
		
		return bReturnValue;
	}

}
