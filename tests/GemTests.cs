/*
 * Drives GemManager-free gem features of GameManager by sending Unity messages to its game object,
 * as button presses would, and checks the gem count, panel visibility, labels and server payment
 * records that follow. Each test starts from TestGame.NewGame and sets gems itself where it needs
 * them. Boosts go through a request message and then the ConfirmBTN3 ok or cancel message. Shop,
 * ad and quit choices go through Confirm_Btn2 with a kind and then the ConfirmBTN2 ok or cancel
 * message. Purchase tests call UnityPurchasing.AnswerPaidForTest(true) first, and ad offers depend
 * on Advertisement.SetReadyForTest.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

public class GemTests
{
	/// <summary>
	/// Reads the UILabel text of the panel's Message_Label child, where the confirm and system
	/// panels print their text.
	/// </summary>
	private static string Message(GameManager gm, GameObject panel)
	{
		return panel.transform.FindChild("Message_Label").GetComponent<UILabel>().text;
	}

	/// <summary>
	/// WebDataManager singleton that records payments; tests take its Payments count before acting
	/// and compare against that count rather than assuming an empty list.
	/// </summary>
	private static WebDataManager Server
	{
		get { return Singleton<WebDataManager>.Instance; }
	}

	/// <summary>
	/// Each row gives a boost message, its kind and its gem cost. Kind selects the confirm text
	/// TextData[5103 + kind] and the AdListBox_ index: for example SpeedUpMeditation is kind 3,
	/// shows TextData[5106] and costs 2 gems.
	/// </summary>
	[Theory]
	[InlineData("Alba_Btn", 1, 1)]
	[InlineData("Advertise", 2, 1)]
	[InlineData("SpeedUpMeditation", 3, 2)]
	public void BoostSpendsItsGemsOnOkAndRunsWithItsIconAndButton(string method, int kind, int cost)
	{
		GameManager gm = TestGame.NewGame();
		gm.gamedata.gem = 5;

		gm.gameObject.SendMessage(method);
		Assert.True(gm.ConfirmBtn3_Panel.activeSelf);
		Assert.Equal(gm.TextData[5103 + kind], Message(gm, gm.ConfirmBtn3_Panel));
		// The first request only opens the ConfirmBtn3 panel, so cancelling must close it and
		// leave all 5 gems.
		gm.gameObject.SendMessage("ConfirmBTN3_CancelBtn");
		Assert.False(gm.ConfirmBtn3_Panel.activeSelf);
		Assert.Equal(5, gm.gamedata.gem);

		gm.gameObject.SendMessage(method);
		gm.gameObject.SendMessage("ConfirmBTN3_OkBtn");

		Assert.False(gm.ConfirmBtn3_Panel.activeSelf);
		// With 5 gems and a cost of 2, the count drops to 3 and GemText reads "3 개".
		Assert.Equal(5 - cost, gm.gamedata.gem);
		Assert.Equal((5 - cost) + " 개", gm.GemText.text);
		// Each boost starts its own counter at 30: AlbaDay for kind 1, AdvertiseHouseTime for kind
		// 2 and SpeedDay for kind 3.
		Assert.Equal(30, kind == 1 ? gm.AlbaDay : kind == 2 ? gm.AdvertiseHouseTime : gm.SpeedDay);
		Assert.True((kind == 1 ? gm.Alba_Icon : kind == 2 ? gm.AdvertiseIcon : gm.TimeUp).activeSelf);
		Assert.False((kind == 1 ? gm.AlbaBtn : kind == 2 ? gm.AdvertiseBtn : gm.SpeedUpBtn).activeSelf);
		Assert.True(Host.Find(gm, "AdListBox_" + kind + "/Add_Cool").activeSelf);
		// Only the speed-up doubles TimeScaleSpeedUpFactor. As a result, one second of frames
		// moves the date label two days for kind 3 and one day for the others.
		Assert.Equal(kind == 3 ? 2f : 1f, gm.TimeScaleSpeedUpFactor);

		Host.RunFrames(gm, 1f);
		Assert.Equal(kind == 3 ? "1세 1월 3일" : "1세 1월 2일", TestGame.Label(gm, "MainPanelObj/Date_Label"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TooFewGemsShowTheMessageAndOfferAnAdOnlyWhenOneIsReady(bool adReady)
	{
		// Speed-up costs 2, so 1 gem is too few for it. The other two boosts cost 1, so they are
		// short at 0.
		foreach (string method in new[] { "SpeedUpMeditation", "Alba_Btn", "Advertise" })
		{
			GameManager gm = TestGame.NewGame();
			Advertisement.SetReadyForTest(adReady);
			gm.gamedata.gem = method == "SpeedUpMeditation" ? 1 : 0;

			gm.gameObject.SendMessage(method);

			// Lacking gems shows TextData[3738] and never opens the boost confirm. The ad offer in
			// ConfirmBtn2, with TextData[5103], appears only when an ad reports ready.
			Assert.Equal(gm.TextData[3738], Message(gm, gm.SystemMessage_Panel));
			Assert.False(gm.ConfirmBtn3_Panel.activeSelf);
			Assert.Equal(adReady, gm.ConfirmBtn2_Panel.activeSelf);
			if (adReady)
				Assert.Equal(gm.TextData[5103], Message(gm, gm.ConfirmBtn2_Panel));
		}
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void FreeGemsGiveOneToFiveAndACooldownOf361Then362(bool boughtUpgrade)
	{
		// Setting either the saved flag gamedata.UpAdd or the field UpgradeAddGem on its own is
		// enough for GemGet_Btn to grant gems.
		GameManager gm = TestGame.NewGame();
		if (boughtUpgrade)
			gm.gamedata.UpAdd = 1;
		else
			gm.UpgradeAddGem = 1;

		gm.gameObject.SendMessage("GemGet_Btn");

		// The gem count starts at 0 here, so the new count is the random gain itself, between 1
		// and 5.
		int gained = gm.gamedata.gem;
		Assert.InRange(gained, 1, 5);
		Assert.Equal(gained + gm.TextData[3714], Message(gm, gm.SystemMessage_Panel));
		Assert.Equal(gained + " 개", gm.GemText.text);
		Assert.Equal(gained + " 개", TestGame.Label(gm, "Tab4_Panel/AddGrid/Gem_Label"));
		// The first claim sets a cooldown of 361, which 361 seconds of frames count down to 0 and
		// which hides Add_Cool. The next claim sets 362, one longer.
		Assert.Equal(361, gm.GemGetCoolTime);
		Assert.True(Host.Find(gm, "Tab4_Panel/AddGrid/GemBox/Add_Cool").activeSelf);
		Assert.False(gm.ConfirmBtn2_Panel.activeSelf);

		Host.RunFrames(gm, 361f);
		Assert.Equal(0, gm.GemGetCoolTime);
		Assert.False(Host.Find(gm, "Tab4_Panel/AddGrid/GemBox/Add_Cool").activeSelf);
		gm.gameObject.SendMessage("GemGet_Btn");

		Assert.InRange(gm.gamedata.gem - gained, 1, 5);
		Assert.Equal(362, gm.GemGetCoolTime);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void FreeGemsWithoutUpgradeOrDuringCooldownOfferTheShop(bool cooldown)
	{
		// With no upgrade, or with an upgrade but 10 left on the cooldown, the button grants
		// nothing and leaves the cooldown as it was. Instead it offers the shop in ConfirmBtn2
		// with TextData[5102].
		GameManager gm = TestGame.NewGame();
		if (cooldown)
		{
			gm.UpgradeAddGem = 1;
			gm.GemGetCoolTime = 10;
		}

		gm.gameObject.SendMessage("GemGet_Btn");

		Assert.Equal(0, gm.gamedata.gem);
		Assert.Equal(cooldown ? 10 : 0, gm.GemGetCoolTime);
		Assert.True(gm.ConfirmBtn2_Panel.activeSelf);
		Assert.Equal(gm.TextData[5102], Message(gm, gm.ConfirmBtn2_Panel));
	}

	[Fact]
	public void ConfirmBtn2CancelDoesNothingAndOkDoesItsKind()
	{
		GameManager gm = TestGame.NewGame();
		Advertisement.SetReadyForTest(true);
		// Kinds 1, 6 and 7 show TextData 5101, 5102 and 5103. Cancelling any of them must not
		// grant gems, open the shop or quit.
		foreach (int kind in new[] { 1, 6, 7 })
		{
			gm.gameObject.SendMessage("Confirm_Btn2", kind);
			Assert.Equal(gm.TextData[kind == 1 ? 5101 : kind == 6 ? 5102 : 5103], Message(gm, gm.ConfirmBtn2_Panel));
			gm.gameObject.SendMessage("ConfirmBTN2_CancelBtn");
			Assert.False(gm.ConfirmBtn2_Panel.activeSelf);
		}
		Assert.Equal(0, gm.gamedata.gem);
		Assert.False(gm.GemShop_Panel.activeSelf);
		Assert.False(Application.isQuitting);

		// With an ad ready, kind 7 ok grants 1 gem and shows TextData[5107].
		gm.gameObject.SendMessage("Confirm_Btn2", 7);
		gm.gameObject.SendMessage("ConfirmBTN2_OkBtn");
		Assert.Equal(1, gm.gamedata.gem);
		Assert.Equal(gm.TextData[5107], Message(gm, gm.SystemMessage_Panel));
		Assert.Equal("1 개", gm.GemText.text);

		// Kind 6 ok opens GemShop_Panel and stops time by setting TimeScaleFactor to 0.
		gm.gameObject.SendMessage("Confirm_Btn2", 6);
		gm.gameObject.SendMessage("ConfirmBTN2_OkBtn");
		Assert.True(gm.GemShop_Panel.activeSelf);
		Assert.Equal(0f, gm.TimeScaleFactor);

		// Kind 1 ok quits the application, leaves a save under the GameData key in PlayerPrefs and
		// closes the confirm panel.
		gm.gameObject.SendMessage("Confirm_Btn2", 1);
		gm.gameObject.SendMessage("ConfirmBTN2_OkBtn");
		Assert.True(Application.isQuitting);
		Assert.True(PlayerPrefs.HasKey("GameData"));
		Assert.False(gm.ConfirmBtn2_Panel.activeSelf);
	}

	[Fact]
	public void PaidPurchaseAfterRestoreCreditsGemsWithAdbrixEventAndPayment()
	{
		GameManager gm = TestGame.NewGame();
		UnityPurchasing.AnswerPaidForTest(true);
		// The clip is cleared so the assert that follows shows that restore itself sets
		// SoundEffectClip[0].
		gm.SoundEffect.clip = null;
		gm.gameObject.SendMessage("restore");
		Assert.Same(gm.SoundEffectClip[0], gm.SoundEffect.clip);
		Assert.Equal(string.Empty, gm.authkey);

		int payments = Server.Payments.Count;
		// The purchase event line goes to Console.Error, so a StringWriter captures it. The
		// finally block puts the original writer back even if the message throws.
		TextWriter error = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetError(log);
		try
		{
			gm.gameObject.SendMessage("BuyProductID", "gem.3");
		}
		finally
		{
			Console.SetError(error);
		}

		Assert.Equal(600, gm.gamedata.gem);
		Assert.Equal("600 개", gm.GemText.text);
		Assert.Equal(gm.TextData[3710], Message(gm, gm.SystemMessage_Panel));
		// The captured log must hold the event line for gem.3 with the item name Gem_600.
		Assert.Contains("Adbrix purchase 3 gem.3 Gem_600", log.ToString());
		// Exactly one payment is recorded, for 600 as BUY_CASH, and the 600 gems survive a save
		// and reload.
		Assert.Equal(payments + 1, Server.Payments.Count);
		WebDataManager.Payment payment = Server.Payments[payments];
		Assert.Equal(600, payment.amount);
		Assert.Equal(WebDataManager.CashType.BUY_CASH, payment.cashType);
		Assert.Equal(600, TestGame.Reload(gm).gamedata.gem);
	}

	[Fact]
	public void UnpaidPurchaseCreditsNothing()
	{
		// Without a paid answer, none of the six product ids grants gems, sets UpAdd, shows a
		// message or records a payment.
		GameManager gm = TestGame.NewGame();
		int payments = Server.Payments.Count;
		foreach (string id in new[] { "gem.1", "gem.2", "gem.3", "gem.4", "gem.5", "gem.6" })
		{
			gm.gameObject.SendMessage("BuyProductID", id);
		}
		Assert.Equal(0, gm.gamedata.gem);
		Assert.Equal(0, gm.gamedata.UpAdd);
		Assert.False(gm.SystemMessage_Panel.activeSelf);
		Assert.Equal(payments, Server.Payments.Count);
	}

	/// <summary>
	/// Each row gives a product id, the gems it grants and the TextData index of its message. Among
	/// these rows, only gem.6 also sets UpAdd, the flag that lets GemGet_Btn grant gems, and only
	/// gem.6 closes the shop panel that GemShop opened.
	/// </summary>
	[Theory]
	[InlineData("gem.1", 50, 3708)]
	[InlineData("gem.2", 275, 3709)]
	[InlineData("gem.3", 600, 3710)]
	[InlineData("gem.4", 1400, 3711)]
	[InlineData("gem.5", 10000, 3712)]
	[InlineData("gem.6", 2000, 5052)]
	public void EachProductCreditsItsAmount(string id, int amount, int text)
	{
		GameManager gm = TestGame.NewGame();
		UnityPurchasing.AnswerPaidForTest(true);
		gm.gameObject.SendMessage("GemShop");

		gm.gameObject.SendMessage("BuyProductID", id);

		Assert.Equal(amount, gm.gamedata.gem);
		Assert.Equal(gm.TextData[text], Message(gm, gm.SystemMessage_Panel));
		Assert.Equal(amount, Server.Payments[Server.Payments.Count - 1].amount);
		Assert.Equal(id == "gem.6" ? 1 : 0, gm.gamedata.UpAdd);
		Assert.Equal(id != "gem.6", gm.GemShop_Panel.activeSelf);
	}

	[Fact]
	public void RunningBoostsGoOnAfterReload()
	{
		GameManager gm = TestGame.NewGame();
		// 4 gems cover the speed-up at 2 plus the other two boosts at 1 each.
		gm.gamedata.gem = 4;
		foreach (string method in new[] { "SpeedUpMeditation", "Alba_Btn", "Advertise" })
		{
			gm.gameObject.SendMessage(method);
			gm.gameObject.SendMessage("ConfirmBTN3_OkBtn");
		}
		Host.RunFrames(gm, 1f);

		gm = TestGame.Reload(gm);

		// SpeedDay went from 30 to 28 in one second because doubled time counts two days. After a
		// reload the factor, icons and hidden buttons come back, and the next second takes
		// SpeedDay to 26.
		Assert.Equal(28, gm.SpeedDay);
		Assert.Equal(2f, gm.TimeScaleSpeedUpFactor);
		Assert.True(gm.TimeUp.activeSelf && gm.Alba_Icon.activeSelf && gm.AdvertiseIcon.activeSelf);
		Assert.False(gm.SpeedUpBtn.activeSelf || gm.AlbaBtn.activeSelf || gm.AdvertiseBtn.activeSelf);
		Host.RunFrames(gm, 1f);
		Assert.Equal(26, gm.SpeedDay);
	}
}
