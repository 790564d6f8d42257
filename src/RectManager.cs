/*
 * MonoBehaviour that owns named CRect entries for one owner object. Awake must run before Init,
 * since it creates the dictionary that Init fills. Init parents this object under the owner and
 * loads a JSON text asset named after this GameObject. Each rectangle from the JSON is scaled from
 * the resolution it was authored in to the current screen. Callers then look up, register or
 * remove rects by name.
 */
using UnityEngine;
using System.Collections;

public class RectManager : MonoBehaviour
{
	private string m_strDataFileName;
	private int screenWidth;
	private int screenHeight;
	public GameObject m_pOnwer;
	public bool isEditable = false;
	
	private bool m_bIsFirst = false;

	/// <summary>
	/// Keyed only by rect name, so the same name under two parents maps to one CRect.
	/// </summary>
	private	SerializableDictionary<string, CRect> m_DataList;
	public	float	originScreenWidth;
	public	float	originScreenHeight;
	
	private void Awake()
	{
		m_bIsFirst = false;
		
		m_DataList = new SerializableDictionary<string, CRect>();
		screenWidth = Screen.width;
		screenHeight = Screen.height;
	}
	
	public void Init(GameObject pOwner, bool bEditFlag = false)
	{
		isEditable = bEditFlag;
		m_pOnwer = pOwner;
		
		this.transform.parent = pOwner.transform;
		// The asset name depends on this GameObject's name, so renaming it changes which data file
		// is loaded.
		m_strDataFileName = "TextData/RectManagerData - " + this.gameObject.name;
		LoadData();
	}

    void OnApplicationQuit()
    {
        if (isEditable == true)
            SaveData();
    }
	
	private void SaveData()
	{
	}
	
	private void LoadData()
	{
		TextAsset pTxtDataAsset;
		
		pTxtDataAsset = AssetBundleModule.Load(m_strDataFileName, typeof(TextAsset)) as TextAsset;
		// If the asset is missing, nothing is loaded and the dictionary stays empty.
		if(pTxtDataAsset == null)
		{
			return;
		}
		
		string szString = pTxtDataAsset.text;
		pTxtDataAsset = null;
		
		Hashtable pHashRawData = (Hashtable)MiniJSON.JsonDecode(szString);
		
		// ScreenInfo W and H are the authored resolution, and every rect value below is scaled by
		// current over authored size: authored 1280x720 on a 1920x1080 screen turns X = 100 into
		// 150.
		originScreenWidth = int.Parse(((Hashtable)pHashRawData["ScreenInfo"])["W"].ToString());
		originScreenHeight =int.Parse(((Hashtable)pHashRawData["ScreenInfo"])["H"].ToString());
		
		Hashtable pHashRawParentInfo = (Hashtable)pHashRawData["ParentInfo"];
		// Without ParentInfo, the rects come from a flat RectInfo table under the group "All";
		// with it, each key names a group holding its own table of rects.
		if(pHashRawParentInfo == null)
		{
			Hashtable pHashRawInfo = (Hashtable)pHashRawData["RectInfo"];
			foreach(DictionaryEntry entry in pHashRawInfo)
			{
				CRect rect = this.AddRect("RectGroup(" + this.gameObject.name + ") - " + "All",
					     (string)entry.Key,
					       Screen.width * float.Parse(((Hashtable)entry.Value)["X"].ToString()) / originScreenWidth , 
					      Screen.height * float.Parse(((Hashtable)entry.Value)["Y"].ToString()) / originScreenHeight,
					       Screen.width * float.Parse(((Hashtable)entry.Value)["W"].ToString()) / originScreenWidth, 
					      Screen.height * float.Parse(((Hashtable)entry.Value)["H"].ToString()) / originScreenHeight);
				rect.m_pRectManager = this;
			}
		}
		else
		{
			foreach(DictionaryEntry parentEntry in pHashRawParentInfo)
			{
				Hashtable pHashRawInfo = (Hashtable)parentEntry.Value;
				foreach(DictionaryEntry entry in pHashRawInfo)
				{
					CRect rect = this.AddRect((string)parentEntry.Key,
						                                                (string)entry.Key,
						         Screen.width * float.Parse(((Hashtable)entry.Value)["X"].ToString()) / originScreenWidth ,
						        Screen.height * float.Parse(((Hashtable)entry.Value)["Y"].ToString()) / originScreenHeight,
						         Screen.width * float.Parse(((Hashtable)entry.Value)["W"].ToString()) / originScreenWidth, 
						        Screen.height * float.Parse(((Hashtable)entry.Value)["H"].ToString()) / originScreenHeight);
					rect.m_pRectManager = this;
				}
			}
		}
	}
	
	/////////////////
	//멤버 변수 100% 이해하고 쓰세요.
	
	private void SetRectParentName(string strParentName, string strName)
	{
		CRect rect = GetRect(strName);
		if(rect == null)
			return;
	}
	
	public CRect RegisterRect(string strName, float x = 0.0f, float y = 0.0f, float width = 0.0f, float height = 0.0f)
	{
		return RegisterRect("All", strName, x, y ,width, height);
	}
	
	public CRect RegisterRect(string strParent, string strName, float x = 0.0f, float y = 0.0f, float width = 0.0f, float height = 0.0f)
	{
		CRect rect = GetRect(strName);
		// An existing rect is returned unchanged; the given coordinates are used only when a new
		// rect is created.
		if(rect != null)
		{
			return rect;
		}
		
		return AddRect("RectGroup(" + this.gameObject.name + ") - " + strParent, strName,x ,y, width, height);
	}
	
	public CRect GetRect(string strName)
	{
		if(m_DataList.ContainsKey(strName) == false)
		{
			return null;
		}
		return m_DataList[strName];
	}
	
	private CRect AddRect(string strParent, string strName, float x, float y, float width, float height)
	{
		CRect dr = this.GetRect(strName);
		if(dr == null)
		{
			dr = new CRect();
			dr.Init(x, y, width, height);
			m_DataList.Add(strName, dr);
		}
		// For a name already present, the same instance is kept and its raw rect overwritten, so
		// references held elsewhere see the new values.
		dr._rect.x = x;
		dr._rect.y = y;
		dr._rect.width = width;
		dr._rect.height = height;
		return dr;
	}

	private CRect AddRect(string strName, float x, float y, float width, float height)
	{
		CRect dr = this.GetRect(strName);
		if(dr == null)
		{
			dr = new CRect();
			dr.Init(x, y, width, height);
			m_DataList.Add(strName, dr);
		}
		dr._rect.x = x;
		dr._rect.y = y;
		dr._rect.width = width;
		dr._rect.height = height;
		return dr;
	}

	public CRect RemoveRect(string strName)
	{
		CRect dr = this.GetRect(strName);
		if(dr != null)
		{
			// Returns the removed CRect, or null when the name was not present.
			m_DataList.Remove(strName);
		}
		return dr;
	}
	
	public void RemoveAll()
	{
		m_DataList.Clear();
	}
	
	public int GetCount()
	{
		return m_DataList.Count;
	}
}
