/*
 * Holds one item definition, filled either from a row of string columns or by XML deserialization,
 * and derives from it type checks, stat lookups, lazily loaded icon and prefab resources, and
 * tooltip text. SetUpInfo converts columns 0 to 50 into the fields and the three data arrays, then
 * builds the display strings. AfterLoadXml rebuilds those strings and sets the class label.
 * m_bType decides how the shared m_wData slots are read, so one index means different values for
 * weapons, armor, accessories, consumables and socket gems. Icon and prefab loading cache their
 * results and return early once set.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public partial class ItemTemplate : CLoadXmlDataInterface<ItemTemplate>
{
	public ushort			m_wRefID;					// 아이템 ID.
	public byte				m_bType;					// 아이템 타입.
	public byte				m_bKind;					// 아이템 종류.
	public byte				m_bClass;					// 아이템 계급.
	public byte				m_bAngelDevilType;			// 아이템 천사, 악마 특성.
		
	public byte				m_bCategory1;				// 아이템 종류1 - 직업군/화장품/소보루/...
	public byte				m_bCategory2;				// 아이템 종류2 - 탐정/셔츠/윗몸일으키기/...
	public byte				m_bCategory3;				// 아이템 종류3 - 일반/탱크탑/롤류/...
	public uint				m_dwOrderID;				// 아이템 정렬 순서 ID - 관리자 툴의 정렬을 따라간다.
	
	public byte				m_bOnlyClient;				// 클라이언트 자체 아이템인가? 0은 서버에서, 1, 2은 클라이언트에서 만들어진 아이템
	public byte				m_bCanIndividual;			// 개인상점에 올려 놓을 수 있나?
	public byte				m_bCanPost;					// 우편함에 보낼 수 있나?
	public byte				m_bCanSell;					// 상점에 팔 수 있나?
	public byte				m_bCanVictim;				// 사망시 드랍 가능한가?
	
	public string			m_szName;					// 아이템 이름.
	public string			m_szDescription;			// 아이템 설명.
	public string			m_szPrefabName;				// 아이템 프리팹 이름.
	public string			m_szIconName;				// 아이템 아이콘 이름.
	public string			m_szOriTextureName;			// 아이템 아이콘 이름(색변경이 되었을 때 원래 텍스처의 이름).
		
	/// <summary>
	/// Kept private behind the public m_bPos property, so XmlSerializer, which writes public fields
	/// and read/write properties, stores the position through m_bPos rather than under this field's
	/// name.
	/// </summary>
	private byte			m_bPosT;					// 아이템 장착/이동 가능 위치.
	public ushort			m_bCostType;				// 아이템 가격타입.
	public uint				m_dwCost;					// 아이템 가격.
	public ushort			m_wAngel;					// 아이템 천사.
	public ushort			m_wDevil;					// 아이템 악마.
	public ushort			m_wLevel;					// 아이템 레벨.
	public ushort			m_wAmount;					// 아이템 종량/수량/소켓수
	public byte				m_bUseFlag;					// 아이템  우편함용 사용/미사용
	
	public byte				m_bSocketCount;				// 소켓 개수
	
	/// <summary>
	/// Per-type payload arrays whose meaning depends on m_bType: m_wData[0] is attack for weapons,
	/// defense for armor, HP for accessories and recovery items, and the cha value for socket gems.
	/// m_bData[0] is the use-item subtype returned by GetUseItemType.
	/// </summary>
	public byte[]			m_bData;					// 아이템 종류의 따른 byte값.
	public ushort[]			m_wData;					// 아이템 종류의 따른 word값.
	public uint[]			m_dwData;					// 아이템 종류의 따른 dword값.
	
	/// <summary>
	/// Members marked XmlIgnore are runtime-only: they keep their constructor values after
	/// deserialization and are filled by the icon and prefab loaders and by SetDisplyaItemInfo or
	/// AfterLoadXml.
	/// </summary>
	[XmlIgnore]
	public GameObject		m_Prefab;					// 아이템의 프리팹.
	[XmlIgnore]
	public bool				m_flagIcon;					// 아이콘을 만들었는지 확인
	[XmlIgnore]
	public VALRERENSprite		m_sptIconTexture;			// 아이템의 텍스처, 텍스처 리스트에서 하나씩 참조한다.
	
	/// <summary>
	/// Tooltip text built by SetDisplyaItemInfo: stat bonuses for weapons and armor, the amount
	/// line for non-equippable items, and empty for accessories.
	/// </summary>
	[XmlIgnore]
	public string			m_szItemStatInfo;
	[XmlIgnore]
	public string			m_szItemPowerInfo;
	/// <summary>
	/// Incremented once for each nonzero stat line that SetDisplyaItemInfo appends; that method
	/// never clears it.
	/// </summary>
	[XmlIgnore]
	public int				m_nNewLine;
	
	[XmlIgnore]
	public string			m_szAngelDevilNeedValue;
	
	/// <summary>
	/// Set by AfterLoadXml for class values 0 to 2 only; any other m_bClass leaves the empty string
	/// and a null style.
	/// </summary>
	[XmlIgnore]
	public string			m_szClassString;
	[XmlIgnore]
	public GUIStyle			m_ClassStyle;
	
	
	/// <summary>
	/// SetUpInfo relies on these array lengths: it writes m_bData[0..1], m_wData[0..19] and
	/// m_dwData[0..1], so m_wData[20] and m_wData[21] stay zero. m_szOriTextureName and
	/// m_szAngelDevilNeedValue are not set here and start null.
	/// </summary>
	public ItemTemplate()
	{	
		// 변수를 초기화한다.
		m_wRefID					= 0;
		m_bType						= 0;
		m_bKind						= 0;
		
		m_szName					= string.Empty;
		m_szDescription				= string.Empty;
		
		m_bPos						= 0;
		m_dwCost					= 0;
		m_wLevel					= 0;
		m_wAmount					= 0;
		m_bUseFlag					= 0;
		
		m_bData						= new byte[2];
		m_wData						= new ushort[22];
		m_dwData					= new uint[2];
		
		m_szPrefabName				= string.Empty;
		m_Prefab					= null;
		
		m_szIconName				= string.Empty;
		m_sptIconTexture			= null;
		
		m_szItemStatInfo			= string.Empty;
		m_szItemPowerInfo			= string.Empty;
		m_nNewLine					= 0;
		
		m_szClassString				= string.Empty;
		m_ClassStyle				= null;
	}
	
	// 아이템 장착/이동 가능 위치.
	public byte m_bPos
	{
		get { return m_bPosT; }
		set { m_bPosT = value; }
	}
	
	// 아이템의 정보를 셋업한다.
	public void SetUpInfo(ushort wRefID, string[] ItemList)
	{	
		// Expects at least 51 columns, indices 0 to 50. A shorter array throws
		// IndexOutOfRangeException, a non-numeric column throws FormatException, and a value
		// outside the target type throws OverflowException. In each case the fields assigned
		// before the failing column are already overwritten.
		m_wRefID					= Convert.ToUInt16(ItemList[0]);
		m_bType						= Convert.ToByte(ItemList[1]);
		m_bKind						= Convert.ToByte(ItemList[2]);
		m_bClass					= Convert.ToByte(ItemList[3]);
		m_bAngelDevilType			= Convert.ToByte(ItemList[4]);
		
		m_bCategory1				= Convert.ToByte(ItemList[5]);
		m_bCategory2				= Convert.ToByte(ItemList[6]);
		m_bCategory3				= Convert.ToByte(ItemList[7]);
		m_dwOrderID					= Convert.ToUInt32(ItemList[8]);
		
		m_bOnlyClient				= Convert.ToByte(ItemList[9]);
		m_bCanIndividual			= Convert.ToByte(ItemList[10]);
		m_bCanPost					= Convert.ToByte(ItemList[11]);
		m_bCanSell					= Convert.ToByte(ItemList[12]);
		m_bCanVictim				= Convert.ToByte(ItemList[13]);
		
		m_szName					= Convert.ToString(ItemList[14]);
		m_szDescription				= Convert.ToString(ItemList[15]);
		m_szPrefabName				= Convert.ToString(ItemList[16]);
		m_szIconName				= Convert.ToString(ItemList[17]);
		// The original texture name starts equal to the icon name; OnIconLoad may later replace
		// m_szIconName with a stripped path but leaves this copy alone.
		m_szOriTextureName			= m_szIconName;
		
		m_bPos						= Convert.ToByte(ItemList[18]);
		m_bCostType					= Convert.ToByte(ItemList[19]);
		m_dwCost					= Convert.ToUInt32(ItemList[20]);
		m_wAngel					= Convert.ToUInt16(ItemList[21]);
		m_wDevil					= Convert.ToUInt16(ItemList[22]);
		m_wLevel					= Convert.ToUInt16(ItemList[23]);
		m_wAmount					= Convert.ToUInt16(ItemList[24]);
		m_bUseFlag					= Convert.ToByte(ItemList[25]);
		m_bSocketCount				= Convert.ToByte(ItemList[26]);
		
		// Columns 27 and 28 fill the two byte slots, so m_bData[0] becomes the use-item subtype.
		for(int i=0; i<2; i++)
		{
			m_bData[i]				= Convert.ToByte(ItemList[i+27]);
		}

		// Columns 29..48 map to m_wData[0..19]; the dword columns follow at 49 and 50.
		for(int i=0; i<20; i++)
		{
			m_wData[i]				= Convert.ToUInt16(ItemList[i+29]);
		}

		for(int i=0; i<2; i++)
		{
			m_dwData[i]				= Convert.ToUInt32(ItemList[i+49]);
		}

		// The display text is built last because it reads m_bType, m_bKind, the data arrays and
		// the other fields just assigned.
		SetDisplyaItemInfo();
	}
	
	// 사용 아이템의 유형을 알려준다.
	public byte GetUseItemType()
	{
		// The non-equipment branch of SetDisplyaItemInfo uses this subtype to choose which value a
		// consumable shows; for example, type 50, kind 1, subtype 2 shows AP.
		return m_bData[0];
	}
	
	// 아이템의 착용 위치를 알려준다.
	public byte GetEquipPos()
	{
		return m_bPos;
	}

	// 프리팹 리소스를 설정한다.
	public void SetPrefabResource(string szPrefabResource)
	{
		m_szPrefabName				= szPrefabResource;
	}

	// 아이콘 리소스를 설정한다.
	public void SetIconResource(string szIconResource)
	{
		m_szIconName				= szIconResource;
		// Resets the original texture name too, so both names agree until OnIconLoad strips a
		// path.
		m_szOriTextureName			= m_szIconName;
	}

	// 아이콘을 초기화 할 때 호출해준다.
	public void OnIconLoad(string szIconResource)
	{
		// The sprite is cached: once any sprite, including a fallback, has been assigned, further
		// calls do nothing.
		if(m_sptIconTexture != null)
			return;

		// An empty argument keeps the current m_szIconName. Otherwise everything up to the last
		// slash is dropped, so "UI/Icon/Icon_A" becomes "Icon_A". A null argument throws here.
		if(szIconResource.Length > 0)
		{
			int endIdx				= szIconResource.LastIndexOf('/');
			
			if(endIdx == -1)
				m_szIconName			= szIconResource;
			else
				m_szIconName			= szIconResource.Substring(endIdx+1);
		}
		
		// With no icon name the atlas is not queried and m_sptIconTexture stays null, so a later
		// call with a name can still load one.
		if(m_szIconName.Length > 0)
		{
			m_sptIconTexture		= VALRERENAtlasManager.Instance.getVALRERENSprite(m_szIconName, VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
			
			// 로딩한 아이콘을 찾을 수 없으면 기본 아이콘을 넣어둔다.
			if(m_sptIconTexture == null)
			{	
				// The fallback icon is chosen by m_bType; types without a case, such as 3 or 6 to
				// 9, get the gift-box icon.
				switch(m_bType)
				{
				case 1:			// 무기	
					m_sptIconTexture			= VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_GCCa2W", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
					break;	
				case 2:			// 방어구 - 상체
					m_sptIconTexture			= VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_GCCa2H", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
					break;	
				case 4:			// 방어구 - 하체
					m_sptIconTexture			= VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_GCCa4C", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
					break;	
				case 5:			// 방어구 - 펫
					m_sptIconTexture			= VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_GCCa4B", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
					break;	
				case 10:		// 악세서리 - 목걸이
					m_sptIconTexture			= VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Neck001", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
					break;
				case 11:		// 악세서리 - 반지
					m_sptIconTexture			= VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Ring001", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
					break;	
				case 50:		// 사용아이템 - 회복류
					m_sptIconTexture			= VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Potion_1001", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
					break;		
				case 51:		// 사용아이템 - 서비스
					m_sptIconTexture			= VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2001", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
					break;		
				case 100:		// 사용아이템 - 소모 복권
					m_sptIconTexture			= VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Gem_1501", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
					break;		
				case 150:		// 사용아이템 - 대여 서비스
					m_sptIconTexture			= VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_Service_2036", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
					break;		
				default:		// X(선물상자)
					m_sptIconTexture			= VALRERENAtlasManager.Instance.getVALRERENSprite("Icon_RandomPresent", VALRERENAtlasManager.eVALRERENAtlasName.eFNAN_Icon);
					break;	
				}
			}
		}

		// Set even when no sprite was found, so it records that loading was attempted, not that it
		// succeeded.
		m_flagIcon					= true;
	}

	// 아이템 리소스를 로딩합니다.
	public byte LoadPrefab(string szPrefabResource)
	{
		// Return codes: 0 when a prefab is already cached or loading threw, 1 when the first
		// folder had nothing and the second folder was tried, and 2 when the first folder supplied
		// it. A result of 1 does not itself mean m_Prefab is non-null, because the second load's
		// result is not checked.
		if(m_Prefab != null)
			return 0;

		string assetPath			= "Object/TEST_CharacterObject/";
		
		// 캐릭터의 오브젝트 프리팹의 이름을 가져온다.	
		m_szPrefabName				= szPrefabResource;

		// 캐릭터의 오브젝트 프리팹을 로딩한다.
		try
		{
			// For example, the name "Sword01" tries "Object/TEST_CharacterObject/Sword01" first,
			// then "Object/CharacterObject/Sword01".
			m_Prefab				= (GameObject)AssetBundleModule.Load(assetPath + m_szPrefabName, typeof(GameObject));
			
			if(m_Prefab == null)
			{
				m_Prefab			= (GameObject)AssetBundleModule.Load("Object/CharacterObject/" + m_szPrefabName, typeof(GameObject));
				return 1;	// default resource
			}
			else
			{
				return 2;
			}
		}
		catch(System.Exception)
		{
			return 0;
		}
	}
	
	// 아이템 리소스를 로딩합니다.
	public void LoadPrefab()
	{
		// 프리팹 이름이 없으면 끝낸다.
		if(m_szPrefabName.Length < 1)
		{
			return;
		}

		// 이미 로딩이 되어있으면 끝낸다.
		if(m_Prefab != null)
		{
			return;
		}

		// 아이템의 프리팹을 로딩한다.	
		try
		{
			// Unlike the overload that takes a name, this passes m_szPrefabName to
			// AssetBundleModule.Load with no folder prefix, so the name must already be a full
			// resource path. A thrown exception leaves m_Prefab null.
			m_Prefab				= (GameObject)AssetBundleModule.Load(m_szPrefabName, typeof(GameObject));
		}
		catch(System.Exception)
		{
			return;
		}
	}
	
	// 무기 모양을 바꿔준다.
	public void OnChangedWeaponItem(GameObject pGameObject)
	{
		// Loads and caches the prefab by its current name through the two-folder overload; if a
		// prefab is already cached, that call returns at once and the cached one is reused.
		LoadPrefab(m_szPrefabName);

		if(m_Prefab != null && pGameObject != null)
		{
			// The prefab's own root components are used when both exist; otherwise the mesh and
			// materials are looked up in a temporary clone.
			MeshFilter findMeshFilter		= m_Prefab.GetComponent<MeshFilter>();
			MeshRenderer findMeshRenderer	= m_Prefab.GetComponent<MeshRenderer>();

			if(findMeshFilter == null || findMeshRenderer == null)
			{
				// 무기를 소켓에 붙이면서 MeshFilter와 MeshRenderer 컴포넌트가 RecursiveGetSocket 함수에서 삭제된다. 
				// (TEST_WeaponObject를 로딩 후 성공: TEST_WeaponObject에 컴포넌트가 존재, 실패: 삭제됨)
				// 그래서 무기 프리팹파일로우터 만들어서 무기를 소켓에 붙일 때마다 다시 복제해서 정보를 가져오는건 낭비가 심하니 
				// 처음 무기를 로딩할 때 무기를 소켓에 붙인것처럼 만들고 복제해서 정보를 가져온다. (컴포넌트가 삭제된 경우에만)
				GameObject pTempGameObj		= (GameObject)UnityEngine.Object.Instantiate(m_Prefab);
				
				// Walks the clone and its descendants, root first, takes the first MeshFilter and
				// the first MeshRenderer found on any node, and stops once both are found.
				Transform[] trObjs			= pTempGameObj.GetComponentsInChildren<Transform>();
			
				foreach(Transform findTr in trObjs)
				{
					if(findMeshFilter == null && findTr.GetComponent<MeshFilter>() != null)
						findMeshFilter		= findTr.GetComponent<MeshFilter>();

					if(findMeshRenderer == null && findTr.GetComponent<MeshRenderer>() != null)
						findMeshRenderer	= findTr.GetComponent<MeshRenderer>();

					if(findMeshFilter != null && findMeshRenderer != null)
						break;
				}

				// Only the target's mesh and materials change; its transform and other components
				// stay. If either side lacks a component, that copy is skipped.
				MeshFilter pMeshFilter		= pGameObject.GetComponent<MeshFilter>();
				MeshRenderer pMeshRenderer	= pGameObject.GetComponent<MeshRenderer>();

				if(pMeshFilter != null && findMeshFilter != null && pMeshFilter.sharedMesh != findMeshFilter.sharedMesh)
					pMeshFilter.sharedMesh = findMeshFilter.sharedMesh;

				if(pMeshRenderer != null && findMeshRenderer != null && pMeshRenderer.sharedMaterials != findMeshRenderer.sharedMaterials)
					pMeshRenderer.sharedMaterials = findMeshRenderer.sharedMaterials;

				// The clone is destroyed right after the target is assigned its shared mesh and
				// materials, which are asset references rather than parts of the clone.
				UnityEngine.Object.DestroyImmediate(pTempGameObj);
			}
			else
			{
				MeshFilter pMeshFilter		= pGameObject.GetComponent<MeshFilter>();
				MeshRenderer pMeshRenderer	= pGameObject.GetComponent<MeshRenderer>();

				if(pMeshFilter != null && findMeshFilter != null && pMeshFilter.sharedMesh != findMeshFilter.sharedMesh)
					pMeshFilter.sharedMesh = findMeshFilter.sharedMesh;

				if(pMeshRenderer != null && findMeshRenderer != null && pMeshRenderer.sharedMaterials != findMeshRenderer.sharedMaterials)
					pMeshRenderer.sharedMaterials = findMeshRenderer.sharedMaterials;
			}
		}
	}
	
	///////////////////////////////////////////////////아이템의 용도를 판단
	
	// 장착 아이템인가?
	public bool CanEquipItem()
	{
		// Equippable means m_bType 1 through 11, split by the checks below into weapon 1, armor 2
		// to 9 and accessory 10 to 11.
		if(1.Equals(m_bType)
			|| 2.Equals(m_bType)
			|| 3.Equals(m_bType)
			|| 4.Equals(m_bType)
			|| 5.Equals(m_bType)
			|| 6.Equals(m_bType)
			|| 7.Equals(m_bType)
			|| 8.Equals(m_bType)
			|| 9.Equals(m_bType)
			|| 10.Equals(m_bType)
			|| 11.Equals(m_bType)
		  )
			return true;

		return false;
	}

	// 사용 아이템인가?
	public bool CanUseUpItem()
	{
		// An item is a consumable when m_bType is 50 to 99 or 120, or 150 unless m_bKind is 12.
		// For example, type 150 with kind 12 is false and type 60 is true. Each getter from GetHp
		// to GetLastTime returns 0 when this is false.
		if((m_bType >= 50 && m_bType < 100)
			|| (150.Equals(m_bType) && !12.Equals(m_bKind))
			|| 120.Equals(m_bType)
			|| (58.Equals(m_bType) && !1.Equals(m_bKind))
			|| (56.Equals(m_bType) && !2.Equals(m_bKind))
		  )
			return true;

		return false;
	}
	
	// 스타 아이템인가?
	public bool IsStarItem()
	{
		// Cost type 3 marks a star item and 1 a cash item; other cost types are neither.
		if(3.Equals(m_bCostType))
			return true;
		return false;
	}
	
	// 캐쉬 아이템인가?
	public bool IsCashItem()
	{
		if(1.Equals(m_bCostType))
			return true;
		return false;
	}

	// 무기인가?
	public bool IsWeapon()
	{
		if(1.Equals(m_bType))
			return true;
		return false;
	}
	
	// 방어구인가?
	public bool IsProtector()
	{
		// Types 2 to 9 inclusive.
		if(m_bType > 1 && m_bType <= 9)
			return true;
		return false;
	}
	
	// 액세서리인가?
	public bool IsAccessory()
	{
		if((10.Equals(m_bType) || 11.Equals(m_bType)))
			return true;
		return false;
	}

	///////////////////////////////////////////////////장비 아이템의 경우 제공하는 능력치

	// 장비 아이템 Str.
	public ushort GetStr()		{ return m_wData[2]; }
	
	// 장비 아이템 Dex.
	public ushort GetDex()		{ return m_wData[6]; }
	
	// 장비 아이템 Int.
	public ushort GetInt()		{ return m_wData[8]; }
	
	// 장비 아이템 Con.
	public ushort GetCon()		{ return m_wData[4]; }
	
	// 장비 아이템 Cha.
	public ushort GetCha()		{ return m_wData[10]; }
	
	// 장비 아이템 Info.
	public void GetStatInfo(out ushort wStr, out ushort wDex, out ushort wInt, out ushort wCon, out ushort wCha)
	{
		// All outputs default to 0 and stay 0 for non-equippable types. For equipment the five
		// stats sit in the even slots 2, 4, 6, 8 and 10, matching the single getters above.
		wStr					= 0;
		wDex					= 0;
		wInt					= 0;
		wCon					= 0;
		wCha					= 0;
		
		if(!CanEquipItem())		return;
		
		wStr					= m_wData[2];
		wDex					= m_wData[6];
		wInt					= m_wData[8];
		wCon					= m_wData[4];
		wCha					= m_wData[10];
	}

	// 장비 아이템 공격력.
	public ushort GetAtkPwr()	{ return m_wData[0]; }
	
	// 장비 아이템 방어력.
	public ushort GetDefPwr()	{ return m_wData[0]; }
	
	// 장비 아이템 차단율.
	public ushort GetBlockingRate()	{ return m_wData[12]; }
	
	// 장비 아이템 치명율.
	public ushort GetCriticalRate()	{ return m_wData[12]; }
	
	// 장비 아이템 Info.
	public void GetPowerInfo(out ushort wAtkPwr, out ushort wDefPwr, out ushort wBlockingRate, out ushort wCriticalRate)
	{
		// Slots 0 and 12 are read as attack and critical rate for weapons but as defense and
		// blocking rate for armor, so one value of each pair stays 0; accessories get all zeros.
		// GetAtkPwr and GetDefPwr both read slot 0 with no type check, and the two rate getters
		// both read slot 12.
		wAtkPwr					= 0;
		wDefPwr					= 0;
		wBlockingRate			= 0;
		wCriticalRate			= 0;
		
		if(!CanEquipItem())		return;
		
		if(IsWeapon())
		{
			wAtkPwr				= m_wData[0];
			wCriticalRate		= m_wData[12];
		}
		
		if(IsProtector())
		{
			wDefPwr				= m_wData[0];
			wBlockingRate		= m_wData[12];
		}
	}
	
	// 장비 아이템 Info.
	public void GetAccessoryPowerInfo(out ushort wHp, out ushort wAp, out ushort wRefreshHp, out ushort wConvinceRate, out ushort wThreatRate, out ushort wItemRate, out ushort wEventRate)
	{
		// Accessories only, types 10 and 11. The seven values are read in order from the even
		// slots 0 to 12, the same indices that weapons and armor use for their stats and power.
		wHp						= 0;
		wAp						= 0;
		wRefreshHp				= 0;
		wConvinceRate			= 0;
		wThreatRate				= 0;
		wItemRate				= 0;
		wEventRate				= 0;
		
		if(!IsAccessory())		return;
		
		wHp						= m_wData[0];
		wAp						= m_wData[2];
		wRefreshHp				= m_wData[4];
		wConvinceRate			= m_wData[6];
		wThreatRate				= m_wData[8];
		wItemRate				= m_wData[10];
		wEventRate				= m_wData[12];
	}

	///////////////////////////////////////////////////사용 아이템의 능력치
	
	// 회복 아이템 체력 증가치.
	public ushort GetHp()
	{
		// Consumables use their own layout: HP in slot 0, AP in 1, research stats in 3 to 7, mood
		// values in 11 to 16, and duration in m_dwData[0].
		if(!CanUseUpItem())		return 0;
		return m_wData[0];
	}

	// 회복 아이템 AP 증가치.
	public ushort GetAP()
	{
		if(!CanUseUpItem())		return 0;
		return m_wData[1];
	}

	// 연구 아이템 Str 증가치.
	public ushort GetIncreaseStr()
	{
		if(!CanUseUpItem())		return 0;
		return m_wData[3];
	}
	
	// 연구 아이템 Dex 증가치.
	public ushort GetIncreaseDex()
	{
		if(!CanUseUpItem())		return 0;
		return m_wData[4];
	}

	// 연구 아이템 Con 증가치.
	public ushort GetIncreaseCon()
	{
		if(!CanUseUpItem())		return 0;
		return m_wData[5];
	}

	// 연구 아이템 Int 증가치.
	public ushort GetIncreaseInt()
	{
		if(!CanUseUpItem())		return 0;
		return m_wData[6];
	}

	// 연구 아이템 Cha 증가치.
	public ushort GetIncreaseCha()
	{
		if(!CanUseUpItem())		return 0;
		return m_wData[7];
	}

	// 조절 아이템 erregate 증가치.
	public ushort GetHappy()
	{
		if(!CanUseUpItem())		return 0;
		return m_wData[11];
	}

	// 조절 아이템 fear 증가치.
	public ushort GetFear()
	{
		if(!CanUseUpItem())		return 0;
		return m_wData[14];
	}

	// 조절 아이템 excite 증가치.
	public ushort GetActive()
	{
		if(!CanUseUpItem())		return 0;
		return m_wData[13];
	}

	// 조절 아이템 conflaction 증가치.
	public ushort GetCompetitive()
	{
		if(!CanUseUpItem())		return 0;
		return m_wData[12];
	}

	// 조절 아이템 stress 증가치.
	public ushort GetStress()
	{
		if(!CanUseUpItem())		return 0;
		return m_wData[15];
	}

	// 조절 아이템 hungry 증가치.
	public ushort GetHunger()
	{
		if(!CanUseUpItem())		return 0;
		return m_wData[16];
	}
	
	// 서비스 아이템 Service 지속시간.
	public uint GetLastTime()
	{
		if(!CanUseUpItem())		return 0;
		return m_dwData[0];
	}
	
	// 아이템의 이름을 레벨을 추가해서 표시. - [XX Level]
	public string GetDisplayName()
	{
		// Level 0 returns the bare name, and equipment at level 5 gives "Sword[5 Level]". A
		// leveled non-equipment item passes its name through the ItemTemplate_0 string-table
		// entry, whose text decides the result.
		if(m_wLevel == 0)
			return m_szName;

		if(CanEquipItem())
			return m_szName + "[" + m_wLevel + " Level]";

		return StringData.GetStringData(StringData.ItemTemplate_0, m_szName.ToString());
	}
	
	// 정보창에 출력될 아이템 정보 텍스처 리스트에서 값을 읽어낸다.
	public void SetDisplyaItemInfo()
	{
		// Overwrites m_szItemPowerInfo and m_szItemStatInfo in most branches. The consumable
		// branch leaves m_szItemPowerInfo unchanged for type 51, for kind 4 of type 50, and for
		// subtypes or ref IDs that match no case.
		if(CanEquipItem())
		{
			// 악세서리인 경우에만 정보를 띄운다.
			if(IsAccessory())
			{	
				ushort wHp, wAp, wRefreshHp, wConvinceRate, wThreatRate, wItemRate, wEventRate;
				GetAccessoryPowerInfo(out wHp, out wAp, out wRefreshHp, out wConvinceRate, out wThreatRate, out wItemRate, out wEventRate);
				
				// Lines are joined with "\n" only once the text is longer than one character, so
				// the first nonzero value gets no leading break. For example, HP 30, AP 0 and
				// refresh 5 give "HP+30", a newline, then the Item_1 text for 5.
				m_szItemPowerInfo		= string.Empty;
				if(wHp > 0)
					m_szItemPowerInfo += "HP+" + wHp.ToString();
				if(wAp > 0)
				{
					if(m_szItemPowerInfo.Length > 1)
						m_szItemPowerInfo += "\n";
					m_szItemPowerInfo += "AP+" + wAp.ToString();
				}
				if(wRefreshHp > 0)
				{
					if(m_szItemPowerInfo.Length > 1)
						m_szItemPowerInfo += "\n";
					m_szItemPowerInfo += StringData.GetStringData(StringData.Item_1, wRefreshHp.ToString());
				}
				if(wConvinceRate > 0)
				{
					if(m_szItemPowerInfo.Length > 1)
						m_szItemPowerInfo += "\n";
					m_szItemPowerInfo += StringData.GetStringData(StringData.Item_2, wConvinceRate.ToString());
				}
				if(wThreatRate > 0)
				{
					if(m_szItemPowerInfo.Length > 1)
						m_szItemPowerInfo += "\n";
					m_szItemPowerInfo += StringData.GetStringData(StringData.Item_3, wThreatRate.ToString());
				}
				if(wItemRate > 0)
				{
					if(m_szItemPowerInfo.Length > 1)
						m_szItemPowerInfo += "\n";
					m_szItemPowerInfo += StringData.GetStringData(StringData.Item_4, wItemRate.ToString());
				}
				if(wEventRate > 0)
				{
					if(m_szItemPowerInfo.Length > 1)
						m_szItemPowerInfo += "\n";
					m_szItemPowerInfo += StringData.GetStringData(StringData.Item_5, wEventRate.ToString());
				}
				
				// Accessories show no stat block.
				m_szItemStatInfo		= string.Empty;
			}
			// 무기, 방어구인 경우에만 스텟을 띄운다.
			else
			{
				//////////////////////////////////////////////////////////////////////////
				// 스텟 정보 계산.
				//////////////////////////////////////////////////////////////////////////
				
				ushort wStr, wDex, wInt, wCon, wCha;
				// Both calls return zeros for non-equipment, but this branch runs only for weapon
				// and armor types 1 to 9.
				GetStatInfo(out wStr, out wDex, out wInt, out wCon, out wCha);
				
				//////////////////////////////////////////////////////////////////////////
				// 공격방어율 계산.
				//////////////////////////////////////////////////////////////////////////
				
				ushort wAtkPwr, wDefPwr, wBlockingRate, wCriticalRate;
				GetPowerInfo(out wAtkPwr, out wDefPwr, out wBlockingRate, out wCriticalRate);
				
				// Armor takes the else branch and shows defense and blocking rate from the same
				// slots 0 and 12.
				if(IsWeapon())
				{
					m_szItemPowerInfo		= string.Empty;
					if(wAtkPwr > 0)
						m_szItemPowerInfo += StringData.GetStringData(StringData.Item_7, wAtkPwr.ToString());
					
					if(wCriticalRate > 0)
					{
						if(m_szItemPowerInfo.Length > 1)
							m_szItemPowerInfo += "\n";
						m_szItemPowerInfo += StringData.GetStringData(StringData.Item_8, wCriticalRate.ToString());
					}
				}
				else
				{
					m_szItemPowerInfo		= string.Empty;
					if(wDefPwr > 0)
						m_szItemPowerInfo += StringData.GetStringData(StringData.Item_10, wDefPwr.ToString());
					
					if(wBlockingRate > 0)
					{
						if(m_szItemPowerInfo.Length > 1)
							m_szItemPowerInfo += "\n";
						m_szItemPowerInfo += StringData.GetStringData(StringData.Item_11, wBlockingRate.ToString());
					}
				}
				
				// Stat entries are joined with no separator: the first uses assignment and later
				// ones append. Each nonzero stat also adds one to m_nNewLine.
				m_szItemStatInfo		= string.Empty;
				
				if(wStr > 0)
				{
					m_szItemStatInfo	= StringData.GetStringData(StringData.Item_30, wStr.ToString());
					m_nNewLine++;
				}
				if(wDex > 0)
				{
					m_szItemStatInfo += StringData.GetStringData(StringData.Item_14, wDex.ToString());
					m_nNewLine++;
				}
				if(wInt > 0)
				{
					m_szItemStatInfo += StringData.GetStringData(StringData.Item_15, wInt.ToString());
					m_nNewLine++;
				}
				if(wCon > 0)
				{
					m_szItemStatInfo += StringData.GetStringData(StringData.Item_16, wCon.ToString());
					m_nNewLine++;
				}
				if(wCha > 0)
				{
					m_szItemStatInfo += StringData.GetStringData(StringData.Item_17, wCha.ToString());
					m_nNewLine++;
				}
			}
		}
		// 사용 아이템인 경우.
		else
		{
			// Every non-equippable type lands here, including type 0 and types that fail
			// CanUseUpItem; bType is the subtype held in m_bData[0].
			byte bType = GetUseItemType();
			
			//////////////////////////////////////////////////////////////////////////
			// 범용 사용 정보.
			//////////////////////////////////////////////////////////////////////////
			
			m_szItemStatInfo		= StringData.GetStringData(StringData.Item_18, m_wAmount.ToString());
			
			//////////////////////////////////////////////////////////////////////////
			// 특이 사용 정보.
			//////////////////////////////////////////////////////////////////////////
			switch(m_bType)
			{	
				// 1.회복 타입 아이템.
			case 50:
				{
					// Within type 50, m_bKind picks the family and bType picks the value shown.
					// Kind 1 shows HP or AP, kind 2 shows a research stat with the m_dwData[0]
					// duration, and kind 3 shows a mood value or, for subtype 0, the description.
					switch(m_bKind)
					{
					case 1:
						switch(bType)
						{
						case 1:	m_szItemPowerInfo = "HP+" + GetHp().ToString();	break;
						case 2:	m_szItemPowerInfo = "AP+" + GetAP().ToString();	break;
						}
						
						// Ref ID 1005 shows AP whatever its subtype, replacing the line chosen
						// just above.
						if(m_wRefID == 1005)
							m_szItemPowerInfo = "AP+" + GetAP().ToString();

						break;
						
					case 2:
						switch(bType)
						{
						// For example, subtype 3 passes m_wData[5] and the duration m_dwData[0]
						// into the Item_21 template.
						case 1:	m_szItemPowerInfo = StringData.GetStringData(StringData.Item_19, m_wData[3].ToString(), m_dwData[0].ToString());	break;
						case 2:	m_szItemPowerInfo = StringData.GetStringData(StringData.Item_20, m_wData[4].ToString(), m_dwData[0].ToString());	break;
						case 3:	m_szItemPowerInfo = StringData.GetStringData(StringData.Item_21, m_wData[5].ToString(), m_dwData[0].ToString());	break;
						case 4:	m_szItemPowerInfo = StringData.GetStringData(StringData.Item_22, m_wData[6].ToString(), m_dwData[0].ToString());	break;
						case 5:	m_szItemPowerInfo = StringData.GetStringData(StringData.Item_23, m_wData[7].ToString(), m_dwData[0].ToString());	break;
						}
						break;
						
					case 3:
						switch(bType)
						{
						case 0:	m_szItemPowerInfo = m_szDescription;														break;
						case 1:	m_szItemPowerInfo = StringData.GetStringData(StringData.Item_24, m_wData[11].ToString());	break;
						case 2:	m_szItemPowerInfo = StringData.GetStringData(StringData.Item_25, m_wData[12].ToString());	break;
						case 3:	m_szItemPowerInfo = StringData.GetStringData(StringData.Item_26, m_wData[13].ToString());	break;
						case 4:	m_szItemPowerInfo = StringData.GetStringData(StringData.Item_27, m_wData[14].ToString());	break;
						case 5:	m_szItemPowerInfo = StringData.GetStringData(StringData.Item_28, m_wData[15].ToString());	break;
						case 6:	m_szItemPowerInfo = StringData.GetStringData(StringData.Item_29, m_wData[16].ToString());	break;
						}						                                                                                    
						break;
						
					case 4:
						// 계란.
						break;
					}
				}
				break;
				
				// 2.서비스 타입 아이템.
			case 51:
				break;
				
			case 52:
			case 53:
				{
					// Types 52 and 53 choose by item ID rather than subtype: three IDs show AP
					// from slot 1, three show HP from slot 0, and any other ID leaves the text
					// unchanged.
					switch(m_wRefID)
					{
					case 1100:
					case 1101:
					case 1104:
						m_szItemPowerInfo = "AP+" + ((int)m_wData[1]).ToString();
						break;
					case 1102:
					case 1103:
					case 1105:
						m_szItemPowerInfo = "HP+" + ((int)m_wData[0]).ToString();
						break;
					}
				}
				break;
				
				// 3.작업 타입 아이템.
			case 60:
				{
					// Work items start from the description, add three line breaks, then add one
					// string-table line for each nonzero value in slots 11 to 15.
					m_szItemPowerInfo			= m_szDescription;
					
					ushort wFame				= m_wData[11];
					ushort wInfame				= m_wData[12];
					ushort wTakeBribe			= m_wData[13];
					ushort wCanDraw				= m_wData[14];
					ushort wCatchRate			= m_wData[15];
					
					m_szItemPowerInfo			+= "\n\n\n";
					
					if(wFame != 0)				m_szItemPowerInfo += StringData.GetStringData(StringData.Item_31, wFame.ToString());
					if(wInfame != 0)			m_szItemPowerInfo += StringData.GetStringData(StringData.Item_32, wInfame.ToString());
					if(wTakeBribe != 0)			m_szItemPowerInfo += StringData.GetStringData(StringData.Item_33, wTakeBribe.ToString());
					if(wCanDraw != 0)			m_szItemPowerInfo += StringData.GetStringData(StringData.Item_34, wCanDraw.ToString());
					if(wCatchRate != 0)			m_szItemPowerInfo += StringData.GetStringData(StringData.Item_35, wCatchRate.ToString());
					
					ushort wAngel				= m_wAngel;
					ushort wDevil				= m_wDevil;
					
					// The requirement text is built only when either alignment cost is nonzero;
					// otherwise m_szAngelDevilNeedValue keeps its previous value, which is null on
					// a new instance.
					if(wAngel != 0 || wDevil != 0)
					{
						m_szAngelDevilNeedValue	= StringData.GetStringData(StringData.Item_36);
						if(wAngel > 0)	m_szAngelDevilNeedValue += StringData.GetStringData(StringData.Item_37, wAngel.ToString());
						if(wDevil > 0)	m_szAngelDevilNeedValue += StringData.GetStringData(StringData.Item_38, wDevil.ToString());
					}
				}
				break;
				
				// 4.연구 타입 아이템.
			case 120:
				{
					// Research items here read four stats from slots 0 to 3, in the order Str,
					// Dex, Int, Cha.
					ushort wStr			= m_wData[0];
					ushort wDex			= m_wData[1];
					ushort wInt			= m_wData[2];
					ushort wCha			= m_wData[3];
					
					m_szItemPowerInfo	= string.Empty;
					
					m_szItemPowerInfo	= m_szDescription;
					
					string szDisAD		= string.Empty;
					
					if(wStr != 0)
					{
						// Each stat goes through GlobalData.CalculateAngelDevil with the subtype,
						// alignment type, raw value and position. The returned number and the
						// szDisAD text it outputs fill the template, and each call supplies its
						// own szDisAD.
						m_szItemPowerInfo += StringData.GetStringData(StringData.Item_39, GlobalData.CalculateAngelDevil(m_bData[0], m_bAngelDevilType, wStr, m_bPos, out szDisAD).ToString(), szDisAD);
					}
					if(wDex != 0)
					{
						m_szItemPowerInfo += StringData.GetStringData(StringData.Item_40, GlobalData.CalculateAngelDevil(m_bData[0], m_bAngelDevilType, wDex, m_bPos, out szDisAD).ToString(), szDisAD);
					}
					if(wInt != 0)
					{
						m_szItemPowerInfo += StringData.GetStringData(StringData.Item_41, GlobalData.CalculateAngelDevil(m_bData[0], m_bAngelDevilType, wInt, m_bPos, out szDisAD).ToString(), szDisAD);
					}
					if(wCha != 0)
					{
						m_szItemPowerInfo += StringData.GetStringData(StringData.Item_42, GlobalData.CalculateAngelDevil(m_bData[0], m_bAngelDevilType, wCha, m_bPos, out szDisAD).ToString(), szDisAD);
					}
					
					ushort wAngel				= m_wAngel;
					ushort wDevil				= m_wDevil;
					
					if(wAngel != 0 || wDevil != 0)
					{
						m_szAngelDevilNeedValue	= StringData.GetStringData(StringData.Item_36);
						if(wAngel > 0)	m_szAngelDevilNeedValue += StringData.GetStringData(StringData.Item_37, wAngel.ToString());
						if(wDevil > 0)	m_szAngelDevilNeedValue += StringData.GetStringData(StringData.Item_38, wDevil.ToString());
					}
				}
				break;
				
				// 5.나머지.
			case 54:
			case 100:
			case 150:
			// Types 54, 100 and 150, and every type without its own case, show the description as
			// is.
			default:	m_szItemPowerInfo = m_szDescription;						break;
			}
		}
	}
	
	// 아이템 셋업이 완료되었을 때 호출해준다.
	public void AfterLoadXml()
	{	
		//////////////////////////////////////////////////////////////////////////
		// 정보창에 왼쪽 아래에 출력될 아이템 정보 계산.
		//////////////////////////////////////////////////////////////////////////

		SetDisplyaItemInfo();

		// The display text is rebuilt first because XmlIgnore fields are not restored by
		// deserialization. Class 0, 1 and 2 each map to a label and a text style; any other class
		// leaves both at their constructor defaults or at the values from an earlier call.
		switch(m_bClass)
		{
		case 0:
			m_szClassString = StringData.GetStringData(StringData.ItemTemplate_1);
			m_ClassStyle	= GlobalData.GetGUIStyle(eGUIStyle.Text20);
			break;
		case 1:
			m_szClassString = StringData.GetStringData(StringData.ItemTemplate_2);
			m_ClassStyle	= GlobalData.GetGUIStyle(eGUIStyle.Text21);
			break;
		case 2:
			m_szClassString = StringData.GetStringData(StringData.ItemTemplate_3);
			m_ClassStyle	= GlobalData.GetGUIStyle(eGUIStyle.Text5);
			break;
		}
	}
	
	// 리뉴얼 보석 아이템 cha 증가치.
	public ushort GetSocketChaValue()
	{
		// The socket gem getters read slots 0 to 3 with no type check, so on other item types they
		// return whatever those slots hold, such as attack power for a weapon.
		return m_wData[0];
	}

	// 리뉴얼 보석 아이템 exp 증가치.
	public ushort GetSocketExpRate()
	{
		return m_wData[1];
	}

	// 리뉴얼 보석 아이템 dex 증가치.
	public ushort GetSocketDexValue()
	{
		return m_wData[2];
	}

	// 리뉴얼 보석 아이템 str 증가치.
	public ushort GetSocketStrValue()
	{
		return m_wData[3];
	}
}
