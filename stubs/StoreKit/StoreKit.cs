// Stand-in for the StoreKit plug-in (App Store billing service): every purchase and restore is answered unpaid, one frame later, through StoreKitManager's events.
using System;
using System.Collections.Generic;
using UnityEngine;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

public class StoreKitTransaction
{
	public string productIdentifier;
	public int quantity;
}

public static class StoreKitBinding
{
	/// Test side only: when true at the time of a request, the store answers it paid. Nothing but a
	/// test's own code can set it.
	internal static bool answerPaid;

	public static void purchaseProduct(string productIdentifier, int quantity)
	{
		Host.Log?.WriteLine("StoreKit: purchase \"" + productIdentifier + "\" x" + quantity);
		if (answerPaid)
		{
			StoreKitTransaction t = new StoreKitTransaction { productIdentifier = productIdentifier, quantity = quantity };
			StoreKitAnswerer.Post(() => StoreKitManager.RaisePurchaseSuccessful(t));
		}
		else
		{
			string error = "Purchase of \"" + productIdentifier + "\" not paid (billing stand-in)";
			StoreKitAnswerer.Post(() => StoreKitManager.RaisePurchaseFailed(error));
		}
	}

	public static void restoreCompletedTransactions()
	{
		Host.Log?.WriteLine("StoreKit: restore completed transactions");
		if (answerPaid)
			StoreKitAnswerer.Post(() => StoreKitManager.RaiseRestoreFinished());
		else
			StoreKitAnswerer.Post(() => StoreKitManager.RaiseRestoreFailed("Restore not paid: no purchases to restore (billing stand-in)"));
	}
}

public static class StoreKitManager
{
	public static event Action<StoreKitTransaction> purchaseSuccessfulEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action restoreTransactionsFinishedEvent;
	public static event Action<string> restoreTransactionsFailedEvent;

	internal static void RaisePurchaseSuccessful(StoreKitTransaction t) { if (purchaseSuccessfulEvent != null) purchaseSuccessfulEvent(t); }
	internal static void RaisePurchaseFailed(string error) { if (purchaseFailedEvent != null) purchaseFailedEvent(error); }
	internal static void RaiseRestoreFinished() { if (restoreTransactionsFinishedEvent != null) restoreTransactionsFinishedEvent(); }
	internal static void RaiseRestoreFailed(string error) { if (restoreTransactionsFailedEvent != null) restoreTransactionsFailedEvent(error); }
}

/// The store's hidden object: delivers each answer in the first frame after the one it was asked in.
internal class StoreKitAnswerer : MonoBehaviour
{
	static StoreKitAnswerer instance;
	readonly List<KeyValuePair<int, Action>> pending = new List<KeyValuePair<int, Action>>();

	internal static void Post(Action answer)
	{
		if (instance == null)
		{
			GameObject go = new GameObject("StoreKit (stand-in)");
			go.hideFlags = HideFlags.HideInHierarchy;
			UnityEngine.Object.DontDestroyOnLoad(go);
			instance = go.AddComponent<StoreKitAnswerer>();
		}
		instance.pending.Add(new KeyValuePair<int, Action>(Time.frameCount, answer));
	}

	void Update()
	{
		int frame = Time.frameCount;
		List<KeyValuePair<int, Action>> due = pending.FindAll(p => p.Key < frame);
		pending.RemoveAll(p => p.Key < frame);
		foreach (KeyValuePair<int, Action> p in due) p.Value();
	}

	void OnDestroy()
	{
		if (instance == this) instance = null;
	}
}
