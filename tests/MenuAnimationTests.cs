/*
 * Checks the main menu's entry animations: each test loads scene 0, advances the host clock with
 * typed commands, and compares local positions and scales with expected values. Timings count from
 * the scene load, so the buttons' staggered starts and the logo's delayed pulse can be read off
 * fixed waits.
 */
using UnityEngine;
using Xunit;

public class MenuAnimationTests : World
{
	static readonly Vector3 logoScale = new Vector3(8.070139f, 7.565762f, 7.565762f);

	/// <summary>
	/// Uses the length of the difference vector, so a miss on any axis fails, and the message
	/// carries both values.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual, string what)
	{
		Assert.True((expected - actual).magnitude < 0.05f, what + ": expected " + expected + ", got " + actual);
	}

	/// <summary>
	/// Every menu button sits at local z 10, so each call gives only x and y.
	/// </summary>
	static void At(string button, float x, float y)
	{
		Near(new Vector3(x, y, 10), Find(button).transform.localPosition, button);
	}

	[Fact]
	public void TheLogoPulsesAndTheMainButtonsSlideInFromTheirOffsets()
	{
		Host.LoadScene(0);
		// One frame in, each button still sits at its start offset, for example Play at y 20,
		// twenty above its rest at y 0.
		Run("step");
		At("Button_GoToPlay", 0, 20);
		At("Button_GoSetting", -4.5f, 16.5f);
		At("Button_GoFacebook", -1.5f, 11.5f);
		At("Button_ShopScreen", 4.5f, 16.5f);
		Run("wait 1.5");
		At("Button_GoToPlay", 0, 0);
		At("Button_GoSetting", -4.5f, -3.5f);
		// At 1.5 s the Play and Setting buttons have arrived while the shop button has not left
		// its offset, which shows the staggered starts.
		At("Button_ShopScreen", 4.5f, 16.5f);
		Near(logoScale, Find("Logo").transform.localScale, "logo before its delay");
		Run("wait 2.5");
		At("Button_GoFacebook", -1.5f, -3.5f);
		At("Button_GoGameCenter", 1.5f, -3.5f);
		At("Button_ShopScreen", 4.5f, -3.5f);
		// At 4 s the logo is at 1.1 times its rest scale, and 2 s later it is back.
		Near(logoScale * 1.1f, Find("Logo").transform.localScale, "logo at its peak");
		Run("wait 2");
		Near(logoScale, Find("Logo").transform.localScale, "logo back");
	}

	[Fact]
	public void LeavingTheMainScreenStopsTheSlideInWithTheButtonsInPlace()
	{
		Host.LoadScene(0);
		Run("wait 2.6");
		// At 2.6 s the shop button is somewhere in mid-slide between its offset and its rest.
		Assert.InRange(Find("Button_ShopScreen").transform.localPosition.y, 0f, 16f);
		Run("tap Button_GoToPlay");
		// Leaving the screen snaps the button to its rest, and three further frames leave it
		// there.
		At("Button_ShopScreen", 4.5f, -3.5f);
		Run("step 3");
		At("Button_ShopScreen", 4.5f, -3.5f);
	}

	[Fact]
	public void TheShopButtonsBounceInOneAfterAnother()
	{
		Host.LoadScene(0);
		Run("wait 4", "tap Button_ShopScreen");
		// Each shop button moves 15 in x: the first goes from 282 to 297 while the restore button
		// waits at 318, then leaves it for 303.
		At("Button_Buy_FullVirson", 282, 2.5f);
		At("Button_Buy_RestorePurchase", 318, -2.5f);
		Run("wait 1.2");
		At("Button_Buy_FullVirson", 297, 2.5f);
		At("Button_Buy_RestorePurchase", 318, -2.5f);
		Run("wait 1.5");
		At("Button_Buy_Episod_2", 297, 0);
		At("Button_Buy_RestorePurchase", 303, -2.5f);
	}

	[Fact]
	public void APopupScalesInOverAQuarterSecondEachTimeItShows()
	{
		Host.LoadScene(0);
		// With the network off, that button shows the no-connection popup.
		Run("wait 4", "net off", "tap Button_GoFacebook");
		Transform popup = Find("NoInternetConnectionPopMessage").transform;
		Assert.True(popup.localScale.x < 1, "starts small: " + popup.localScale);
		Run("step 5");
		Assert.InRange(popup.localScale.x, 8f, 16f);
		Run("wait 0.15");
		Near(Vector3.one * 24.88461f, popup.localScale, "full size");
		Run("tap Button_OK_NoInterNet", "tap Button_GoFacebook");
		// Showing the popup again restarts its scale-in from small.
		Assert.True(popup.localScale.x < 1, "again small: " + popup.localScale);
	}
}
