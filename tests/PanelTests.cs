/*
 * Presses tab, panel and back buttons, by sending GameManager messages or a one-frame Escape key,
 * and reads which panels are active, which sprite marks the chosen tab and what the tab 5 info
 * labels print. Tabs share one place on screen: opening one closes whichever was open, and
 * pressing the same tab again closes it. For panels that pause the game, the tests run frames and
 * check whether gamedata.Day moves.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Tabs, the asset summary, the house panel, the back button and messages, through GameManager as
/// the host joins it.
/// </summary>
public class PanelTests
{
	/// <summary>
	/// Path prefix of the asset summary labels on tab 5.
	/// </summary>
	private const string Info = "Tab5_Panel/InfoGrid/InfoBox/";

	private static void Send(GameManager gm, string method, object argument = null)
	{
		gm.gameObject.SendMessage(method, argument);
	}

	/// <summary>The back key for one frame, as the host's `key Escape`.</summary>
	private static void Escape(GameManager gm)
	{
		// The key is queued before one frame of Host.FrameSeconds runs, so it is handled within
		// that frame.
		Input.KeysDown.Add(KeyCode.Escape);
		Host.RunFrames(gm, Host.FrameSeconds);
	}

	[Fact]
	public void EachTabClosesTheOneOpenBeforeAndSetsItsHighlight()
	{
		GameManager gm = TestGame.NewGame();

		// Tab4_Button shows Button_JinBlue while the company list is open and goes back to
		// Button_Blue once another tab replaces it. CountryTab_Button behaves the same way for the
		// country list.
		Send(gm, "TabButton_1");
		Assert.True(gm.Tab1_Panel.activeSelf);

		Send(gm, "CompanyTab");
		Assert.False(gm.Tab1_Panel.activeSelf);
		Assert.True(gm.CompanyTab_Panel.activeSelf);
		Assert.Equal("Button_JinBlue", gm.Tab4_Button.normalSprite);
		// The company list fades its own background.
		Assert.True(gm.CompanyList_BG.GetComponent<TweenAlpha>().playing);

		Send(gm, "CountryTab");
		Assert.False(gm.CompanyTab_Panel.activeSelf);
		Assert.False(gm.CompanyList_BG.activeSelf);
		Assert.Equal("Button_Blue", gm.Tab4_Button.normalSprite);
		Assert.True(gm.CountrySubTabList.activeSelf);
		Assert.True(gm.CountryTabAsia_Panel.activeSelf);
		Assert.Equal("Button_JinBlue", gm.CountryTab_Button.normalSprite);

		Send(gm, "IllumiTab");
		Assert.False(gm.CountrySubTabList.activeSelf);
		Assert.False(gm.CountryTabAsia_Panel.activeSelf);
		Assert.Equal("Button_Blue", gm.CountryTab_Button.normalSprite);
		Assert.True(gm.IllumiListTab_Panel.activeSelf);

		Send(gm, "TabButton_2");
		Assert.False(gm.IllumiListTab_Panel.activeSelf);
		Assert.True(gm.Tab2_Panel.activeSelf);
		Assert.True(gm.ItemTabButtonList.activeSelf);

		Send(gm, "TabButton_5");
		Assert.False(gm.Tab2_Panel.activeSelf);
		Assert.False(gm.ItemTabButtonList.activeSelf);
		Assert.True(gm.Tab5_Panel.activeSelf);
		// With no country held, the summary counts 0 countries.
		Assert.Equal("0 개국", TestGame.Label(gm, Info + "TotalCountry_Label"));
	}

	[Theory]
	[InlineData("TabButton_1", "Tab1_Panel")]
	[InlineData("TabButton_2", "Tab2_Panel")]
	[InlineData("CompanyTab", "CompanyTab_Panel")]
	[InlineData("CountryTab", "CountrySubTabList")]
	[InlineData("IllumiTab", "IllumiListTab_Panel")]
	public void ASecondPressClosesTheList(string button, string list)
	{
		GameManager gm = TestGame.NewGame();

		Send(gm, button);
		Assert.True(Host.Find(gm, list).activeSelf);
		// A second press of the same tab closes its list and leaves neither tab button
		// highlighted.
		Send(gm, button);

		Assert.False(Host.Find(gm, list).activeSelf);
		Assert.False(gm.ItemTabButtonList.activeSelf);
		Assert.NotEqual("Button_JinBlue", gm.Tab4_Button.normalSprite);
		Assert.NotEqual("Button_JinBlue", gm.CountryTab_Button.normalSprite);
	}

	[Theory]
	[InlineData("CountryEurope_Tab", "CountryTabEurope_Panel", 2)]
	[InlineData("CountryAfrica_Tab", "CountryTabAfrica_Panel", 4)]
	public void TheCountryListReopensOnTheContinentLastChosen(string continent, string panel, int button)
	{
		// The chosen continent survives a save and reload. Reopening the country list shows that
		// continent instead of Asia, and its tab button has red 0.7 while the other three keep 1.
		GameManager gm = TestGame.NewGame();
		Send(gm, "CountryTab");
		Send(gm, continent);
		Send(gm, "CountryTab");
		Assert.False(Host.Find(gm, panel).activeSelf);

		gm = TestGame.Reload(gm);
		Send(gm, "CountryTab");

		Assert.True(Host.Find(gm, panel).activeSelf);
		Assert.False(gm.CountryTabAsia_Panel.activeSelf);
		for (int i = 1; i <= 4; i++)
		{
			UIButton tabButton = Host.Find(gm, "CountrySubTabList/CountryTabButton_" + i).GetComponent<UIButton>();
			Assert.Equal(i == button ? 0.7f : 1f, tabButton.defaultColor.r);
		}
	}

	[Fact]
	public void TheAssetSummaryAddsHousesWholeCompaniesAndCashLessTheLoan()
	{
		GameManager gm = TestGame.NewGame();
		gm.house[1].Num = 2;                  // 2 x 3000만
		gm.house[gm.HouseMax].Num = 1;        // 500억
		gm.house[1].HouseEmpty = 1;
		gm.company[1].MAPer = 100;            // 10억
		gm.company[2].MAPer = 99;             // not held: adds nothing
		gm.gamedata.Loan = 3000000m;
		gm.gamedata.LoanMonthPay = 100000m;
		gm.gamedata.Donation = 20000m;
		gm.gamedata.ResetHouseBonus = 4;
		gm.gamedata.gold = 12m;
		for (int c = 1; c <= 6; c++)
		{
			gm.city[c].CityLandBuy = 100;     // country 1 fully held
		}
		gm.city[7].CityLandBuy = 100;         // country 2 held in part
		gm.item[1].itemNum = 3;
		gm.npc_3.secretary = 1;
		gm.npc_29.secretary = 1;

		// The total comes from 6000만 of houses plus 500억, plus 10억 for the company held at 100,
		// plus 1000만 cash, less the 300만 loan: 510억 6700만. Items and donation do not add to it.
		// Country 1 counts, and country 2, held only in part, does not.
		Send(gm, "TabButton_5");

		Assert.Equal("1 개국", TestGame.Label(gm, Info + "TotalCountry_Label"));
		Assert.Equal("₩ 510억 6700만 ", TestGame.Label(gm, Info + "TotalAsset_Label"));
		Assert.Equal("₩ 1000만 ", TestGame.Label(gm, Info + "TotalMoney_Label"));
		Assert.Equal("₩ 300만 ", TestGame.Label(gm, Info + "LoanMoney_Label"));
		Assert.Equal("월 순수익 [FF0000](공실 1채)", TestGame.Label(gm, Info + "MonthMoneyText_Label"));
		// The monthly line is MonthMoney less the 100000 loan payment, and the 1 vacant house
		// shows in red.
		Assert.Equal("₩ " + gm.moneyPrintString(gm.gamedata.MonthMoney - 100000m), TestGame.Label(gm, Info + "MonthMoney_Label"));
		Assert.Equal("₩ 30만 ", TestGame.Label(gm, Info + "Item_Label"));
		Assert.Equal("₩ 2만 ", TestGame.Label(gm, Info + "Donation_Label"));
		Assert.Equal("4 채", TestGame.Label(gm, Info + "BonusEstate_Label"));
		Assert.Equal("12 t", TestGame.Label(gm, Info + "Gold_Label"));
		Assert.Equal("월 골드 수입", TestGame.Label(gm, Info + "GoldMonthText_Label"));
		// With npc_3 and npc_29 set, Secretary_2 and Secretary_15 show, Secretary_1 stays hidden,
		// and the pay label reads 2300만.
		Assert.False(Host.Find(gm, Info + "SecretaryIcon_Group/Secretary_1").activeSelf);
		Assert.True(Host.Find(gm, Info + "SecretaryIcon_Group/Secretary_2").activeSelf);
		Assert.True(Host.Find(gm, Info + "SecretaryIcon_Group/Secretary_15").activeSelf);
		Assert.Equal("(비서 급여 ₩ 2300만 )", TestGame.Label(gm, Info + "SecretaryPay_Label"));
	}

	[Fact]
	public void TheSummaryShowsANegativeVacancySumAsZeroAndSkipsACountryWithNoLand()
	{
		GameManager gm = TestGame.NewGame();
		gm.house[1].HouseEmpty = 1;
		gm.house[2].HouseEmpty = -3;
		for (int c = 7; c <= 12; c++)
		{
			gm.city[c].CityLand = 0;          // country 2 has no land
			gm.city[c].CityLandBuy = 100;
		}

		// Vacancies of 1 and −3 sum to −2, which is shown as 0. A country whose cities have no
		// land is not counted even when fully bought. With no secretaries, the pay label is
		// hidden.
		Send(gm, "TabButton_5");

		Assert.Equal("월 순수익 [FF0000](공실 0채)", TestGame.Label(gm, Info + "MonthMoneyText_Label"));
		Assert.Equal("0 개국", TestGame.Label(gm, Info + "TotalCountry_Label"));
		Assert.False(Host.Find(gm, Info + "SecretaryPay_Label").activeSelf);
	}

	[Fact]
	public void AHouseBoxOpensItsHousePanelAndPausesUntilPressedAgain()
	{
		GameManager gm = TestGame.NewGame();
		Send(gm, "TabButton_1");

		// HousePurchase takes the house box object. Box 3 opens house 3 priced at 1억 5000만, hides
		// the list and pauses, so two seconds keep day 1. A second press brings back the list, and
		// one second reaches day 2.
		Send(gm, "HousePurchase", Host.Find(gm, "Tab1_Panel/3"));
		Host.RunFrames(gm, 2f);

		Assert.True(gm.House_Panel.activeSelf);
		Assert.False(gm.Tab1_Panel.activeSelf);
		Assert.Equal(gm.house[3].Name, TestGame.Label(gm, "House_Panel/Name_Label"));
		Assert.Equal("₩ 1억 5000만 ", TestGame.Label(gm, "House_Panel/Price_Label"));
		Assert.Equal(1, gm.gamedata.Day);

		Send(gm, "HousePurchase", Host.Find(gm, "Tab1_Panel/3"));
		Host.RunFrames(gm, 1f);

		Assert.False(gm.House_Panel.activeSelf);
		Assert.True(gm.Tab1_Panel.activeSelf);
		Assert.Equal(2, gm.gamedata.Day);
	}

	[Fact]
	public void TheBackKeyAsksToQuitWithNothingOpenAndDoesNothingWhileTheIdIsStopped()
	{
		GameManager gm = TestGame.NewGame();

		// With nothing open, Escape opens the quit confirm and a second Escape closes it.
		Escape(gm);
		Assert.True(gm.ConfirmBtn2_Panel.activeSelf);
		Assert.Equal("게임을 종료하시겠습니까?", TestGame.Label(gm, "ConfirmBtn2_Panel/Message_Label"));
		Escape(gm);
		Assert.False(gm.ConfirmBtn2_Panel.activeSelf);

		// After IdStop, the back key does nothing, BGM is muted and time stops. GameOverBtn can
		// still open ConfirmBtn2.
		Send(gm, "IdStop");
		Escape(gm);
		Assert.False(gm.ConfirmBtn2_Panel.activeSelf);
		Assert.True(gm.BGM.mute);
		Assert.Equal(0f, gm.TimeScaleFactor);

		Send(gm, "GameOverBtn");
		Assert.True(gm.ConfirmBtn2_Panel.activeSelf);
	}

	[Fact]
	public void TheBackKeyClosesTheTopmostPanelFirstAndTheListLast()
	{
		GameManager gm = TestGame.NewGame();
		Send(gm, "TabButton_5");
		Send(gm, "OptionPanel");
		Send(gm, "GameGuidePanel");

		// Each Escape closes the latest panel first: the guide, then the options, then tab 5. The
		// third press does not open the quit confirm.
		Escape(gm);
		Assert.False(gm.GameGuide_Panel.activeSelf);
		Assert.True(gm.Option_Panel.activeSelf);

		Escape(gm);
		Assert.False(gm.Option_Panel.activeSelf);
		Assert.True(gm.Tab5_Panel.activeSelf);

		Escape(gm);
		Assert.False(gm.Tab5_Panel.activeSelf);
		Assert.False(gm.ConfirmBtn2_Panel.activeSelf);
	}

	[Fact]
	public void ASystemMessageShowsItsTextUntilClosed()
	{
		GameManager gm = TestGame.NewGame();

		// The message text is the argument, and SystemPanel_Close hides the panel again.
		Send(gm, "SystemMessage", "집을 샀습니다");
		Assert.True(gm.SystemMessage_Panel.activeSelf);
		Assert.Equal("집을 샀습니다", TestGame.Label(gm, "SystemMessage_Panel/Message_Label"));

		Send(gm, "SystemPanel_Close");
		Assert.False(gm.SystemMessage_Panel.activeSelf);
	}
}
