/*
 * Keeps the catalogue of purchasable products, keyed by product ID, and sets up billing when the
 * catalogue packet arrives. StoreProductMgr.GetInfoPacket makes sure a billing manager and an
 * event listener exist and initialises IABAndroid for eCVS_AndroidMarket builds. It then requests
 * a billing-availability check, whose answer RSIABAndroidEventListener writes back into
 * EnabledBilling. Finally it reads each product record into a StoreProduct and hands the list to
 * CAppPurchaseUI when that component is present.
 */
using System;
using UnityEngine;


public class StoreProduct
{
	public enum eBuyResult
	{
		Success						= 0,
		NotExistProduct				= 1,
		InvalidReceipt				= 2,
		CashInfoUpdateFail			= 3,
		ExistReceipt				= 4,
	};
	
	public string	m_szProductID;
	public string	m_szProductName;
	public byte		m_bMoneyType;
	public uint		m_dwCost;
	public string	m_szDescription;
	public string	m_szIconName;
	
	public StoreProduct()
	{
		m_dwCost = 0;
		m_bMoneyType = 0;
	}

	/// <summary>
	/// Reads only the record body; the product ID comes first and is read by StoreProductMgr. Field
	/// order must match the packet: name, money-type byte, cost dword, description, icon name.
	/// </summary>
	public void GetInfoPacket( Packet packet )
	{
		m_szProductName = packet.ReadString();
		m_bMoneyType = packet.ReadByte();
		m_dwCost = packet.ReadDWord();
		m_szDescription = packet.ReadString();
		m_szIconName = packet.ReadString();
	}
}

public class StoreProductMgr
{
	
	private SerializableDictionary<string,StoreProduct> m_mapData;
	
	public GameObject 					m_objManager;
	public GameObject					m_objEventListener;
	public RSIABAndroidManager			m_pBillingManager = null;
	public RSIABAndroidEventListener	m_pBillingEventListener = null;

	private bool						m_bEnabledBilling = false;
	public bool EnabledBilling
	{
		get
		{
			return m_bEnabledBilling;
		}
		set
		{
			m_bEnabledBilling = value;
		}
	}

	public StoreProductMgr()
	{
		m_bEnabledBilling = false;
		m_mapData = new SerializableDictionary<string,StoreProduct>();
	}

	public void GetInfoPacket( Packet packet )
	{
		// Reuses any IABAndroidManager already in the scene, and in that case m_pBillingManager is
		// not assigned here. The listener lookup below works the same way.
		IABAndroidManager existingManager = UnityEngine.Object.FindObjectOfType(typeof(IABAndroidManager)) as IABAndroidManager;
		m_objManager = existingManager != null ? existingManager.gameObject : null;
		
		if( m_objManager == null )
		{
			m_objManager = new GameObject("IABAndroidManager");
			
			m_pBillingManager = m_objManager.AddComponent( typeof(RSIABAndroidManager) ) as RSIABAndroidManager;		// 결제 컴포넌트..
		}
		
		IABAndroidEventListener existingListener = UnityEngine.Object.FindObjectOfType(typeof(IABAndroidEventListener)) as IABAndroidEventListener;
		m_objEventListener = existingListener != null ? existingListener.gameObject : null;
		
		if( m_objEventListener == null )
		{
			m_objEventListener = new GameObject("IABAndroidEventListener");
			
			m_pBillingEventListener = m_objEventListener.AddComponent( typeof(RSIABAndroidEventListener) ) as RSIABAndroidEventListener;		// 결제 컴포넌트..
		}
		
		// Only eCVS_AndroidMarket needs an init call. Unknown versions are logged but still go on
		// to the availability check and the product read.
		switch( GlobalData.ECVC )
		{
		case GlobalData.eClientVerSionCode.eCVS_Tstore:

			break;
			
		case GlobalData.eClientVerSionCode.eCVS_KT:

			break;

		case GlobalData.eClientVerSionCode.eCVS_AndroidMarket:
			IABAndroid.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
			break;
		default:
			Debug.Log(StringData.GetStringData( StringData.StoreProduct_0, GlobalData.ECVC.ToString() ));
			break;
		}
		
		// 인앱 결제 지원 여부 체크 요청..
		IABAndroid.startCheckBillingAvailableRequest();


		// Entries are not cleared first, so a repeated packet updates existing products in place,
		// and entries it omits remain.
		ushort wCount = packet.ReadWord();
		for( ushort wIndex = 0; wIndex < wCount; ++wIndex ) 
		{
			string szProductID = packet.ReadString();
			StoreProduct data = AddStoreProduct( szProductID );
			data.GetInfoPacket( packet );
		}

		CAppPurchaseUI ui = UIManager.CommonUIRectRoot.gameObject.GetComponent<CAppPurchaseUI>();
		
		if( ui != null )
		{
			ui.setList(GlobalData.g_StoreProductMgr.GetList());
		}

	}
	
	
	
	public StoreProduct GetStoreProduct( string szProductID )
	{
		if( !m_mapData.ContainsKey( szProductID ) )
		{
			return null;
		}
		return m_mapData[szProductID];
	}
	
	/// <summary>
	/// Returns the existing entry for a known ID, so calling it twice with "p1" yields the same
	/// object.
	/// </summary>
	public StoreProduct AddStoreProduct( string szProductID )
	{
		StoreProduct data = GetStoreProduct( szProductID );
		if( data == null )
		{
			data = new StoreProduct();
			data.m_szProductID = szProductID;

			m_mapData.Add( szProductID, data );
		}
		
		return data;
	}
	
	public void RemoveAll()
	{	
		m_mapData.Clear();
	}
	
	public int GetCount()
	{
		return m_mapData.Count;
	}
	
	/// <summary>
	/// Copies the values into a new ArrayList presized to the count, in the dictionary's
	/// enumeration order.
	/// </summary>
	public System.Collections.ArrayList GetList()
	{
		int nSize = GetCount();
		System.Collections.ArrayList arList = new System.Collections.ArrayList();
		arList.Capacity = nSize;

		foreach(System.Collections.Generic.KeyValuePair<string,StoreProduct> pair in m_mapData)
		{
			arList.Add( pair.Value );
		}
		
		return arList;
	}
}
