/*
 * Holds the player's money, reputation, progress counters and calendar values, and Input sets a
 * new game's core values in one call. The protected constructor means only derived types can call
 * new GameData().
 */
using UnityEngine;
using JsonFx.Json;

public class GameData : Singleton<GameData>
{
	protected GameData () {}

	public decimal TotalMoney;
	public decimal MonthMoney;
	public ulong Reputation;
	public int ReputationGrade;
	public int WorkMonthMoney;
	public decimal Loan;
	public decimal LoanMonthPay;
	public int StandHouseMaxNum;
	public int HouseMaxNum;
	public int Manager;
	public int eventStep;
	public int HouseSumNum;
	public int Company;
	public int ItemGet;
	public decimal Donation;
	private int gem_;
	public int gem		{
		get
		{
			return this.gem_;
		}
		set
		{
			this.gem_ = value;
		}
	}
	public int ResetAssetGrade;
	public int ResetHouseBonus;
	public int ResetOn;
	public int Resurrection;
	public int leftCompanyYear;
	public decimal asset40;
	public decimal asset60;
	public decimal asset80;
	public decimal asset100;
	/// <summary>
	/// UserName starts with a fixed default string, which Input leaves unchanged. EventDialogue
	/// shows it as the player's talker name.
	/// </summary>
	public string UserName = "방만호";
	public int Age;
	public int Month;
	public int Day;
	public int ResetSecre;
	public decimal gold;
	private int UpAdd_;
	public int UpAdd
	{
		get
		{
			return this.UpAdd_;
		}
		set
		{
			this.UpAdd_ = value;
		}
	}

	/// <summary>
	/// Copies the given values, puts houseMaxNum into StandHouseMaxNum rather than HouseMaxNum,
	/// sets ItemGet to 1, and zeroes Company, leftCompanyYear, the four asset fields and gold.
	/// Fields it does not name keep their current values.
	/// </summary>
	public void Input(decimal totalmoney, ulong reputation, int reputationgrade, int workmonthmoney, int eventStep, int age, int month, int day, int houseMaxNum,int manager)
	{
		TotalMoney = totalmoney;
		Reputation = reputation;
		ReputationGrade = reputationgrade;
		WorkMonthMoney = workmonthmoney;
		this.eventStep = eventStep;
		Age = age;
		Month = month;
		Day = day;
		StandHouseMaxNum = houseMaxNum;
		this.Manager = manager;
		this.Company = 0;
		this.ItemGet = 1;
		leftCompanyYear = 0;
		asset40 = 0;
		asset60 = 0;
		asset80 = 0;
		asset100 = 0;
		gold = 0;
	}
}
