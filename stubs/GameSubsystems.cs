// Plain stand-ins for the game's subsystems (house market, companies, land and countries, auctions,
// secretaries, manager) whose real code is not part of this project; each does only the plain thing.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class GameManager : Nas.EventHandler, UnityEngine.Purchasing.IStoreListener
{
	#region 부동산
	// Moves a value by percent %; shared by houses, companies and land.
	private static decimal PercentMove(decimal value, int percent)
	{
		return value + value * percent / 100;
	}

	// Table prices, taken from house[] on first use of either price method.
	private decimal[] HouseBasePrice, HouseBaseRent;

	private void HouseBaseInit()
	{
		if (HouseBasePrice == null)
		{
			HouseBasePrice = new decimal[HouseMax + 1];
			HouseBaseRent = new decimal[HouseMax + 1];
			for (int i = 1; i <= HouseMax; i++)
			{
				HouseBasePrice[i] = house[i].Price;
				HouseBaseRent[i] = house[i].RentPrice;
			}
		}
	}

	// 1 % of the value, toward the base, without passing it.
	private static decimal TowardBase(decimal value, decimal baseValue)
	{
		decimal step = value / 100;
		return value > baseValue ? System.Math.Max(baseValue, value - step) : System.Math.Min(baseValue, value + step);
	}

	private void HousePriceUpDown()
	{
		HouseBaseInit();
		for (int i = 1; i <= HouseMax; i++)
		{
			int percent = Random.Range(-5, 6);
			house[i].Price = PercentMove(house[i].Price, percent);
			house[i].RentPrice = PercentMove(house[i].RentPrice, percent);
		}
	}

	private void HousePriceUpDownBal()
	{
		HouseBaseInit();
		for (int i = 1; i <= HouseMax; i++)
		{
			house[i].Price = TowardBase(house[i].Price, HouseBasePrice[i]);
			house[i].RentPrice = TowardBase(house[i].RentPrice, HouseBaseRent[i]);
		}
	}

	private void HouseEmptyAdd()
	{
		for (int i = 1; i <= HouseMax; i++)
		{
			if (house[i].Num - house[i].HouseEmpty > 0 && Random.Range(0, 2) == 0)
			{
				house[i].HouseEmpty++;
			}
		}
	}

	private void HouseEmptyRemove()
	{
		for (int i = 1; i <= HouseMax; i++)
		{
			if (AdvertiseHouseTime >= 1)
			{
				house[i].HouseEmpty = 0;
			}
			else if (house[i].HouseEmpty > 0)
			{
				house[i].HouseEmpty--;
			}
		}
	}

	private void HouseOverdueCount()
	{
		if (gamedata.TotalMoney < 0)
		{
			SystemMessage(TextData[5108]);
		}
	}

	private void HouseEvent()
	{
		EventPopUp(1, house[Random.Range(1, HouseMax + 1)]);
	}

	// One day's share of the month's income.
	private void HouseMiniMoney()
	{
		gamedata.TotalMoney += (gamedata.MonthMoney + gamedata.WorkMonthMoney) / 30;
		Work_Progress.value = gamedata.Day / 30f;
		Day_Progress.value = gamedata.Day / 30f;
	}

	private void HouseRedDot()
	{
		bool on = false;
		for (int i = 1; i <= HouseMax; i++)
		{
			on |= house[i].Price <= gamedata.TotalMoney;
		}
		MainPanelObj.transform.FindChild("TabButton_1").FindChild("RedDot").gameObject.SetActive(on);
	}

	private void ItemRedDot()
	{
		bool on = false;
		for (int i = 1; i <= 68; i++)
		{
			on |= item[i].itemPrice <= gamedata.TotalMoney;
		}
		MainPanelObj.transform.FindChild("TabButton_2").FindChild("RedDot").gameObject.SetActive(on);
	}
	#endregion

	#region 회사
	private void CompanyOpen()
	{
		for (int i = 1; i <= CompanyMax; i++)
		{
			bool on = company[i].TotalPrice <= gamedata.TotalMoney && company[i].MAPer < 100;
			CompanyListObj[i].transform.FindChild("Buy_Btn").gameObject.SetActive(on);
		}
	}

	private void Company_Rate()
	{
		for (int i = 1; i <= CompanyMax; i++)
		{
			company[i].TotalPrice = PercentMove(company[i].TotalPrice, Random.Range(-5, 6));
		}
	}

	private void CompanyWeak()
	{
		for (int i = 1; i <= CompanyMax; i++)
		{
			if (company[i].MAPer > 0 && company[i].MAPer < 100)
			{
				company[i].MAPer--;
			}
		}
	}

	private void Company_MonthProfit()
	{
		for (int i = 1; i <= CompanyMax; i++)
		{
			CompanyListObj[i].transform.FindChild("Profit_Label").GetComponent<UILabel>().text = string.Format("{0} {1}", TextData[4], moneyPrintString(company[i].MonthProfitPrice));
		}
	}
	#endregion

	#region 경매
	private int AuctionDay = 0;

	private void AuctionEvent()
	{
		AuctionDay = 0;
		Auction_Btn.SetActive(true);
		Auction_Btn.transform.FindChild("Name_Label").GetComponent<UILabel>().text = country[1].CountryName;
		SystemMessage(TextData[5122]);
	}

	private void AuctionEventBtnState()
	{
		AuctionDay++;
		if (AuctionDay >= 5)
		{
			Auction_Btn.SetActive(false);
		}
	}

	// The auction button's press: country 1 opens.
	public void AuctionEvent_Btn()
	{
		country[1].Open = 1;
		Auction_Btn.SetActive(false);
		GameInit();
	}
	#endregion

	#region 국가
	private void LandRate()
	{
		for (int i = 1; i <= CountryMax; i++)
		{
			if (country[i].Open == 1)
			{
				for (int c = 6 * i - 5; c <= 6 * i; c++)
				{
					city[c].GoldGain = PercentMove(city[c].GoldGain, Random.Range(-5, 6));
				}
			}
		}
	}

	// Buys 1 % of each unfinished city of the open countries, CityLand * 10000 won each.
	private void LandAutoBuy()
	{
		for (int i = 1; i <= CountryMax; i++)
		{
			for (int c = 6 * i - 5; c <= 6 * i; c++)
			{
				if (country[i].Open == 1 && city[c].CityLandBuy < 100)
				{
					decimal price = city[c].CityLand * 10000m;
					if (gamedata.TotalMoney < price)
					{
						return;
					}
					gamedata.TotalMoney -= price;
					city[c].CityLandBuy++;
				}
			}
		}
	}

	private void LandCooltime()
	{
		// No cooldown in this stand-in.
	}

	// Half of MonthGold's low end, as it runs twice a month.
	private void CountryGoldRise()
	{
		decimal cityGold = 0;
		for (int c = 1; c <= 6 * CountryMax; c++)
		{
			if (city[c].CityLandBuy >= 100)
			{
				cityGold += city[c].GoldGain;
			}
		}
		decimal illumiGold = 0;
		for (int i = 1; i <= IllumiMax; i++)
		{
			if (Illuminati[i].LeveragePercent >= 100)
			{
				illumiGold += Illuminati[i].InvestNum * Illuminati[i].GetGold;
			}
		}
		gamedata.gold += (cityGold * 0.25m + illumiGold) / 2;
	}

	private void CountryMoneyRise()
	{
		for (int i = 1; i <= CountryMax; i++)
		{
			if (country[i].Open == 1)
			{
				decimal profit = 0;
				for (int c = 6 * i - 5; c <= 6 * i; c++)
				{
					profit += (decimal)city[c].CityLand * city[c].CityLandBuy * 100;
				}
				country[i].EstateProfit = profit;
			}
		}
	}

	private void CountryList()
	{
		for (int i = 1; i <= CountryMax; i++)
		{
			GameObject panel = i <= 30 ? CountryTabAsia_Panel : i <= 55 ? CountryTabEurope_Panel : i <= 70 ? CountryTabAmerica_Panel : CountryTabAfrica_Panel;
			Transform box = panel.transform.FindChild("Country_" + i);
			int land = 0;
			for (int c = 6 * i - 5; c <= 6 * i; c++)
			{
				land += city[c].CityLandBuy;
			}
			box.FindChild("Name_Label").GetComponent<UILabel>().text = country[i].CountryName;
			box.FindChild("Land_Label").GetComponent<UILabel>().text = land / 6 + "%";
		}
	}
	#endregion

	#region 비서
	private void SecretaryIconInit()
	{
		Transform group = MainPanelObj.transform.FindChild("SecretaryIcon_Group");
		foreach (string name in NpcNames)
		{
			group.FindChild(name).gameObject.SetActive(Npc(name).secretary == 1);
		}
	}

	private void SecretarySystem_Work_Select()
	{
		List<NpcData> hired = NpcNames.Select(Npc).Where(npc => npc.secretary == 1).ToList();
		if (hired.Count == 0 || Random.Range(0, 10) != 0)
		{
			return;
		}
		NpcData talker = hired[Random.Range(0, hired.Count)];
		Transform talk = MainPanelObj.transform.FindChild("Secretary_Talk");
		talk.gameObject.SetActive(true);
		talk.FindChild("Talk_Label").GetComponent<UILabel>().text = talker.name + ": " + TextData[Random.Range(5114, 5117)];
	}
	#endregion

	#region 기타
	private void Manager_Talk()
	{
		if (gamedata.Manager >= 1 && Random.Range(0, 10) == 0)
		{
			Transform talk = MainPanelObj.transform.FindChild("Manager_Talk");
			talk.gameObject.SetActive(true);
			talk.FindChild("Talk_Label").GetComponent<UILabel>().text = TextData[Random.Range(5117, 5120)];
		}
	}

	private void ReputationGradePrint()
	{
		MainPanelObj.transform.FindChild("Grade_Label").GetComponent<UILabel>().text = string.Format("{0} {1}", TextData[5120], gamedata.ReputationGrade);
	}

	private void BurnSafety()
	{
		TimeScaleFactor = 0;
		SystemMessage(TextData[5109]);
	}
	#endregion
}
