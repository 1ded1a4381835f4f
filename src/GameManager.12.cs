using Newtonsoft.Json;
using UnityEngine;

public partial class GameManager : Nas.EventHandler, UnityEngine.Purchasing.IStoreListener
{
	#region 서버
	/// <summary>
	/// Sends the saved game to the server.
	/// </summary>
	public void SeverSave(string kind)
	{
		SaveData();
		string[] keys = { "GameData", "HouseData", "CompanyData", "CountryData", "CityData", "IllumiData", "ItemData", "NpcData", "Counters" };
		string data = JsonConvert.SerializeObject(System.Array.ConvertAll(keys, k => PlayerPrefs.GetString(k)));
		Singleton<WebDataManager>.Instance.SaveGame(authkey, kind, data, OnSavePaymentDateComplete);
	}

	/// <summary>
	/// Asks the server whether this user is banned; a banned user gets BanKey 1.
	/// </summary>
	public void SeverBanUser()
	{
		Singleton<WebDataManager>.Instance.CheckBanUser(authkey, (bool banned) =>
		{
			if (banned)
			{
				PlayerPrefs.SetInt("BanKey", 1);
			}
		});
	}
	#endregion
}
