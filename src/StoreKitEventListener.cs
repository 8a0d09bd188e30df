using UnityEngine;
using PRIDALIN;

/// <summary>
/// The store's listener in the main menu, on the same object as EpisodManagerAtMainScreen. Holds
/// the purchase flags the scenes read. productNumberCounter selects the product asked for: 1 full
/// version, 2 remove ads, 3 episode 2, 4 all levels of episode 1, 5 all levels of episode 2,
/// 6 restore. Any answer of the store hides the processing background and shows the result popup;
/// a paid one also stores the product's purchase flag (the full version stores all five, as it holds
/// the other four products) and refreshes the shop.
/// </summary>
public class StoreKitEventListener : MonoBehaviour {
	public static int productNumberCounter;
	
	public static bool is_FullVersion_purchased;
	public static bool is_iAdd_purchase;
	public static bool is_UnlockEpisode_2_purchased;
	public static bool is_UnlockAllLevels_1_purchased;
	public static bool is_UnlockAllLevels_2_purchased;
	
	private static readonly string[] purchaseKeys = {"Is_Purchased_FullVersion", "Is_Purchased_RemoveIADD", "Is_Purchased_Episode_2", "Is_Purchased_AllLevels_Episode_1", "Is_Purchased_AllLevels_Episode_2"};
	
	void OnEnable()
	{
		StoreKitManager.purchaseSuccessfulEvent += purchaseSuccessful;
		StoreKitManager.purchaseFailedEvent += storeAnswered;
		StoreKitManager.restoreTransactionsFinishedEvent += restoreFinished;
		StoreKitManager.restoreTransactionsFailedEvent += storeAnswered;
	}
	
	void OnDisable()
	{
		StoreKitManager.purchaseSuccessfulEvent -= purchaseSuccessful;
		StoreKitManager.purchaseFailedEvent -= storeAnswered;
		StoreKitManager.restoreTransactionsFinishedEvent -= restoreFinished;
		StoreKitManager.restoreTransactionsFailedEvent -= storeAnswered;
	}
	
	void purchaseSuccessful(StoreKitTransaction transaction)
	{
		if(productNumberCounter >= 1 && productNumberCounter <= purchaseKeys.Length)
		{
			for(int i = 0; i < purchaseKeys.Length; i++)
			{
				if(productNumberCounter == 1 || i == productNumberCounter - 1)
					PlayerPrefsX.SetInt(purchaseKeys[i] , 1);
			}
			PlayerPrefsX.Save();
			SendMessage("checkForAllInAppPerchasedOrNot");
		}
		storeAnswered(transaction.productIdentifier);
	}
	
	void restoreFinished()
	{
		storeAnswered("restore");
	}
	
	void storeAnswered(string answer)
	{
		EpisodManagerAtMainScreen mainScreen = GetComponent<EpisodManagerAtMainScreen>();
		mainScreen.InAppProcessingBG.SetActive(false);
		mainScreen.InAppPopMessage.SetActive(true);
	}
}
