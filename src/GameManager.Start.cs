/*
 * Starts the game, runs its day clock and saves and loads its state. Awake reads the text and the
 * tables from Resources. Start then either loads a save or begins a new game, builds the list-box
 * arrays, starts the music and purchasing, and draws the main panel. Update turns scaled frame
 * time into whole days and calls dayUpdate once for each day. SaveData and LoadData move gamedata,
 * the tables, the NPC records and the counters in and out of PlayerPrefs as JSON, reaching most of
 * them by name through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public partial class GameManager : Nas.EventHandler, UnityEngine.Purchasing.IStoreListener
{
	#region 시작
	/// <summary>
	/// Seconds of game time in one day at normal speed.
	/// </summary>
	private const float DaySeconds = 1f;
	/// <summary>
	/// Holds the part of a day left over from earlier frames.
	/// </summary>
	private float DayTimer;

	// Cooldowns, options and boosts kept in the save beside gamedata and the tables.
	private static readonly string[] SaveCounters = { "TouchDayCount", "SpeedDay", "AlbaDay", "AdvertiseHouseTime", "GemGetCoolTime", "GemGetCoolTimePlus", "UpgradeAddGem", "BGM_Option", "BurnSafety_Option", "CountryTabSelect" };
	/// <summary>
	/// SaveData and the secretary code look up each NPC through these field names.
	/// </summary>
	private static readonly string[] NpcNames = { "npc_1", "npc_3", "npc_4", "npc_5", "npc_8", "npc_9", "npc_11", "npc_12", "npc_13", "npc_23", "npc_25", "npc_27", "npc_28", "npc_29", "npc_96" };

	void Awake()
	{
		gamedata = Singleton<GameData>.Instance;
		TextData = JsonConvert.DeserializeObject<Dictionary<int, string>>(Resources.Load<TextAsset>("TextData").text);
		// The country table holds each country's six cities; city[] lists them all from slot 1.
		JArray countries = JArray.Parse(Resources.Load<TextAsset>("CountryData").text);
		// Skips country slot 0, joins every country's Cities array in order, and puts an empty
		// object first so cities start at slot 1. With six cities per country, country i owns
		// slots 6i-5 to 6i; country 2, for example, owns slots 7 to 12.
		string cities = new JArray(new JObject(), countries.Skip(1).SelectMany(c => c["Cities"])).ToString();
		// The city table comes from the string built above; every other table is read from the
		// resource of the same name.
		LoadTables(name => name == "CityData" ? cities : Resources.Load<TextAsset>(name).text);
		sysLanguage = Application.systemLanguage.ToString();
	}

	void Start()
	{
		// SaveData writes the GameData key, so finding it means a save exists.
		if (PlayerPrefs.HasKey("GameData"))
		{
			LoadData();
		}
		else
		{
			// 새 게임
			gamedata.Input(10000000, 0, 1, 1500000, 0, 1, 1, 1, 10, 0);
		}
		// Both list arrays are built here, after the data is loaded and before GameInit draws the
		// panel.
		IllumiListObj = ListBoxes(IllumiListTab_Panel, "IllumiListBox_", IllumiMax);
		for (int i = 1; i <= IllumiMax; i++)
		{
			IllumiListObj[i].transform.FindChild("IllumiID_Label").GetComponent<UILabel>().text = i.ToString();
		}
		CompanyListObj = ListBoxes(CompanyTab_Panel, "CompanyListBox_", CompanyMax);
		// Applies the mute from BGM_Option as loaded, not the field's default.
		BGM.mute = BGM_Option == 0;
		BGM_Select(1);
		InitializePurchasing();
		IllumiWorldmap();
		IllumiList_Info();
		GameInit();
	}

	private static GameObject[] ListBoxes(GameObject listPanel, string boxName, int max)
	{
		// Has Max + 1 slots, so box i matches row i and slot 0 stays null. A child that is not
		// found makes .gameObject throw NullReferenceException.
		GameObject[] boxes = new GameObject[max + 1];
		for (int i = 1; i <= max; i++)
		{
			boxes[i] = listPanel.transform.FindChild(boxName + i).gameObject;
			boxes[i].SetActive(true);
		}
		return boxes;
	}

	void Update()
	{
		// Android back key
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			GameBack();
		}
		// For example, a frame of 0.5 seconds with the speed boost adds 1 second, which is one day
		// at a DaySeconds of 1.
		DayTimer += Time.deltaTime * TimeScaleFactor * TimeScaleSpeedUpFactor;
		// A loop, not an if, so a long frame runs every day it covers. A DayTimer of 2.3 runs
		// dayUpdate twice and keeps 0.3.
		while (DayTimer >= DaySeconds)
		{
			DayTimer -= DaySeconds;
			dayUpdate();
		}
	}

	/// <summary>
	/// read maps a table name to its JSON text: from Resources in Awake and from PlayerPrefs in
	/// LoadData, under the same keys SaveData writes.
	/// </summary>
	private void LoadTables(Func<string, string> read)
	{
		house = JsonConvert.DeserializeObject<HouseData[]>(read("HouseData"));
		company = JsonConvert.DeserializeObject<CompanyData[]>(read("CompanyData"));
		country = JsonConvert.DeserializeObject<CountryData[]>(read("CountryData"));
		city = JsonConvert.DeserializeObject<CityData[]>(read("CityData"));
		Illuminati = JsonConvert.DeserializeObject<IllumiData[]>(read("IllumiData"));
		item = JsonConvert.DeserializeObject<ItemData[]>(read("ItemData"));
		foreach (KeyValuePair<string, NpcData> npc in JsonConvert.DeserializeObject<Dictionary<string, NpcData>>(read("NpcData")))
		{
			// Every key in the NPC JSON must be a public field of GameManager; for any other key
			// GetField returns null and SetValue throws NullReferenceException.
			GetType().GetField(npc.Key).SetValue(this, npc.Value);
		}
	}

	private NpcData Npc(string name)
	{
		return (NpcData)GetType().GetField(name).GetValue(this);
	}

	private static IEnumerable<MemberInfo> GameDataMembers
	{
		// GameData is a MonoBehaviour, as the Singleton constraint requires. DeclaredOnly keeps
		// the inherited Component properties out, so only GameData's own public fields and
		// properties are saved.
		get { return typeof(GameData).GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(m => m is FieldInfo || m is PropertyInfo); }
	}

	/// <summary>
	/// Sets gamedata, the tables and the counters in PlayerPrefs, each as JSON under its own key,
	/// and returns what it set.
	/// </summary>
	public Dictionary<string, string> SaveData()
	{
		JObject data = new JObject();
		foreach (MemberInfo member in GameDataMembers)
		{
			// Each field or property becomes one JSON property under its own name.
			data[member.Name] = JToken.FromObject(member is FieldInfo ? ((FieldInfo)member).GetValue(gamedata) : ((PropertyInfo)member).GetValue(gamedata));
		}
		Dictionary<string, string> save = new Dictionary<string, string>
		{
			{ "GameData", data.ToString(Formatting.None) },
			{ "HouseData", JsonConvert.SerializeObject(house) },
			{ "CompanyData", JsonConvert.SerializeObject(company) },
			{ "CountryData", JsonConvert.SerializeObject(country) },
			{ "CityData", JsonConvert.SerializeObject(city) },
			{ "IllumiData", JsonConvert.SerializeObject(Illuminati) },
			{ "ItemData", JsonConvert.SerializeObject(item) },
			{ "NpcData", JsonConvert.SerializeObject(NpcNames.ToDictionary(n => n, Npc)) },
			{ "Counters", JsonConvert.SerializeObject(SaveCounters.ToDictionary(n => n, n => GetType().GetField(n).GetValue(this))) },
		};
		foreach (KeyValuePair<string, string> entry in save)
		{
			PlayerPrefs.SetString(entry.Key, entry.Value);
		}
		// SeverSave serializes this returned map to send the same data to the server.
		return save;
	}

	public void LoadData()
	{
		JObject data = JObject.Parse(PlayerPrefs.GetString("GameData"));
		// A member that has no property in the saved JSON keeps its current value.
		foreach (MemberInfo member in GameDataMembers.Where(m => data[m.Name] != null))
		{
			if (member is FieldInfo)
				((FieldInfo)member).SetValue(gamedata, data[member.Name].ToObject(((FieldInfo)member).FieldType));
			else
				((PropertyInfo)member).SetValue(gamedata, data[member.Name].ToObject(((PropertyInfo)member).PropertyType));
		}
		LoadTables(name => PlayerPrefs.GetString(name));
		// The counters are read back as ints, which works because every name in SaveCounters is a
		// public int field.
		foreach (KeyValuePair<string, int> counter in JsonConvert.DeserializeObject<Dictionary<string, int>>(PlayerPrefs.GetString("Counters")))
		{
			GetType().GetField(counter.Key).SetValue(this, counter.Value);
		}
		// Runs after the counters are restored, so the boost icons and buttons match the loaded
		// days.
		BoostLoad();
	}

	/// <summary>
	/// Recomputes the house limit and the month's income and redraws the main panel.
	/// </summary>
	public void GameInit()
	{
		// Worked out again on each redraw from the two fields it depends on.
		gamedata.HouseMaxNum = gamedata.StandHouseMaxNum + gamedata.ResetHouseBonus;
		// Runs before the labels because the income label reads gamedata.MonthMoney.
		MonthMoney();
		MainPanelObj.transform.FindChild("Money_Label").GetComponent<UILabel>().text = string.Format("{0} {1}", TextData[4], moneyPrintString(gamedata.TotalMoney));
		MainPanelObj.transform.FindChild("MonthMoney_Label").GetComponent<UILabel>().text = string.Format("{0} {1} {2}", TextData[5121], TextData[4], moneyPrintString(gamedata.MonthMoney + gamedata.WorkMonthMoney));
		MainPanelObj.transform.FindChild("Date_Label").GetComponent<UILabel>().text = string.Format("{0}{1} {2}{3} {4}{5}", gamedata.Age, TextData[5110], gamedata.Month, TextData[5111], gamedata.Day, TextData[2]);
		MainPanelObj.transform.FindChild("Gold_Label").GetComponent<UILabel>().text = string.Format("{0} {1}{2}", TextData[5123], goldPrintString(gamedata.gold), "t");
		GemText.text = string.Format("{0} {1}", gamedata.gem, TextData[8]);
	}
	#endregion
}
