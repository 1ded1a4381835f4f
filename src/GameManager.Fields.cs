/*
 * Holds the state that every part of GameManager shares: the rule tables, the counters that are
 * saved, the NPC records and the UI objects assigned in the Inspector. Each table leaves slot 0
 * empty, and the loops that read a table run from 1 to its Max. Some fields are read and written
 * by their name string through reflection in the startup code, so renaming them also breaks saving
 * and loading.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class GameManager : Nas.EventHandler, UnityEngine.Purchasing.IStoreListener
{
	#region 변수
	/// <summary>
	/// Awake sets this to the Singleton&lt;GameData&gt; instance; SaveData and LoadData copy its
	/// public members.
	/// </summary>
	public GameData gamedata;
	public EventDialogue eventDialogue;
	/// <summary>
	/// Filled in Awake from the TextData resource. Reading an id that is not in the dictionary
	/// throws KeyNotFoundException.
	/// </summary>
	public Dictionary<int, string> TextData;
	public string sysLanguage;
	/// <summary>
	/// Stays an empty string until platform sign-in succeeds; the server calls send it as the user
	/// key.
	/// </summary>
	public string authkey = string.Empty;

	// 테이블 (slot 0 unused)
	public HouseData[] house;
	public CompanyData[] company;
	public CityData[] city;
	public CountryData[] country;
	public IllumiData[] Illuminati;
	public ItemData[] item;
	/// <summary>
	/// The loops read slots 1 to Max, so each table needs at least Max + 1 entries. The city table
	/// needs 6 * CountryMax + 1 entries.
	/// </summary>
	public int HouseMax = 10;
	public int CompanyMax = 15;
	public int CountryMax = 82;
	public int IllumiMax = 10;
	/// <summary>
	/// LoadTables sets these fields by the key names in the NPC JSON, using GetField. They must
	/// stay public fields with names that match those keys and NpcNames.
	/// </summary>
	public NpcData npc_1, npc_3, npc_4, npc_5, npc_8, npc_9, npc_11, npc_12, npc_13, npc_23, npc_25, npc_27, npc_28, npc_29, npc_96;

	// 상품
	public string kProductIDConsumable_1 = "gem.1";
	/// <summary>
	/// These ids are registered in InitializePurchasing and then looked up by the store with
	/// WithID, so they must match the store's product ids.
	/// </summary>
	public string kProductIDConsumable_2 = "gem.2";
	public string kProductIDConsumable_3 = "gem.3";
	public string kProductIDConsumable_4 = "gem.4";
	public string kProductIDConsumable_5 = "gem.5";
	public string kProductIDConsumable_6 = "gem.6";

	// 시간
	public float TimeScaleFactor = 1f;
	/// <summary>
	/// Update multiplies frame time by this value and by TimeScaleFactor. A value of 2 runs days at
	/// double speed, and a TimeScaleFactor of 0 stops them.
	/// </summary>
	public float TimeScaleSpeedUpFactor = 1f;
	public int TouchDayCount;
	/// <summary>
	/// Days left on the speed, arena and advert boosts. These fields and the counters near them are
	/// saved by name through SaveCounters, as ints.
	/// </summary>
	public int SpeedDay;
	public int AlbaDay;
	public int AdvertiseHouseTime;
	public int GemGetCoolTime;
	public int GemGetCoolTimePlus;
	public int UpgradeAddGem;
	/// <summary>
	/// Bankey is not listed in SaveCounters, so it is not kept in the save.
	/// </summary>
	public int Bankey;

	// 옵션
	public int BGM_Option = 1;
	/// <summary>
	/// Options use 1 for on and 0 for off; BGM_Opt switches BGM_Option between the two.
	/// </summary>
	public int BurnSafety_Option = 1;

	// 사운드
	public AudioSource BGM;
	public AudioSource SoundEffect;
	public AudioClip[] SoundEffectClip;
	public AudioClip[] BGMClip;

	// 메인
	public GameObject MainPanelObj;
	public UILabel GemText;
	public UISlider Work_Progress;
	public UISlider Day_Progress;
	public GameObject SystemMessage_Panel;
	public GameObject IdStop_Panel;
	public GameObject Option_Panel;
	public GameObject GameGuide_Panel;
	public GameObject ServerSave_Panel;
	public GameObject GemShop_Panel;
	public GameObject LoanPayBack_Panel;
	public GameObject GradeDesc_Panel;
	/// <summary>
	/// Both confirmation panels need a child named Message_Label, which Confirm_Btn2 and
	/// Confirm_Btn3 write to.
	/// </summary>
	public GameObject ConfirmBtn2_Panel;
	public GameObject ConfirmBtn3_Panel;
	public GameObject Auction_Btn;
	public GameObject GoldUpObj;

	// 탭
	public GameObject Tab1_Panel;
	public GameObject Tab2_Panel;
	public GameObject Tab3_Panel;
	public GameObject Tab4_Panel;
	public GameObject Tab5_Panel;
	public GameObject ItemTab2_Panel;
	public GameObject ItemTab3_Panel;
	public GameObject ItemTab4_Panel;
	public GameObject ItemTabButtonList;
	public UIButton Tab4_Button;
	public UIButton CountryTab_Button;
	public int CountryTabSelect;

	// 부동산
	public GameObject House_Panel;
	public GameObject HouseEvent_Panel;
	public GameObject Event_Panel;

	// 회사
	public GameObject CompanyTab_Panel;
	public GameObject CompanyList_BG;
	public GameObject Company_Panel;
	public GameObject CompanyMA_Panel;
	public GameObject Union_Panel;
	/// <summary>
	/// Start fills this array, and IllumiListObj, through ListBoxes. Index i holds the list box for
	/// row i, and slot 0 stays null.
	/// </summary>
	public GameObject[] CompanyListObj;

	// 국가
	public GameObject CountrySubTabList;
	public GameObject CountryList_BG;
	public GameObject CountryTabAsia_Panel;
	public GameObject CountryTabEurope_Panel;
	public GameObject CountryTabAmerica_Panel;
	public GameObject CountryTabAfrica_Panel;
	public GameObject Country_Panel;

	// 일루미
	public GameObject IllumiListTab_Panel;
	public GameObject IllumiList_BG;
	public GameObject IllumiInfo_Panel;
	public GameObject Illumi_AttackResult_Paenl;
	public GameObject Illumi_Complete_Panel;
	public GameObject Illumi_Invest_Result_Panel;
	public GameObject Global_World;
	public GameObject[] IllumiListObj;

	// 비서
	public GameObject SecretaryInfo_Panel;
	public GameObject SecretaryArrange_Panel;
	public GameObject SecretaryUpConfirmObj;

	// 보석 부스트
	public GameObject AdListBox_1;
	public GameObject AdListBox_2;
	public GameObject AdListBox_3;
	public GameObject AlbaBtn;
	public GameObject Alba_Icon;
	public GameObject AdvertiseBtn;
	public GameObject AdvertiseIcon;
	public GameObject SpeedUpBtn;
	public GameObject TimeUp;

	// 대화
	public GameObject Dialog_Panel;
	public UILabel DialogTalker_Text;
	public UISprite Situation_BG;
	public UISprite Character_Center;
	public UISprite Character_Left;
	public UISprite Character_Right;
	/// <summary>
	/// The current step of the running chapter; Story_Start resets it to 1.
	/// </summary>
	public int DialogIndex;
	/// <summary>
	/// Picks which storyline Dialog_Touch advances; only 11 and 12 do anything.
	/// </summary>
	public int DialogCompany;
	public int StoryModeNum;
	public GameObject StoryMode_Panel;
	#endregion
}
