/*
 * Plain row classes that Newtonsoft.Json fills from the table JSON and writes back in SaveData.
 * Each public field name must match its JSON key; a key that is missing leaves the field at its
 * default.
 */
using System.Collections.Generic;

// Rows of the game's tables in Resources/; slot 0 of each table is unused.

public class HouseData
{
	public string Name;
	public decimal Price;
	public decimal RentPrice;
	public decimal Loan;
	public int Num;
	public int HouseEmpty;
	/// <summary>
	/// Starts as an empty list, so a row whose JSON has no such key never holds null here.
	/// </summary>
	public List<decimal> HouseLoanMoney = new List<decimal>();
}

public class CompanyData
{
	public string Name;
	public decimal TotalPrice;
	public decimal MonthProfitPrice;
	/// <summary>
	/// The percentage owned; at 100 the company's storyline becomes due and its buy button hides.
	/// </summary>
	public int MAPer;
	/// <summary>
	/// A value of 0 means no story yet. For companies 11 and 12, steps 1 to 4 start a chapter.
	/// </summary>
	public int eventStep;
}

public class CityData
{
	public int CityLand;
	/// <summary>
	/// The percentage bought, from 0 to 100; a city counts toward gold income only at 100.
	/// </summary>
	public int CityLandBuy;
	public decimal GoldGain;
}

public class CountryData
{
	public string CountryName;
	public int Open;
	public decimal EstateProfit;
}

public class IllumiData
{
	public string Name;
	public string Desc;
	public int Open;
	public int LeveragePercent;
	public decimal LeveragePercentGold;
	public int DefenceState;
	public int InvestNum;
	public decimal InvestMoney;
	public decimal GetGold;
	public int Cooltime;
	public int CooltimeNow;
}

public class ItemData
{
	public int itemNum;
	public decimal itemPrice;
}

public class NpcData
{
	public string name;
	public string image_1;
	public string imagePortrait;
	public decimal monthPay;
	public int secretary;
	public int eventStep;
	public int feeling;
}
