// Stand-in for the Android in-app billing plugin (IABAndroid, IABAndroidManager, IABAndroidEventListener): every purchase answers unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class IABAndroid
{
	/// <summary>
	/// The key is ignored and nothing is set up, while the real plugin uses it to bind to the
	/// store's billing service.
	/// </summary>
	public static void init(string publicKey)
	{
	}

	/// <summary>
	/// Billing is always reported as supported, on the manager's next Update, without asking any
	/// store.
	/// </summary>
	public static void startCheckBillingAvailableRequest()
	{
		IABAndroidManager.Post(() => IABAndroidManager.billingSupportedEvent?.Invoke(true));
	}

	// The answer comes on a later frame through the manager, as the store's would.
	public static void purchaseProduct(object[] args)
	{
		string productId = args.Length > 0 ? Convert.ToString(args[0]) : "";
		IABAndroidManager.Post(() => IABAndroidManager.purchaseFailedEvent?.Invoke(productId));
	}
}

// Receives the store's answers and raises them as events on its Update; it lives across scene loads.
public class IABAndroidManager : MonoBehaviour
{
	public static Action<bool> billingSupportedEvent;
	public static Action<string, string> purchaseSignatureVerifiedEvent;
	public static Action<string> purchaseSucceededEvent;
	public static Action<string> purchaseCancelledEvent;
	public static Action<string> purchaseRefundedEvent;
	public static Action<string> purchaseFailedEvent;

	static readonly List<Action> s_Pending = new List<Action>();

	internal static void Post(Action a)
	{
		s_Pending.Add(a);
	}

	protected void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	protected void Update()
	{
		Action[] pending = s_Pending.ToArray();
		s_Pending.Clear();
		foreach (Action a in pending) a();
	}
}

// Connects its handlers to the manager's events once, however often OnEnable or OnFuncConnect runs.
public class IABAndroidEventListener : MonoBehaviour
{
	public bool FuncConnected { get; private set; }

	public void OnFuncConnect()
	{
		if (FuncConnected) return;
		FuncConnected = true;
		IABAndroidManager.billingSupportedEvent += billingSupportedEvent;
		IABAndroidManager.purchaseSignatureVerifiedEvent += purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent += purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent += purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent += purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent += purchaseFailedEvent;
	}

	protected void OnEnable()
	{
		OnFuncConnect();
	}

	protected void OnDisable()
	{
		if (!FuncConnected) return;
		FuncConnected = false;
		IABAndroidManager.billingSupportedEvent -= billingSupportedEvent;
		IABAndroidManager.purchaseSignatureVerifiedEvent -= purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent -= purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent -= purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent -= purchaseFailedEvent;
	}

	protected virtual void billingSupportedEvent(bool isSupported) { }
	protected virtual void purchaseSignatureVerifiedEvent(string signedData, string signature) { }
	protected virtual void purchaseSucceededEvent(string productId) { }
	protected virtual void purchaseCancelledEvent(string productId) { }
	protected virtual void purchaseRefundedEvent(string productId) { }
	protected virtual void purchaseFailedEvent(string productId) { }
}
