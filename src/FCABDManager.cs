/*
 * Keeps an array of name-to-FCAssetBundleData dictionaries behind a bundle-name lookup. As
 * written, makeAssetBundleName returns an empty string, both bool methods return false and Load
 * returns null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

class FCABDManager
{
	/// <summary>
	/// An array of dictionaries; nothing in this class assigns it, so it stays null.
	/// </summary>
	private Dictionary<string, FCAssetBundleData> []m_mapData;
	
	public FCABDManager()
	{
	}
	
	private string  makeAssetBundleName( string szAsseBundleName )
	{
		string szReturnName = string.Empty;
		
		return szReturnName;
	}
	
	private bool  loadAssetBundleName( string szABName )
	{
		bool bReturnName = false;
		
		
		return bReturnName;
	}
	
	public bool  makeAssetBundleData( string szAssetBundleName, string [] arAssetBundleData )
	{
		bool bReturnValue = false;
		
		string szABName = makeAssetBundleName( szAssetBundleName );
		
		return bReturnValue;
	}
	
	public UnityEngine.Object Load( string szAssetBundleName, System.Type type)
	{
		string szABName = makeAssetBundleName( szAssetBundleName );
		
		UnityEngine.Object objReturnValue = null;
		return objReturnValue;
	}
}
