// Plain stand-in for WebDataManager, the client of the game's server (the server is not rebuilt):
// it records payments, keeps the last saved game and bans nobody.
using System;
using System.Collections.Generic;

public class WebDataManager : Singleton<WebDataManager>
{
	public enum PaymentType { TRY_BUY, REWARD }
	public enum CashType { BUY_CASH, FREE_CASH }

	public class Payment
	{
		public string authkey;
		public int amount;
		public PaymentType paymentType;
		public CashType cashType;
	}

	public readonly List<Payment> Payments = new List<Payment>();
	public readonly Dictionary<string, string> SavedGames = new Dictionary<string, string>();

	protected WebDataManager() {}

	public void SavePayment(string authkey, int amount, PaymentType paymentType, CashType cashType, Action<string> onComplete)
	{
		Payments.Add(new Payment { authkey = authkey, amount = amount, paymentType = paymentType, cashType = cashType });
		onComplete("OK");
	}

	public void SaveGame(string authkey, string kind, string data, Action<string> onComplete)
	{
		SavedGames[authkey ?? string.Empty] = data;
		onComplete("OK");
	}

	public void CheckBanUser(string authkey, Action<bool> onComplete)
	{
		onComplete(false);
	}
}
