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
		Singleton<WebDataManager>.Instance.SaveGame(authkey, kind, JsonConvert.SerializeObject(SaveData()), OnSavePaymentDateComplete);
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
