/*
 * Runs a fresh game through the host's frame loop and checks the figures the game code is expected
 * to produce: the date, money, loans, pay, boost timers and the money and gold printouts. Each
 * test builds a game with TestGame.NewGame, and some first set the date through GameOn. Time then
 * moves through Host.RunFrames, where each frame is 0.125 seconds. Results are read from gamedata
 * fields, from GameManager fields, or as label text found by host path.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>
/// The daily clock (dayUpdate and its month and year ends) and the money figures.
/// Houses are left vacant where an exact sum is read, as a month end may lose a tenant at random.
/// </summary>
public class ClockTests
{
	/// <summary>
	/// Sets the date before any frame runs, so the first day tick starts from it; day 30 is used
	/// below as a month's last day.
	/// </summary>
	private static GameManager GameOn(int age, int month, int day)
	{
		GameManager gameManager = TestGame.NewGame();
		gameManager.gamedata.Age = age;
		gameManager.gamedata.Month = month;
		gameManager.gamedata.Day = day;
		return gameManager;
	}

	[Fact]
	public void ClockRunsADayASecondAndStopsWhileTimeIsPaused()
	{
		GameManager gameManager = TestGame.NewGame();

		// Three seconds is 24 frames of 0.125 s, and the label is expected at day 4, which is one
		// day per second counted from day 1.
		Host.RunFrames(gameManager, 3f);
		Assert.Equal("1세 1월 4일", TestGame.Label(gameManager, "MainPanelObj/Date_Label"));
		Assert.Equal("₩ 1015만 ", TestGame.Label(gameManager, "MainPanelObj/Money_Label"));

		// With the factor at zero, five seconds must pass with no new day, so Day stays at the 4
		// read from the label above.
		gameManager.TimeScaleFactor = 0;
		Host.RunFrames(gameManager, 5f);
		Assert.Equal(4, gameManager.gamedata.Day);

		gameManager.TimeScaleFactor = 1;
		Host.RunFrames(gameManager, 1f);
		Assert.Equal(5, gameManager.gamedata.Day);
	}

	[Theory]
	[InlineData(5, 5, 6, 5)]
	[InlineData(5, 12, 1, 6)]
	public void DayThirtyRollsIntoDayOneOfTheNextMonthAndYear(int age, int month, int nextMonth, int nextAge)
	{
		// From day 29, the first second reaches day 30 and the next rolls over; the rows cover a
		// mid-year month (5 to 6, same age) and December (12 to 1, age 5 to 6).
		GameManager gameManager = GameOn(age, month, 29);

		Host.RunFrames(gameManager, 1f);
		Assert.Equal(30, gameManager.gamedata.Day);
		Host.RunFrames(gameManager, 1f);

		Assert.Equal(string.Format("{0}세 {1}월 1일", nextAge, nextMonth), TestGame.Label(gameManager, "MainPanelObj/Date_Label"));
	}

	[Fact]
	public void MonthEndPaysLoansWithRefundAndSecretariesAndBansAtManyGems()
	{
		GameManager gameManager = GameOn(5, 5, 30);
		gameManager.gamedata.TotalMoney = 10000000;
		gameManager.gamedata.WorkMonthMoney = 3000000;
		gameManager.gamedata.LoanMonthPay = 500000;
		gameManager.gamedata.gem = 300000;
		// Loan 15,000,000: each entry is paid down by 31,250; the first is overpaid by 21,250.
		gameManager.house[1].HouseLoanMoney.AddRange(new decimal[] { 10000, 15000000 });
		gameManager.npc_1.secretary = 1;
		gameManager.npc_3.secretary = 1;

		Host.RunFrames(gameManager, 1f);

		// - month pay + refund - secretaries (5,000,000 + 3,000,000) + a day's wage
		Assert.Equal(10000000m - 500000 + 21250 - 8000000 + 100000, gameManager.gamedata.TotalMoney);
		// The overpaid 10,000 entry is expected to be removed from the list, leaving only
		// 15,000,000 − 31,250.
		Assert.Equal(new decimal[] { 14968750 }, gameManager.house[1].HouseLoanMoney);
		// With gem set to 300,000, the month end is expected to store a ban flag, show
		// IdStop_Panel and stop time.
		Assert.Equal(1, PlayerPrefs.GetInt("BanKey"));
		Assert.True(gameManager.IdStop_Panel.activeSelf);
		Assert.Equal(0f, gameManager.TimeScaleFactor);
	}

	[Theory]
	[InlineData(3900000, 0, 4000000)]
	[InlineData(4000000, 0, 4000000)]
	[InlineData(3900000, 1, 3900000)]
	public void YearEndRaisesPayUnderTheCapWithNoCompany(int pay, int companies, int expected)
	{
		// December 30, so one second crosses the year end. Below the cap with no company, pay
		// rises from 3,900,000 to 4,000,000. At the cap nothing changes, and one company blocks
		// the raise.
		GameManager gameManager = GameOn(5, 12, 30);
		gameManager.gamedata.WorkMonthMoney = pay;
		gameManager.gamedata.Company = companies;

		Host.RunFrames(gameManager, 1f);

		Assert.Equal(expected, gameManager.gamedata.WorkMonthMoney);
		Assert.Equal(expected != pay, gameManager.SystemMessage_Panel.activeSelf);
		if (expected != pay)
		{
			Assert.Equal("연봉 인상! ₩ 400 만원", TestGame.Label(gameManager, "SystemMessage_Panel/Message_Label"));
		}
	}

	[Theory]
	[InlineData(9, "asset40")]
	[InlineData(29, "asset60")]
	[InlineData(49, "asset80")]
	[InlineData(69, "asset100")]
	public void NetAssetSnapshotCountsEveryHouseIncludingTheLast(int age, string snapshot)
	{
		// Each row is day 30 of December at an age ending in 9, paired with the snapshot field
		// that is read by name. Both house types are fully vacant, so tenants and rent leave the
		// sum alone.
		GameManager gameManager = GameOn(age, 12, 30);
		gameManager.gamedata.TotalMoney = 7000000;
		gameManager.gamedata.Loan = 1000000;
		gameManager.house[1].Num = 2;
		gameManager.house[1].HouseEmpty = 2;
		gameManager.house[gameManager.HouseMax].Num = 1;
		gameManager.house[gameManager.HouseMax].HouseEmpty = 1;

		Host.RunFrames(gameManager, 1f);

		// 2 x 30,000,000 + 1 x 50,000,000,000 - loan + money
		Assert.Equal(50060000000m - 1000000 + 7000000, (decimal)typeof(GameData).GetField(snapshot).GetValue(gameManager.gamedata));
	}

	[Fact]
	public void MoneyFiguresShowRentProfitsLoanAndGold()
	{
		GameManager gameManager = GameOn(1, 1, 6);
		gameManager.house[1].Num = 3;
		gameManager.house[1].HouseEmpty = 1;
		// The loan entries 1,000,000 + 2,000,000 + 75,000,000 add up to the 78,000,000 asserted
		// below.
		gameManager.house[1].HouseLoanMoney.AddRange(new decimal[] { 1000000, 2000000 });
		gameManager.house[3].HouseLoanMoney.Add(75000000);
		gameManager.house[10].Num = 1;
		gameManager.company[1].MAPer = 100;
		gameManager.company[2].MAPer = 99;
		gameManager.country[2].EstateProfit = 7000000;
		gameManager.city[1].CityLandBuy = 100;
		gameManager.city[2].CityLandBuy = 100;
		gameManager.Illuminati[1].LeveragePercent = 100;
		gameManager.Illuminati[1].InvestNum = 3;

		// Day 7 recomputes the loan.
		Host.RunFrames(gameManager, 1f);
		// Opens tab 5 so that the labels of its InfoBox are filled before they are read.
		gameManager.gameObject.SendMessage("TabButton_5");

		// rent 2 x 180,000 + 210,000,000, half of 10,000,000 profit, 7,000,000 estate, pay 1,500,000
		Assert.Equal(222360000m, gameManager.gamedata.MonthMoney);
		Assert.Equal("월 수입 ₩ 2억 2386만 ", TestGame.Label(gameManager, "MainPanelObj/MonthMoney_Label"));
		// 78,000,000 x 3 % / 12 + 2 x 31,250 + 156,250
		Assert.Equal(78000000m, gameManager.gamedata.Loan);
		Assert.Equal(413750m, gameManager.gamedata.LoanMonthPay);
		Assert.Equal("₩ 7800만 ", TestGame.Label(gameManager, "Tab5_Panel/InfoGrid/InfoBox/LoanMoney_Label"));
		Assert.Equal("₩ 2억 2194만 ", TestGame.Label(gameManager, "Tab5_Panel/InfoGrid/InfoBox/MonthMoney_Label"));
		// cities 1.1 + 1 at 25 % to 50 %, and 3 x 1 gold in full
		Assert.Equal("3.53 t ~ 4.05 t", TestGame.Label(gameManager, "Tab5_Panel/InfoGrid/InfoBox/GoldMonth_Label"));
	}

	[Fact]
	public void BoostsAndCooldownsEndAndRestoreTheirButtons()
	{
		GameManager gameManager = TestGame.NewGame();
		gameManager.gamedata.gem = 10;
		foreach (int kind in new[] { 1, 2, 3 })
		{
			// Kinds 1 to 3 are each confirmed from the 10 gems set above. The counters are then
			// cut so that each boost and cooldown ends within the two seconds that follow.
			gameManager.gameObject.SendMessage("Confirm_Btn3", kind);
			gameManager.gameObject.SendMessage("ConfirmBTN3_OkBtn");
		}
		gameManager.AlbaDay = 1;
		gameManager.SpeedDay = 1;
		gameManager.AdvertiseHouseTime = 2;
		gameManager.GemGetCoolTime = 1;

		// At double speed the first day takes half a second.
		Host.RunFrames(gameManager, 2f);

		// Half a second for day 2 and a second for day 3 fit in two seconds, but day 4 does not.
		Assert.Equal(3, gameManager.gamedata.Day);
		Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { gameManager.AlbaDay, gameManager.SpeedDay, gameManager.AdvertiseHouseTime, gameManager.GemGetCoolTime });
		Assert.Equal(1f, gameManager.TimeScaleSpeedUpFactor);
		Assert.True(gameManager.AlbaBtn.activeSelf && gameManager.AdvertiseBtn.activeSelf && gameManager.SpeedUpBtn.activeSelf);
		Assert.False(gameManager.Alba_Icon.activeSelf || gameManager.AdvertiseIcon.activeSelf || gameManager.TimeUp.activeSelf);
		foreach (string cool in new[] { "AdListBox_1/Add_Cool", "AdListBox_2/Add_Cool", "AdListBox_3/Add_Cool", "Tab4_Panel/AddGrid/GemBox/Add_Cool" })
		{
			Assert.False(Host.Find(gameManager, cool).activeSelf, cool);
		}
	}

	[Theory]
	[InlineData("0", "0")]
	[InlineData("9999.99", "9999")]
	[InlineData("100000000", "1억 ")]
	[InlineData("123456789", "1억 2345만 ")]
	[InlineData("1234567890123456", "1234조 5678억 9012만 ")]
	[InlineData("12345678901234567", "1경 2345조 6789억 ")]
	[InlineData("123456789012345678901", "1해 2345경 6789조 ")]
	[InlineData("1234567890123456789012345", "1자 2345해 6789경 ")]
	[InlineData("-5", "-5")]
	[InlineData("-123456789", "-1억 2345만 ")]
	public void MoneyPrintsThreeHighestNonZeroGroups(string money, string expected)
	{
		// Money is grouped in four digits (만, 억, 조, 경, 해, 자), and only the three highest groups
		// are kept. The fraction is dropped and a minus sign is kept in front. An amount under
		// 10,000 prints with no unit and no trailing space.
		Assert.Equal(expected, TestGame.NewGame().moneyPrintString(decimal.Parse(money, CultureInfo.InvariantCulture)));
	}

	[Theory]
	[InlineData("99999", "9999")]
	[InlineData("123456789", "1234만 ")]
	[InlineData("-1234567", "-12만 ")]
	public void JapaneseMoneyPrintsATenth(string money, string expected)
	{
		GameManager gameManager = TestGame.NewGame();
		gameManager.sysLanguage = "Japanese";
		// 99,999 printing as 9999 shows one tenth of the amount with its fraction dropped.
		Assert.Equal(expected, gameManager.moneyPrintString(decimal.Parse(money, CultureInfo.InvariantCulture)));
	}

	[Theory]
	[InlineData("0", "0 ")]
	[InlineData("3.525", "3.53 ")]
	[InlineData("1.999", "2 ")]
	[InlineData("12345.5", "1만 2345.5 ")]
	[InlineData("12345.999", "1만 2346 ")]
	[InlineData("123456789.25", "1억 2345만 6789.25 ")]
	[InlineData("1234567890123.5", "1조 2345억 6789만 ")]
	[InlineData("-2.5", "-2.5 ")]
	public void GoldPrintsUnitsAndTwoDecimalsBelowATrillion(string gold, string expected)
	{
		// Gold keeps up to two decimals, rounded (3.525 gives 3.53, 1.999 gives 2) and always ends
		// in a space. From a trillion (조) up, the decimals and the lowest group are dropped.
		Assert.Equal(expected, TestGame.NewGame().goldPrintString(decimal.Parse(gold, CultureInfo.InvariantCulture)));
	}
}
