/*
 * Loads one asset bundle through Unity's WWW and serves asset loads from it, falling back to
 * Resources.Load for anything the bundle does not list. Startload clears earlier state, turns a
 * fixed list of project paths into lookup names and starts the request, either from the download
 * cache or from a file under persistentDataPath. Updateload must then be polled each frame: on
 * success SaveAssetBundle takes the bundle out of the WWW, and in file mode a failed read is
 * retried from the web URL. All state is static, so the process holds one bundle at a time.
 * ClientVersionClass holds static connection settings, including the server address used for the
 * bundle URL.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;


public class AssetBundleModule
{
	/// <summary>
	/// When false, Startload does nothing, Updateload reports Complete, progress reads 1 and both
	/// Load overloads go straight to Resources.
	/// </summary>
	private static bool m_bUseAssetBundle = true;

	private static bool m_bUseCache = true; // 캐쉬 방식 사용 여부
	/// <summary>
	/// Paired with the URL as the cache key for LoadFromCacheOrDownload, so a new number forces a
	/// fresh download instead of reusing the cached copy.
	/// </summary>
	private static int m_nAssetBundleVersion = 1;
	/// <summary>
	/// The bundle file name is prefix + "Android" + postfix, the same for the local path, the web
	/// URL and the saved file.
	/// </summary>
	private static string m_strAssetPrefixName = "Oppa-CN-1083-FontAtlas-";
	private static string m_strAssetPostfixName = ".AssetBundles";
	/// <summary>
	/// Built once when the class is first initialized, so a later change to
	/// ClientVersionClass.SZ_SERVER_IP does not reach this URL.
	/// </summary>
	private static string m_strAssetBundleWebBaseURL = "http://" + ClientVersionClass.SZ_SERVER_IP + "/AssetBundle/OppaHelpMe_CHN";
	
	/// <summary>
	/// The request in flight; it is null before Startload and after SaveAssetBundle hands its
	/// bundle over.
	/// </summary>
	private static WWW m_WWW = null;
	/// <summary>
	/// Set only by SaveAssetBundle or the property setter; while it is null both Load overloads use
	/// Resources.
	/// </summary>
	private static AssetBundle m_AssetBundle = null;
	
	// 하나의 에셋 번들만을 사용하도록 한다.
	
	public static AssetBundle _AssetBundle
	{
		get { return m_AssetBundle; }
		set { m_AssetBundle = value; }
	}
	
	/// <summary>
	/// Set after a successful save so that later Updateload calls return Complete without touching
	/// m_WWW, which is null by then.
	/// </summary>
	private static bool m_bIsComplete = false;
	/// <summary>
	/// Checked with m_bUseCache before the switch to the web URL; Startload clears it.
	/// </summary>
	private static bool m_bChangePathToURL = false;
	// assetNameList: assetbundle에 넣는 에셋을 넣기 위함.
	private static string[] m_strAssetNameList;
	
	// AssetBundleModule에서만 이름으로 검색할 때
	// 검색을 할 이름을 저장한다.
	private static string[] m_strAssetSimpleNameList = null;

	#region UpdateErrorCode

	/// <summary>
	/// Result of each Updateload poll.
	/// </summary>
	public enum UpdateErrorCode
	{
		Complete, // 완료
		/// <summary>
		/// Alias of Complete with the same value, so a check against either name matches both.
		/// </summary>
		WWWLoadTEXTURESDONE = Complete, // PreLoadData starts OnLoad on it
		Update,  // 업데이트
		ChangePathToURL, // 캐쉬를 사용하지 않을 경우, URL로 재다운로드.
		Error
	}	
	#endregion
	
	///////////////////////////////////////////////////////////////////////////
	// 클라이언트 버전에 따라 에셋 번들 사용할지 변수를 받아온다.
	public static void SettingUseAssetBundle(GlobalData.eClientVerSionCode eCVC)
	{
		// Only the Android market code turns bundles on; every other client code turns them off.
		switch (eCVC)
		{
		case GlobalData.eClientVerSionCode.eCVS_AndroidMarket:
			m_bUseAssetBundle = true; // 에셋 번들 사용
			break;
		default:
			m_bUseAssetBundle = false; // 에셋 번들 사용하지 않음
			break;
		}
	}
	public static string _strAssetPrefixName
	{
		get { return m_strAssetPrefixName; }
		set { m_strAssetPrefixName = value; }
	}
	
	public static bool IsUseAssetBundle()
	{
		return m_bUseAssetBundle;
	}
	
	
	// 자원을 해제한다.
	public static void Release()
	{		
		// Unload(false) frees the bundle itself but leaves objects already loaded from it alive.
		if (m_AssetBundle != null)
		{
			m_AssetBundle.Unload(false);
			m_AssetBundle = null;
			
		}
		if (m_WWW != null)
		{
			m_WWW.Dispose();
			m_WWW = null;
		}
	}
	
	public static string GetAssetPrefixName()
	{
		return m_strAssetPrefixName;
	}
	
	public static string GetAssetPostfixName()
	{
		return m_strAssetPostfixName;
	}
	
	// 에셋 번들을 사용할 것인지의 유무를 설정한다.
	public static void SetUseAssetBundle(bool bUse)
	{
		m_bUseAssetBundle = bUse;
	}
	// 에셋 번들 사용유무를 리턴한다.
	public static bool GetUseAssetBundle()
	{
		return m_bUseAssetBundle;
	}
	
	// AssetBundle을 로드한다.
	public static void Startload()
	{	
		//assetBundle을 사용하지 않는 상황
		if (m_bUseAssetBundle == false)
			return;
		
		// 자원을 해제한다.
		if (m_WWW != null)
		{
			// Drops any earlier request and bundle first, so calling Startload again restarts the
			// load from scratch.
			m_WWW.Dispose();
			m_WWW = null;
		}
	
		if (m_AssetBundle != null)
		{
			m_AssetBundle.Unload(false);
			m_AssetBundle = null;
		}	
		m_bChangePathToURL = false;
		m_bIsComplete = false;
		
		// Called for its side effect of filling m_strAssetNameList, which the loop below reads.
		GetAssetNameList();
	
		m_strAssetSimpleNameList = new string[m_strAssetNameList.Length];
		// Example: "Assets/Resources/Fonts/NanumGothicBold.ttf" becomes "Fonts/NanumGothicBold",
		// the path form Resources.Load uses; the prefix match ignores case, and every entry needs
		// a dot because Remove is given LastIndexOf(".").
		for (int i = 0; i < m_strAssetNameList.Length; i++)
		{
			// Asset 경로를 삭제한다.
			m_strAssetSimpleNameList[i] = Regex.Replace(m_strAssetNameList[i], "(?i)Assets/Resources/", string.Empty);
			// 확장자를 제거한다.
			m_strAssetSimpleNameList[i] = m_strAssetSimpleNameList[i].Remove (m_strAssetSimpleNameList[i].LastIndexOf ("."));
		}
		if (m_bUseCache == true)
		{
			// 캐쉬 사용.
			string strAssetBundleWebURL = GetAssetBundleWebURL();
			// Unity's cache returns the stored copy for this URL and version, or downloads and
			// stores it.
			m_WWW = WWW.LoadFromCacheOrDownload(strAssetBundleWebURL, m_nAssetBundleVersion);
		}
		else
		{
			// 패스로 로드한다.
			string strAssetBundleName = GetAssetBundlePath();
			// Reads the copy that SaveAssetBundle wrote on an earlier run.
			m_WWW = new WWW(strAssetBundleName);
		}
	}
	

	// 이 함수는 매 프레임 호출해주어야 에러코드를 읽을 수 있다.
	public static UpdateErrorCode Updateload()
	{
		// The checks run in order: disabled or finished first, then a missing or unfinished
		// request, then success, then the file-to-URL retry.
		if (m_bUseAssetBundle == false)
			return UpdateErrorCode.Complete;
		
		if (m_bIsComplete == true)
			return UpdateErrorCode.Complete;
		
		if (m_WWW == null)
			return UpdateErrorCode.Error;
		
		if (m_WWW.isDone == false)
			return UpdateErrorCode.Update;

		// A null error on a finished request means the bundle arrived.
		if (m_WWW.error == null)
		{
			SaveAssetBundle();
			m_bIsComplete = true;
			return UpdateErrorCode.Complete;
		}
		// 캐쉬를 사용하지 않고 아직 URL 방식으로 변경 처리하지 않았을 경우.
		if (m_bUseCache == false && m_bChangePathToURL == false)
		{
			// A failed file read, for example when no copy was ever saved, becomes a web request;
			// the caller gets ChangePathToURL and must keep polling.
			ChangeAssetBundlePathToWebURL();
			return UpdateErrorCode.ChangePathToURL;
		}
		
		// m_WWW is kept after an error until Release or the next Startload disposes it.
		Debug.Log("AssetBundle Update m_WWW.error : " + m_WWW.error);
		return UpdateErrorCode.Error;
		
	}
	
	public static UnityEngine.Object Load(string name, System.Type type) // for font
	{
		// Also covers the time before SaveAssetBundle runs, so assets load from Resources while
		// the bundle is downloading.
		if (m_bUseAssetBundle == false || m_AssetBundle == null)
		{
			UnityEngine.Object objAsset = Resources.Load(name, type);
			return objAsset;
		}
		// The name must match a stripped path ignoring case, e.g. "fonts/nanumgothicbold"; names
		// not in the list go to Resources even if the bundle has them.
		if (FindAssetName(name) == true)
		{	
			UnityEngine.Object objAsset = m_AssetBundle.Load(name, type);
			return objAsset;
		}
		else
		{
			UnityEngine.Object obj = Resources.Load(name, type);
			// Only a missing Texture2D is logged, through StringData with the requested name.
			if (obj == null && type == typeof(Texture2D))
			{				
				Debug.Log(StringData.GetStringData(StringData.AssetBundleModule_1, name.ToString()));
			}	
			return obj;
		}
	}
	// for a texture
	public static UnityEngine.Object Load(string name)
	{
		// 에셋 번들을 사용하지 않으면 Resources에서 로드한다.
		if (m_bUseAssetBundle == false || m_AssetBundle == null)
		{
			// Same fallback order as the typed overload, but without the log for missing textures.
			return Resources.Load(name);
		}
		
		// 먼저 에셋 번들 안에 찾고자 하는 이름이 들어 있는지 검사한다.
		
		if (FindAssetName(name) == true)
		{
			UnityEngine.Object objAsset = m_AssetBundle.Load(name);
			return objAsset;
		}
		else // 번들 안에 없을 경우 우선 Resources에서 찾아보도록 한다.
		{	
			return Resources.Load(name);
		}
		
	}
	// AssetBundle을 로드하였을 때, 프로그래스를 받아온다.
	public static float GetProgressValue()
	{
		// Returns 1 when bundles are off so progress displays finish; once SaveAssetBundle clears
		// m_WWW this also returns 0, so completion should be read from Updateload.
		if (m_bUseAssetBundle == false)
			return 1.0f;
		
		if (m_WWW == null)
			return 0.0f;
		
		return m_WWW.progress;
	}

	// 파일로부터 로드할 에셋 번들 패스를 받아온다.
	private static string GetAssetBundlePath()
	{
		// Same file that SaveAssetBundle writes, so a bundle fetched once from the web is read
		// from disk on the next run.
		string strPath = "file://" + Application.persistentDataPath + "/" + m_strAssetPrefixName + "Android" + m_strAssetPostfixName;
		
		return strPath;
	}
	// web으로부터 로드할 에셋 번들 URL을 받아온다.
	private static string GetAssetBundleWebURL()
	{
		string strURL = m_strAssetBundleWebBaseURL + "/" + m_strAssetPrefixName + "Android" + m_strAssetPostfixName;
		
		return strURL;
	}
	// 캐쉬를 사용하지 않는 에셋 번들에 대해 WebUrl로 경로를 변경한다.
	private static void ChangeAssetBundlePathToWebURL()
	{
		if (m_WWW == null)
			return;
	
		// The failed request is disposed before being replaced, since m_WWW holds the only
		// reference to it.
		m_WWW.Dispose();
		m_WWW = new WWW(GetAssetBundleWebURL());	
	}
	
	// 에셋 번들을 파일로 저장한다.
	private static void SaveAssetBundle()
	{
		if (m_WWW == null)
			return;
		
		if (m_bUseCache == false) // 캐쉬를 사용하지 않는 경우에는 파일로 저장한다.
		{
			// FileMode.Create overwrites any earlier copy; the bytes are written before the WWW is
			// disposed below.
			FileStream fs = new FileStream(Application.persistentDataPath + "/" + m_strAssetPrefixName + "Android" + m_strAssetPostfixName, FileMode.Create);
			fs.Write(m_WWW.bytes, 0, m_WWW.bytes.Length);
			fs.Close();
		}
	
		// The bundle must be taken before Dispose, which ends the WWW that holds it.
		m_AssetBundle = m_WWW.assetBundle;
		
		m_WWW.Dispose();
		m_WWW = null;
	}
	// FindAssetName : 해당 이름이 에셋번들에 있는지 유무를 전달한다.
	public static bool FindAssetName(string name)
	{
		// Linear search with case-insensitive comparison; it needs the list that Startload builds,
		// which is null before the first Startload.
		for (int i = 0; i < m_strAssetSimpleNameList.Length; i++)
		{
			// 같으면 0을 리턴한다.
			if (string.Compare(m_strAssetSimpleNameList[i], name, true) == 0)
				return true;
		}
		
		return false;
	}
	// m_strAssetNameList를 설정하고 리턴.
	public static string[] GetAssetNameList()
	{
		#region AssetbundleNameList
		// Every entry must start with Assets/Resources/ and end in an extension for the stripping
		// in Startload to yield a Resources-style name.
		string[] strAssetNameList =
		{
			//NGUI의 폰트, atlas, prefab
			"Assets/Resources/Fonts/NanumGothicBold.ttf",
			"Assets/Resources/Fonts/NanumGothicBold_Large.ttf",
			"Assets/Resources/Fonts/NanumGothicBold_Small.ttf",
			"Assets/Resources/Fonts/NanumGothicBold_MoreLarge.ttf",
			"Assets/Resources/Fonts/NanumGothicBold_SuperLarge.ttf",
			"Assets/Resources/NGUI/Fonts-Bitmaps4/Font-Nanum-New.prefab",
			"Assets/Resources/NGUI/Fonts-Bitmaps4/Font-Nanum-New.prefab",
			"Assets/Resources/NGUI/Fonts-Bitmaps4/Font-Nanum-New.mat",
			"Assets/Resources/NGUI/Fonts-Bitmaps4/Nanum22new_0.tga",
			
			"Assets/Resources/NGUI/Fonts-Bitmaps/Font-Nanum-Dummy.prefab",
			
			"Assets/Resources/NGUI/Atlas/High/Achi_Area_Com_Guild_Mess_Shop_Bro_Opt/Achi_Area_Com_Guild_Mess_Shop_Bro_Opt.png",
			"Assets/Resources/NGUI/Atlas/High/Achi_Area_Com_Guild_Mess_Shop_Bro_Opt/Achi_Area_Com_Guild_Mess_Shop_Bro_Opt.mat",
			"Assets/Resources/NGUI/Atlas/High/Achi_Area_Com_Guild_Mess_Shop_Bro_Opt/Achi_Area_Com_Guild_Mess_Shop_Bro_Opt.prefab",
			"Assets/Resources/NGUI/Atlas/High/Angel_devil/Angel_Devil_hd.png",
			"Assets/Resources/NGUI/Atlas/High/Angel_devil/Angel_Devil_hd.mat",
			"Assets/Resources/NGUI/Atlas/High/Angel_devil/Angel_Devil_hd.prefab",
			"Assets/Resources/NGUI/Atlas/High/Icon/Icon Atlas.png",
			"Assets/Resources/NGUI/Atlas/High/Icon/Icon Atlas.mat",
			"Assets/Resources/NGUI/Atlas/High/Icon/Icon Atlas.prefab",
			"Assets/Resources/NGUI/Atlas/High/SisterImageTalk/SisterImageTalk Atlas_hd.png",
			"Assets/Resources/NGUI/Atlas/High/SisterImageTalk/SisterImageTalk Atlas_hd.mat",
			"Assets/Resources/NGUI/Atlas/High/SisterImageTalk/SisterImageTalk Atlas_hd.prefab",
			"Assets/Resources/NGUI/Atlas/High/Top_Mission_Schedule/Top_Mission_Schedule.png",
			"Assets/Resources/NGUI/Atlas/High/Top_Mission_Schedule/Top_Mission_Schedule.mat",
			"Assets/Resources/NGUI/Atlas/High/Top_Mission_Schedule/Top_Mission_Schedule.prefab",
			
			"Assets/Resources/NGUI/Atlas/Low/TotalLowNGUI/LowNGUIAtlas.png",
			"Assets/Resources/NGUI/Atlas/Low/TotalLowNGUI/LowNGUIAtlas.mat",
			"Assets/Resources/NGUI/Atlas/Low/TotalLowNGUI/LowNGUIAtlas.prefab",
			
			"Assets/Resources/NGUI/Atlas/LowIPhone/Achi_Area_Com_Guild_Mess_Sta_Shop_Opt/Achi_Area_Com_Guild_Mess_Sta_Shop_Opt.png",
			"Assets/Resources/NGUI/Atlas/LowIPhone/Achi_Area_Com_Guild_Mess_Sta_Shop_Opt/Achi_Area_Com_Guild_Mess_Sta_Shop_Opt.mat",
			"Assets/Resources/NGUI/Atlas/LowIPhone/Achi_Area_Com_Guild_Mess_Sta_Shop_Opt/Achi_Area_Com_Guild_Mess_Sta_Shop_Opt.prefab",		
			"Assets/Resources/NGUI/Atlas/LowIPhone/Angel_devil/Angel_Devil_hd.png",
			"Assets/Resources/NGUI/Atlas/LowIPhone/Angel_devil/Angel_Devil_hd.mat",
			"Assets/Resources/NGUI/Atlas/LowIPhone/Angel_devil/Angel_Devil_hd.prefab",
			"Assets/Resources/NGUI/Atlas/LowIPhone/Icon/Icon Atlas.png",
			"Assets/Resources/NGUI/Atlas/LowIPhone/Icon/Icon Atlas.mat",
			"Assets/Resources/NGUI/Atlas/LowIPhone/Icon/Icon Atlas.prefab",
			"Assets/Resources/NGUI/Atlas/LowIPhone/SisterImageTalk/SisterImageTalk Atlas_hd.png",
			"Assets/Resources/NGUI/Atlas/LowIPhone/SisterImageTalk/SisterImageTalk Atlas_hd.mat",
			"Assets/Resources/NGUI/Atlas/LowIPhone/SisterImageTalk/SisterImageTalk Atlas_hd.prefab",
			"Assets/Resources/NGUI/Atlas/LowIPhone/Top_Mission_Schedule/Top_Mission_Schedule.png",
			"Assets/Resources/NGUI/Atlas/LowIPhone/Top_Mission_Schedule/Top_Mission_Schedule.mat",
			"Assets/Resources/NGUI/Atlas/LowIPhone/Top_Mission_Schedule/Top_Mission_Schedule.prefab",
			
			"Assets/Resources/NGUI/ComponentPrefab/CashItemList.prefab",
			"Assets/Resources/NGUI/ComponentPrefab/Common-PopUp.prefab",
			"Assets/Resources/NGUI/ComponentPrefab/LuckyCard.prefab",
			"Assets/Resources/NGUI/ComponentPrefab/Mission.prefab",
			"Assets/Resources/NGUI/ComponentPrefab/Schedule.prefab",
			"Assets/Resources/NGUI/ComponentPrefab/SelectAngelDevil.prefab",
			"Assets/Resources/NGUI/ComponentPrefab/SisterImageTalkUI.prefab",
			"Assets/Resources/NGUI/ComponentPrefab/TopMenu.prefab",
			
			// 각각의 레퍼런스
			"Assets/Resources/NGUI/Atlas/Reference/Angel_Devil Ref.prefab",
			"Assets/Resources/NGUI/Atlas/Reference/Common Atlas Ref.prefab",
			"Assets/Resources/NGUI/Atlas/Reference/Common Icon Atlas Ref.prefab",
			"Assets/Resources/NGUI/Atlas/Reference/Icon Atlas Ref.prefab",
			"Assets/Resources/NGUI/Atlas/Reference/LuckyCard Atlas Ref.prefab",
			"Assets/Resources/NGUI/Atlas/Reference/Mission Ref.prefab",
			"Assets/Resources/NGUI/Atlas/Reference/Schedule Atlas Ref.prefab",
			"Assets/Resources/NGUI/Atlas/Reference/SisterImageTalk Atlas Ref.prefab",
			"Assets/Resources/NGUI/Atlas/Reference/TopMenu Ref.prefab",

			"Assets/Resources/Sound/UI/message08.wav"
		};
		#endregion
		
		// Kept in the static field so Startload can build the lookup names from it.
		m_strAssetNameList = strAssetNameList;
		return strAssetNameList;
	}
	
	

}// end of class AssetBundleModule

/// <summary>
/// Public static settings read elsewhere; AssetBundleModule reads SZ_SERVER_IP only when it is
/// first initialized.
/// </summary>
public static class ClientVersionClass
{
	public static GlobalData.eClientVerSionCode _eCVC = GlobalData.eClientVerSionCode.eCVS_CHN_TALRORIX_GPUS;
	public static string SZ_SERVER_IP = "127.0.0.1";
	public static byte WORLD_ID = 1;
	public static uint AUTHPORT = 9310;
	public static uint SESSIONPORT = 9320;
}// end of class ClientVersionClass
