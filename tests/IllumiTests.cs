/*
 * Tests the societies kept in GameManager.Illuminati. Each test prepares fields on a new game,
 * saves and reloads it through Game, then sends the messages their buttons send, with a list box
 * or map marker object as the argument. Results are read from gold and TotalMoney and from each
 * society's Open, LeveragePercent, CooltimeNow, InvestNum and DefenceState. They are also read
 * from which children under IllumiListBox_ and GlobalMini_Illumi_ are active. Because setup comes
 * before the reload, the boxes and markers checked afterwards show how the game draws a loaded
 * save.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The secret societies, each action sent as the host sends it, on a save prepared for it.
/// </summary>
public class IllumiTests
{
	/// <summary>
	/// Society 1's list box path, passed by Send as the message argument for actions on that
	/// society.
	/// </summary>
	private const string Box1 = "IllumiListTab_Panel/IllumiListBox_1";
	/// <summary>
	/// Society 1's world map marker path; its children show the symbol, the agency image or the
	/// gold bubble.
	/// </summary>
	private const string Marker1 = "Global_World/GlobalMini/GlobalMini_Illumi_1";

	/// <summary>A new game changed by change, saved, and started again from that save.</summary>
	private static GameManager Game(Action<GameManager> change)
	{
		GameManager gameManager = TestGame.NewGame();
		change(gameManager);
		return TestGame.Reload(gameManager);
	}

	private static void Send(GameManager gameManager, string method, string path)
	{
		// Passes the found GameObject, not the path string, as the SendMessage argument.
		gameManager.gameObject.SendMessage(method, Host.Find(gameManager, path));
	}

	private static bool On(GameManager gameManager, string path)
	{
		return Host.Find(gameManager, path).activeSelf;
	}

	[Fact]
	public void OpenBtnSpendsElevenTimesTheAttackPriceAndOpensTheSociety()
	{
		// The lock opens only after company 11 reaches eventStep 5 and cities 1 to 6 are fully
		// bought. Its price, 110, is eleven times the state-0 attack cost of 10, so 200 gold
		// leaves 90.
		GameManager gm = Game(g => { g.gamedata.gold = 200; g.company[11].eventStep = 5; for (int c = 1; c <= 6; c++) g.city[c].CityLandBuy = 100; });
		Assert.Equal("조직 개방 [B1FF00]110 t[-]", TestGame.Label(gm, Box1 + "/IllumiLock/Open_Btn/Percent_Label"));

		Send(gm, "IllumiList_OpenBtn", Box1);

		Assert.Equal(90m, gm.gamedata.gold);
		Assert.Equal(1, gm.Illuminati[1].Open);
		Assert.False(On(gm, Box1 + "/IllumiLock"));
		Assert.True(On(gm, Marker1) && On(gm, Marker1 + "/GlobalMini_IllumiSymbol"));
		// Opening also writes TextData[4923] into the fourth content line of the attack result
		// panel.
		Assert.Equal(gm.TextData[4923], TestGame.Label(gm, "Illumi_AttackResult_Paenl/Content/Content_Label_4"));
	}

	[Fact]
	public void OpenBtnWithTooLittleGoldShowsAMessageAndChangesNothing()
	{
		// 109 gold is one short of the 110 price.
		GameManager gm = Game(g => { g.gamedata.gold = 109; g.company[11].eventStep = 5; for (int c = 1; c <= 6; c++) g.city[c].CityLandBuy = 100; });

		Send(gm, "IllumiList_OpenBtn", Box1);

		Assert.Equal(gm.TextData[4905], TestGame.Label(gm, "SystemMessage_Panel/Message_Label"));
		Assert.Equal(109m, gm.gamedata.gold);
		Assert.Equal(0, gm.Illuminati[1].Open);
		Assert.False(On(gm, Marker1));
	}

	[Fact]
	public void ListInfoShowsLockGuidePriceViewsProgressAndCooldown()
	{
		// Society 1 taken over with a cooldown running; society 2 waits on country 35's land.
		GameManager gm = Game(g => { g.Illuminati[1].Open = 1; g.Illuminati[1].LeveragePercent = 100; g.Illuminati[1].CooltimeNow = 12; g.Illuminati[2].LeveragePercent = 30; for (int c = 205; c <= 210; c++) g.city[c].CityLandBuy = 100; g.city[210].CityLandBuy = 99; });
		string box2 = "IllumiListTab_Panel/IllumiListBox_2";

		// Society 1 at 100 percent shows After instead of Before, plus its remaining cooldown of
		// 12 followed by TextData[2].
		Assert.False(On(gm, Box1 + "/IllumiLock"));
		Assert.True(On(gm, Box1 + "/After") && !On(gm, Box1 + "/Before"));
		Assert.True(On(gm, Box1 + "/Cooltime"));
		Assert.Equal("12 " + gm.TextData[2], TestGame.Label(gm, Box1 + "/Cooltime/Time_Label"));
		// Society 2 stays locked and shows no Open_Btn while city 210 is at 99. Its guide names
		// country 35, and society 3's guide shows TextData[4907].
		Assert.True(On(gm, box2 + "/IllumiLock") && !On(gm, box2 + "/IllumiLock/Open_Btn"));
		Assert.Equal(gm.country[35].CountryName + " " + gm.TextData[4906], TestGame.Label(gm, box2 + "/IllumiLock/GuideLabel"));
		Assert.Equal(gm.TextData[4907], TestGame.Label(gm, "IllumiListTab_Panel/IllumiListBox_3/IllumiLock/GuideLabel"));
		Assert.True(On(gm, box2 + "/Before") && !On(gm, box2 + "/After"));
		// The two sliders split one bar: 30 percent held gives the agency slider 0.3 and the other
		// slider 0.7.
		Assert.Equal(0.7f, Host.Find(gm, box2 + "/Illumi_Btn/Illumi_Progress").GetComponent<UISlider>().value, 3);
		Assert.Equal(0.3f, Host.Find(gm, box2 + "/Illumi_Btn/Illumi_Progress_Agency").GetComponent<UISlider>().value, 3);

		// Buying the last percent and redrawing with IllumiList_Info brings up society 2's open
		// button priced at 220.
		gm.city[210].CityLandBuy = 100;
		gm.IllumiList_Info();

		Assert.True(On(gm, box2 + "/IllumiLock/Open_Btn"));
		Assert.Equal("조직 개방 [B1FF00]220 t[-]", TestGame.Label(gm, box2 + "/IllumiLock/Open_Btn/Percent_Label"));
	}

	/// <summary>
	/// Each row gives a DefenceState, its gold cost and its percent gain: state 0 costs 10 and
	/// gives 2, state 1 costs 4 and gives 1, and state 2 costs 20 and gives 3.
	/// </summary>
	[Theory]
	[InlineData(0, 10, 2)]
	[InlineData(1, 4, 1)]
	[InlineData(2, 20, 3)]
	public void AttackCostsAndGainsByDefenceState(int state, int cost, int gain)
	{
		GameManager gm = Game(g => { g.gamedata.gold = 1000; g.Illuminati[1].Open = 1; g.Illuminati[1].LeveragePercent = 50; g.Illuminati[1].DefenceState = state; });
		Assert.Equal(gain + "% " + gm.TextData[4911], TestGame.Label(gm, Box1 + "/Before/Attack_Btn/State_Label"));

		Send(gm, "Illumi_Attack", Box1);

		Assert.Equal(1000m - cost, gm.gamedata.gold);
		Assert.Equal(50 + gain, gm.Illuminati[1].LeveragePercent);
		// A successful attack leaves CooltimeNow at 29, against the 30 that a failed attack leaves
		// untouched.
		Assert.Equal(29, gm.Illuminati[1].CooltimeNow);
		Assert.Equal(gm.TextData[4920] + " " + gain + "% " + gm.TextData[4921], TestGame.Label(gm, "Illumi_AttackResult_Paenl/Content/Content_Label_1"));
		Assert.Equal(gm.TextData[4909] + " " + (50 + gain) + "%", TestGame.Label(gm, Box1 + "/Illumi_Btn/Illumi_Label"));
	}

	[Fact]
	public void AttackPastHundredClampsAtHundredAndCompletes()
	{
		// From 99, a gain of 3 would reach 102. The percent stops at 100, the full 20 gold is
		// still charged, and the society counts as taken over.
		GameManager gm = Game(g => { g.gamedata.gold = 100; g.Illuminati[1].Open = 1; g.Illuminati[1].LeveragePercent = 99; g.Illuminati[1].DefenceState = 2; });
		gm.gameObject.SendMessage("IllumiTab");

		Send(gm, "Illumi_Attack", Box1);

		Assert.Equal(100, gm.Illuminati[1].LeveragePercent);
		Assert.Equal(80m, gm.gamedata.gold);
		// Taking over shows the complete panel and replaces the map symbol with the agency image.
		Assert.True(On(gm, "Illumi_Complete_Panel"));
		Assert.True(On(gm, Marker1 + "/GlobalMini_Image/GlobalMini_Agency") && !On(gm, Marker1 + "/GlobalMini_IllumiSymbol"));
		Assert.True(On(gm, Box1 + "/After"));
	}

	/// <summary>
	/// In the first row, 9 gold is one short of the state-0 cost and shows TextData[4919]. In the
	/// second, state 3 has no cost row and fails without a message even with 1000 gold.
	/// </summary>
	[Theory]
	[InlineData(0, 9, true)]
	[InlineData(3, 1000, false)]
	public void AttackWithTooLittleGoldOrAnUnknownDefenceStateChangesNothing(int state, int gold, bool message)
	{
		GameManager gm = Game(g => { g.gamedata.gold = gold; g.Illuminati[1].Open = 1; g.Illuminati[1].LeveragePercent = 50; g.Illuminati[1].DefenceState = state; });

		Send(gm, "Illumi_Attack", Box1);

		Assert.Equal(gold, gm.gamedata.gold);
		Assert.Equal(50, gm.Illuminati[1].LeveragePercent);
		Assert.Equal(30, gm.Illuminati[1].CooltimeNow);
		Assert.Equal(message, On(gm, "SystemMessage_Panel"));
		if (message)
			Assert.Equal(gm.TextData[4919], TestGame.Label(gm, "SystemMessage_Panel/Message_Label"));
	}

	[Fact]
	public void PanelOpensPausedAndClosesResumed()
	{
		GameManager gm = Game(g => { g.Illuminati[1].Open = 1; g.Illuminati[1].LeveragePercent = 30; });

		// The open info panel pauses time, so two seconds keep day 1. A second send closes it, and
		// one more second reaches day 2.
		Send(gm, "Illumi_Panel", Box1);
		Host.RunFrames(gm, 2f);

		Assert.True(On(gm, "IllumiInfo_Panel/Before"));
		Assert.Equal(gm.TextData[4909] + " 30 %", TestGame.Label(gm, "IllumiInfo_Panel/Before/PercentMy_Label"));
		Assert.Equal(1, gm.gamedata.Day);

		Send(gm, "Illumi_Panel", Box1);
		Host.RunFrames(gm, 1f);

		Assert.False(On(gm, "IllumiInfo_Panel"));
		Assert.Equal(2, gm.gamedata.Day);
	}

	[Fact]
	public void InvestSpendsMoneyHalvesTheCooldownAndShowsTheResult()
	{
		// A balance of 5,000,000,000 pays for one investment of 1,000,000,000. The cooldown of 21
		// halves to 10, rounded down, and the After label shows the count out of 10.
		GameManager gm = Game(g => { g.gamedata.TotalMoney = 5000000000m; g.Illuminati[1].Open = 1; g.Illuminati[1].LeveragePercent = 100; g.Illuminati[1].CooltimeNow = 21; });

		Send(gm, "Illumi_Invest", Box1);

		Assert.Equal(1, gm.Illuminati[1].InvestNum);
		Assert.Equal(4000000000m, gm.gamedata.TotalMoney);
		Assert.Equal(10, gm.Illuminati[1].CooltimeNow);
		Assert.True(On(gm, "Illumi_Invest_Result_Panel"));
		Assert.Equal(gm.TextData[4914] + " (1/10)", TestGame.Label(gm, Box1 + "/After/State_Label"));
	}

	[Theory]
	[InlineData(10, 5000000000, 4940)]
	[InlineData(0, 999999999, 4939)]
	public void InvestAtTheCapOrShortOfMoneyTakesNothing(int investNum, long money, int text)
	{
		GameManager gm = Game(g => { g.gamedata.TotalMoney = money; g.Illuminati[1].Open = 1; g.Illuminati[1].LeveragePercent = 100; g.Illuminati[1].InvestNum = investNum; });

		Send(gm, "Illumi_Invest", Box1);

		Assert.Equal(gm.TextData[text], TestGame.Label(gm, "SystemMessage_Panel/Message_Label"));
		Assert.Equal(money, gm.gamedata.TotalMoney);
		Assert.Equal(investNum, gm.Illuminati[1].InvestNum);
	}

	[Fact]
	public void CooltimeCountsDownDailyAndEndsBackAtCooltime()
	{
		// Society 1 goes from 2 to 1 and then finishes. Society 2 starts at 31 and reads 29 after
		// the same first second.
		GameManager gm = Game(g => { g.Illuminati[1].Open = 1; g.Illuminati[1].CooltimeNow = 2; g.Illuminati[2].CooltimeNow = 31; });

		Host.RunFrames(gm, 1f);

		Assert.Equal("1 " + gm.TextData[2], TestGame.Label(gm, Box1 + "/Cooltime/Time_Label"));
		Assert.Equal(29, gm.Illuminati[2].CooltimeNow);

		Host.RunFrames(gm, 1f);

		// Reaching the end puts CooltimeNow back at 30 and hides the Cooltime box.
		Assert.Equal(30, gm.Illuminati[1].CooltimeNow);
		Assert.False(On(gm, Box1 + "/Cooltime"));
	}

	[Fact]
	public void DefenceChangesAnOpenSocietyWithAMessageAndLeavesATakenOneAlone()
	{
		GameManager gm = Game(g => { g.Illuminati[1].Open = 1; g.Illuminati[1].LeveragePercent = 30; g.Illuminati[2].Open = 1; g.Illuminati[2].LeveragePercent = 100; });

		// Illumi_Defence picks the change at random, so it is sent until society 1 leaves state 0,
		// at most 500 times.
		for (int i = 0; i < 500 && gm.Illuminati[1].DefenceState == 0; i++)
			gm.gameObject.SendMessage("Illumi_Defence");

		int state = gm.Illuminati[1].DefenceState;
		Assert.NotEqual(0, state);
		// The message joins the society name with TextData[4949 + state], and the Before label
		// shows TextData[4911 + state]. Society 2, at 100 percent, stays in state 0.
		Assert.Equal(gm.Illuminati[1].Name + gm.TextData[4949 + state], TestGame.Label(gm, "SystemMessage_Panel/Message_Label"));
		Assert.Equal(gm.TextData[4911 + state], TestGame.Label(gm, Box1 + "/Before/State_Label"));
		Assert.Equal(0, gm.Illuminati[2].DefenceState);
	}

	[Fact]
	public void AuctionShowsOnDayThreeAndItsButtonBuysFourPercentOnce()
	{
		GameManager gm = Game(g => { g.gamedata.gold = 100; g.BurnSafety_Option = 0; g.Illuminati[1].Open = 1; g.Illuminati[1].LeveragePercent = 50; });
		string button = "MainPanelObj/Auction/Illumi_Btn";

		// Days run one second at a time until the auction button appears, which the asserts expect
		// on day 3.
		for (int day = 0; day < 6000 && !On(gm, button); day++)
			Host.RunFrames(gm, 1f);

		Assert.Equal(3, gm.gamedata.Day);
		Assert.Equal(gm.Illuminati[1].Name, TestGame.Label(gm, button + "/Name_Label"));

		Send(gm, "Illumi_Event_Btn", button);

		// The button adds 4 percent for 20 gold and then hides itself.
		Assert.Equal(54, gm.Illuminati[1].LeveragePercent);
		Assert.Equal(80m, gm.gamedata.gold);
		Assert.False(On(gm, button));
	}

	[Fact]
	public void WorldmapShowsEachSocietyAtStart()
	{
		GameManager gm = Game(g => { g.Illuminati[1].Open = 1; g.Illuminati[1].LeveragePercent = 40; g.Illuminati[2].Open = 1; g.Illuminati[2].LeveragePercent = 100; });
		string marker2 = "Global_World/GlobalMini/GlobalMini_Illumi_2";

		// An open society below 100 shows its symbol and no agency image, and one at 100 shows the
		// agency image. Society 3, never opened, has no marker.
		Assert.True(On(gm, Marker1) && On(gm, Marker1 + "/GlobalMini_IllumiSymbol") && !On(gm, Marker1 + "/GlobalMini_Image/GlobalMini_Agency"));
		Assert.True(On(gm, marker2) && On(gm, marker2 + "/GlobalMini_Image/GlobalMini_Agency"));
		Assert.False(On(gm, "Global_World/GlobalMini/GlobalMini_Illumi_3"));
	}

	[Fact]
	public void GoldBubbleShowsOnDayNineOrTwentyFourAndATouchCreditsIt()
	{
		GameManager gm = Game(g => { g.Illuminati[1].Open = 1; g.Illuminati[1].LeveragePercent = 100; g.Illuminati[1].InvestNum = 3; });
		string bubble = Marker1 + "/GlobalMini_Image/GlobalMini_Gold";

		// The bubble is expected on day 9 or 24. With 3 investments, both its label and the gold
		// credited on touch are 3.
		for (int day = 0; day < 3000 && !On(gm, bubble); day++)
			Host.RunFrames(gm, 1f);

		Assert.Contains(gm.gamedata.Day, new[] { 9, 24 });
		Assert.Equal(3m, Convert.ToDecimal(TestGame.Label(gm, bubble + "/GlobalMini_Gold_Label")));

		Send(gm, "IllumiWorldmap_GoldTouch", Marker1);

		Assert.Equal(3m, gm.gamedata.gold);
		Assert.False(On(gm, bubble));
	}

	[Fact]
	public void CompanyElevenChapterFourOpensSocietyOne()
	{
		// At eventStep 4, one day starts company 11's dialog. Touching through it, up to 100
		// times, moves the step to 5 and opens society 1 with the same markers and text as the
		// open button.
		GameManager gm = Game(g => { g.company[11].eventStep = 4; });

		Host.RunFrames(gm, 1f);
		for (int i = 0; i < 100 && gm.Dialog_Panel.activeSelf; i++)
			gm.gameObject.SendMessage("Dialog_Touch");

		Assert.Equal(5, gm.company[11].eventStep);
		Assert.Equal(1, gm.Illuminati[1].Open);
		Assert.False(On(gm, Box1 + "/IllumiLock"));
		Assert.True(On(gm, Marker1) && On(gm, Marker1 + "/GlobalMini_IllumiSymbol"));
		Assert.Equal(gm.TextData[4923], TestGame.Label(gm, "Illumi_AttackResult_Paenl/Content/Content_Label_4"));
	}
}
