/*
 * Receives in-app billing callbacks through the IABAndroidEventListener overrides and turns them
 * into game actions. billingSupportedEvent stores the support flag on
 * GlobalData.g_StoreProductMgr, which asked for the check. A purchase is expected to raise
 * purchaseSignatureVerifiedEvent first, which caches the signed data and signature.
 * purchaseSucceededEvent then sends both to the server request chosen by GlobalData.ECVC. Cancel
 * and failure clear that cache and, for eCVS_Tstore or eCVS_KT builds, show a popup; for eCVS_KT
 * the error code is decoded from productId. Success, cancel and failure each end with
 * CAlertWaitingUI.EndAlert, while refund only logs.
 */
using UnityEngine;

public class RSIABAndroidEventListener : IABAndroidEventListener
{
	/// <summary>
	/// Signed data from purchaseSignatureVerifiedEvent, held until purchaseSucceededEvent sends it,
	/// then reset after success, cancel or failure so a later purchase cannot reuse it.
	/// </summary>
	protected string _szSignedData = string.Empty;
	/// <summary>
	/// Signature paired with _szSignedData, set and cleared at the same points.
	/// </summary>
	protected string _szSignature = string.Empty;
	protected string _szProdectID = string.Empty;

	public RSIABAndroidEventListener() : base()
	{
	}
	
	/// <summary>
	/// Renames whichever GameObject carries this component before Start runs, including an instance
	/// placed in a scene or one StoreProductMgr creates.
	/// </summary>
	protected void Awake()
	{
		gameObject.name = "IABAndroidEventListener";		// 이거 없어지면 코드에서 이벤트 메세지가 안날라는 경우 발생하니 자동으로 생성되는 이름 바꾸지 말자.
	}
	
	/// <summary>
	/// Virtual so a subclass can extend setup; it calls the base OnEnable itself, and
	/// OnApplicationQuit calls the matching base OnDisable.
	/// </summary>
	protected virtual void Start()
	{
		base.OnEnable();		// 이거 setActive(false), setActive(true)하면, Awake()는 안불리드라도, OnEnable() 불리드라..이건 알아서 하해줘야 한다.
		
		// Keeps the listener's GameObject alive across scene loads, so billing callbacks that
		// arrive after a scene change still reach this component.
		DontDestroyOnLoad(this);
	}
	
	/// <summary>
	/// Answers the IABAndroid.startCheckBillingAvailableRequest call made in
	/// StoreProductMgr.GetInfoPacket; until this runs, EnabledBilling keeps its initial false.
	/// </summary>
	protected override void billingSupportedEvent(bool isSupported)
	{
		GlobalData.g_StoreProductMgr.EnabledBilling = isSupported;
		Debug.Log("billingSupportedEvent: " + isSupported);
	}

	/// <summary>
	/// Only caches the values and sends nothing. If purchaseSucceededEvent fires without this event
	/// before it, both fields still hold string.Empty and the request text has nothing after either
	/// label.
	/// </summary>
	protected override void purchaseSignatureVerifiedEvent(string signedData, string signature)
	{
		_szSignedData = signedData;
		_szSignature = signature;
				
		Debug.Log("purchaseSignatureVerifiedEvent.");
	}
	
	/// <summary>
	/// Forwards the purchase to the game server as the product ID plus one string built from the
	/// cached pair. For example, signed data "D" and signature "S" give "signedData:D,
	/// signature:S". The request method depends on the build's GlobalData.ECVC.
	/// </summary>
	protected override void purchaseSucceededEvent(string productId)
	{
		Debug.Log("purchaseSucceededEvent: " + productId);
		
		// Any ECVC other than these three sends nothing, yet the waiting alert is still ended and
		// the cache cleared below.
		switch( GlobalData.ECVC ) {
		case GlobalData.eClientVerSionCode.eCVS_Tstore:
			SingleTon.MyChar.SendCS_EC_TSTOREBUYITEM_REQ( productId, "signedData:" + _szSignedData + ", signature:" + _szSignature );
			break;
		case GlobalData.eClientVerSionCode.eCVS_KT:
			SingleTon.MyChar.SendCS_EC_OLLEHBUYITEM_REQ( productId, "signedData:" + _szSignedData + ", signature:" + _szSignature );
			break;
		case GlobalData.eClientVerSionCode.eCVS_AndroidMarket:
			SingleTon.MyChar.SendCS_EC_GOOGLEBUYITEM_REQ( productId, "signedData:" + _szSignedData + ", signature:" + _szSignature );
			break;
		}

		CAlertWaitingUI.EndAlert();		// DisableAllButtonInput() 쪽 풀어줌..
		
		// Clearing after the send keeps one purchase's signature from being attached to the next
		// success event.
		_szSignedData = string.Empty;
		_szSignature = string.Empty;
		_szProdectID = string.Empty;
	}
	
	/// <summary>
	/// Shows a popup only for eCVS_Tstore and eCVS_KT builds; other builds get just the log line
	/// and the EndAlert call.
	/// </summary>
	protected override void purchaseCancelledEvent(string productId)
	{
		Debug.Log("purchaseCancelledEvent: " + productId);
		
		// The cache is cleared before any popup, so a cancelled purchase leaves no signature
		// behind for a later success event.
		_szSignedData = string.Empty;
		_szSignature = string.Empty;
		_szProdectID = string.Empty;
		
		switch ( GlobalData.ECVC ) {
		
			// eCVS_Tstore shows the same generic _0 message whatever productId holds.
			case GlobalData.eClientVerSionCode.eCVS_Tstore:
				SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_0));
				break;
				
			case GlobalData.eClientVerSionCode.eCVS_KT:
				// Example: "item1|A003|text" splits into three parts and A003 selects
				// RSIABAndroidEventListener_3. "item1" alone gives one part and falls to the else
				// branch with the generic _0 message.
				string[] strArray = productId.Split('|');
				// productId -> "상품ID|오류코드|오류메시지"
				if( strArray.Length >= 3 )
				{
					// Only the code at index 1 drives the choice. Parts past the third are
					// ignored, so "item1|B002|a|b" still maps B002.
					string strProductID = strArray[0];
					string strErrorCode = strArray[1];
					string strErrorMsg = strArray[2];

					// Codes A003 to A017 map to the string with the same number (A003 to _3), but
					// A000 and A001 shift to _1 and _2, and A002 shows a fixed literal. B001
					// onward continue from _18, and I001 and I002 share _36. Unknown codes get the
					// generic _0. The same table is repeated in purchaseFailedEvent, so keep both
					// in step when adding a code.
					switch( strErrorCode )
					{
						case "A000":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_1));
							break;
						case "A001":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_2));
							break;
						case "A002":
							// The only text in this table passed as a literal instead of through
							// StringData.GetStringData.
							SingleTon.MyChar.OnPopupMessage("OLLEH SERVER_BUSY");
							break;
						case "A003":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_3));
							break;
						case "A004":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_4));
							break;
						case "A005":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_5));
							break;
						case "A006":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_6));
							break;
						case "A007":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_7));
							break;
						case "A008":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_8));
							break;
						case "A009":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_9));
							break;
						case "A010":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_10));
							break;
						case "A011":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_11));
							break;
						case "A012":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_12));
							break;
						case "A013":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_13));
							break;
						case "A014":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_14));
							break;
						case "A015":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_15));
							break;
						case "A016":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_16));
							break;
						case "A017":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_17));
							break;		
						case "B001":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_18));
							break;
						case "B002":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_19));
							break;
						case "B003":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_20));
							break;
						case "B004":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_21));
							break;
						case "B005":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_22));
							break;
						case "B006":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_23));
							break;
						case "B007":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_24));
							break;
						case "B008":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_25));
							break;
						case "B009":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_26));
							break;
						case "B010":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_27));
							break;
						case "B011":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_28));
							break;
						case "C001":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_29));
							break;
						case "C002":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_30));
							break;
						case "D001":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_31));
							break;
						case "D002":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_32));
							break;
						case "E001":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_33));
							break;
						case "E002":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_34));
							break;
						case "F001":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_35));
							break;
						case "I001":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_36));
							break;
						case "I002":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_36));
							break;
						default:
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_0));
							break;
					}
				}
				else
				{
					SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_0));
				}
				
				break;

			// Builds other than eCVS_Tstore and eCVS_KT show no popup.
			default:
				break;
		}
		
		// Runs for every ECVC, so the waiting alert closes even when no popup was shown.
		CAlertWaitingUI.EndAlert();		// DisableAllButtonInput() 쪽 풀어줌..
	}
	
	/// <summary>
	/// Only logs: no cache reset, no popup and no EndAlert call, so any waiting alert is left as it
	/// is.
	/// </summary>
	protected override void purchaseRefundedEvent(string productId)
	{
		Debug.Log("purchaseRefundedEvent: " + productId);
	}
	
	/// <summary>
	/// Same handling as purchaseCancelledEvent, error table included; only the log text differs.
	/// </summary>
	protected override void purchaseFailedEvent(string productId)
	{
		Debug.Log("purchaseFailedEvent: " + productId);
		
		_szSignedData = string.Empty;
		_szSignature = string.Empty;
		_szProdectID = string.Empty;
		
		switch ( GlobalData.ECVC ) 
		{
			case GlobalData.eClientVerSionCode.eCVS_Tstore:
				SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_0));
				break;

			// Same productId format and fallback rules as in purchaseCancelledEvent.
			case GlobalData.eClientVerSionCode.eCVS_KT:
				string[] strArray = productId.Split('|');
				// productId -> "상품ID|오류코드|오류메시지"
				if( strArray.Length >= 3 )
				{
					string strProductID = strArray[0];
					string strErrorCode = strArray[1];
					string strErrorMsg = strArray[2];
					
					// Mirror of the table in purchaseCancelledEvent; a code added only to the
					// other method falls back to the generic _0 message here.
					switch( strErrorCode )
					{
						case "A000":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_1));
							break;
						case "A001":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_2));
							break;
						case "A002":
							SingleTon.MyChar.OnPopupMessage("OLLEH SERVER_BUSY");
							break;
						case "A003":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_3));
							break;
						case "A004":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_4));
							break;
						case "A005":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_5));
							break;
						case "A006":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_6));
							break;
						case "A007":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_7));
							break;
						case "A008":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_8));
							break;
						case "A009":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_9));
							break;
						case "A010":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_10));
							break;
						case "A011":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_11));
							break;
						case "A012":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_12));
							break;
						case "A013":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_13));
							break;
						case "A014":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_14));
							break;
						case "A015":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_15));
							break;
						case "A016":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_16));
							break;
						case "A017":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_17));
							break;		
						case "B001":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_18));
							break;
						case "B002":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_19));
							break;
						case "B003":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_20));
							break;
						case "B004":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_21));
							break;
						case "B005":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_22));
							break;
						case "B006":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_23));
							break;
						case "B007":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_24));
							break;
						case "B008":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_25));
							break;
						case "B009":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_26));
							break;
						case "B010":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_27));
							break;
						case "B011":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_28));
							break;
						case "C001":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_29));
							break;
						case "C002":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_30));
							break;
						case "D001":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_31));
							break;
						case "D002":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_32));
							break;
						case "E001":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_33));
							break;
						case "E002":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_34));
							break;
						case "F001":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_35));
							break;
						case "I001":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_36));
							break;
						case "I002":
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_36));
							break;
						default:
							SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_0));
							break;
					}
				}
				else
				{
					SingleTon.MyChar.OnPopupMessage(StringData.GetStringData(StringData.RSIABAndroidEventListener_0));
				}
				
				break;

			default:
				break;
		}
		
		CAlertWaitingUI.EndAlert();		// DisableAllButtonInput() 쪽 풀어줌..
	}

	/// <summary>
	/// Paired with the base OnEnable call in Start; Unity calls this when the application quits.
	/// </summary>
	void OnApplicationQuit()
	{
		base.OnDisable();
	}
}
