/*
 * Drives the shop screen: each buy button and the restore button send a request to the store, show
 * a processing overlay, and get an answer 0.3 s later that hides the overlay and shows a message
 * popup. Purchases are kept as PlayerPrefsX integer flags, which the shop reads on load to show
 * the purchased marks and to show or hide the episode 2 lock. StoreKitBinding.answerPaid chooses
 * whether the answer counts as paid, and only a paid answer writes a flag.
 */
using PRIDALIN;
using UnityEngine;
using Xunit;

public class ShopTests : World
{
	/// <summary>
	/// Purchased_1, Purchased_3 and Purchased_4 go with the first, third and fourth key, as the
	/// checks below show.
	/// </summary>
	static readonly string[] keys = { "Is_Purchased_FullVersion", "Is_Purchased_RemoveIADD", "Is_Purchased_Episode_2", "Is_Purchased_AllLevels_Episode_1", "Is_Purchased_AllLevels_Episode_2" };

	void OpenShop()
	{
		Host.LoadScene(0);
		// Waits 4 s for the menu's slide-in to finish before the shop button is tapped, then 3 s
		// for the shop buttons' bounce.
		Run("wait 4", "tap Button_ShopScreen", "wait 3");
	}

	[Fact]
	public void BuyAndRestoreAskTheStoreBehindTheProcessingOverlay()
	{
		OpenShop();
		string[] buttons = { "Button_Buy_FullVirson", "Button_Buy_RemoveIAd", "Button_Buy_Episod_2", "Button_Buy_Episod_1_AllLevels", "Button_Buy_Episod_2_AllLevels", "Button_Buy_RestorePurchase" };
		// Each entry goes with the button at the same index: products are logged with quantity x1,
		// and restore logs its own request.
		string[] asked = { ".FullVersion\" x1", ".RemoveAd\" x1", ".BuyEpisode2\" x1", ".UnlockAllLevelEpisode1\" x1", ".UnlockAllLevelEpisode2\" x1", "StoreKit: restore completed transactions" };
		for (int i = 0; i < buttons.Length; i++)
		{
			// Only the log text written after this mark is searched, so a request from an earlier
			// button cannot satisfy the check.
			int mark = Log.Length;
			Run("tap " + buttons[i]);
			Assert.True(Shows("InAppProcessingBG"), buttons[i]);
			Assert.Contains(asked[i], Log.Substring(mark));
			// The counter rises by one for each request and is not reset within the test, so after
			// the i-th button it reads i + 1. World puts the statics back before each test.
			Assert.Equal(i + 1, StoreKitEventListener.productNumberCounter);
			Run("wait 0.3");
			Assert.False(Shows("InAppProcessingBG"), buttons[i]);
			Assert.True(Shows("InAppPopMessage"), buttons[i]);
			Run("tap Button_OK");
			Assert.False(Shows("InAppPopMessage"), buttons[i]);
		}
	}

	[Fact]
	public void StoredFlagsBecomeThePurchasedMarksAndTheEpisode2Lock()
	{
		// The flags are set before the shop scene loads, so it reads them on start.
		PlayerPrefsX.SetInt("Is_Purchased_Episode_2", 1);
		PlayerPrefsX.SetInt("Is_Purchased_AllLevels_Episode_1", 1);
		OpenShop();
		Assert.True(Shows("Purchased_3"));
		Assert.True(Shows("Purchased_4"));
		Assert.False(Shows("Button_Buy_Episod_2"));
		Assert.False(Shows("Button_Buy_Episod_1_AllLevels"));
		Assert.False(Shows("Lock_Episode_2"));
		Assert.True(Shows("UnlockAllLevels_Episode_2"));
		foreach (int i in new[] { 1, 2, 5 }) Assert.False(Shows("Purchased_" + i), "Purchased_" + i);
		// The full version is still for sale, since only two of the products are owned.
		Assert.True(Shows("Button_Buy_FullVirson"));
		Assert.True(StoreKitEventListener.is_UnlockEpisode_2_purchased);
		Assert.True(StoreKitEventListener.is_UnlockAllLevels_1_purchased);
		Assert.False(StoreKitEventListener.is_iAdd_purchase);

		// None bought: every buy button, no mark, episode 2 locked.
		PlayerPrefsX.SetInt("Is_Purchased_Episode_2", 0);
		PlayerPrefsX.SetInt("Is_Purchased_AllLevels_Episode_1", 0);
		OpenShop();
		for (int i = 1; i <= 5; i++) Assert.False(Shows("Purchased_" + i), "Purchased_" + i);
		Assert.True(Shows("Button_Buy_Episod_2"));
		Assert.True(Shows("Lock_Episode_2"));
		Assert.False(Shows("UnlockAllLevels_Episode_2"));
		Assert.False(StoreKitEventListener.is_UnlockEpisode_2_purchased);
	}

	[Fact]
	public void AnUnpaidAnswerUnlocksNothingAndAPaidOneStoresTheFlag()
	{
		OpenShop();
		// Without a paid answer neither the buy nor the restore changes any flag.
		Run("tap Button_Buy_FullVirson", "wait 0.3", "tap Button_OK", "tap Button_Buy_RestorePurchase", "wait 0.3", "tap Button_OK");
		foreach (string key in keys) Assert.Equal(0, Pref(key));
		Assert.False(StoreKitEventListener.is_FullVersion_purchased);
		Assert.False(Shows("Purchased_1"));
		Assert.True(Shows("Lock_Episode_2"));

		StoreKitBinding.answerPaid = true;
		Run("tap Button_Buy_Episod_2");
		// The flag is written when the answer arrives, not when the button is tapped.
		Assert.Equal(0, Pref("Is_Purchased_Episode_2"));
		Run("wait 0.3");
		Assert.Equal(1, Pref("Is_Purchased_Episode_2"));
		Assert.Equal(0, Pref("Is_Purchased_FullVersion"));
		Assert.True(StoreKitEventListener.is_UnlockEpisode_2_purchased);
		Assert.True(Shows("Purchased_3"));
		Assert.False(Shows("Lock_Episode_2"));
		Assert.False(Shows("InAppProcessingBG"));
		Assert.True(Shows("InAppPopMessage"));
		// The saved prefs file holds one line per key, with the key and its value separated by a
		// tab.
		Assert.Contains("Is_Purchased_Episode_2\t1", System.IO.File.ReadAllLines(System.IO.Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")));

		// The full version holds the other four products.
		Run("tap Button_OK", "tap Button_Buy_FullVirson", "wait 0.3");
		// Buying the full version sets all five flags, including its own.
		foreach (string key in keys) Assert.Equal(1, Pref(key));
		for (int i = 1; i <= 5; i++) Assert.True(Shows("Purchased_" + i), "Purchased_" + i);
		foreach (string buy in new[] { "Button_Buy_FullVirson", "Button_Buy_RemoveIAd", "Button_Buy_Episod_2", "Button_Buy_Episod_1_AllLevels", "Button_Buy_Episod_2_AllLevels" }) Assert.False(Shows(buy), buy);
		Assert.False(Shows("Lock_Episode_2"));
		Assert.True(StoreKitEventListener.is_FullVersion_purchased);
		Assert.True(StoreKitEventListener.is_UnlockAllLevels_2_purchased);
	}
}
