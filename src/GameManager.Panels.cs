/*
 * Plays sound, switches the bottom tabs and toggles the popup panels. Only one tab list stays open
 * at a time: opening one closes each other open list by calling that list's own toggle method,
 * which in turn plays its own sound. Popup panels go through TogglePanel, which pauses game time
 * while the panel it last toggled is open. The remaining methods fill house and event labels and
 * open the story-mode pages.
 */
using UnityEngine;

public partial class GameManager : Nas.EventHandler, UnityEngine.Purchasing.IStoreListener
{
	#region 사운드
	public void SoundEffect_Select(int num)
	{
		// num indexes the clip array directly; an index outside the array throws
		// IndexOutOfRangeException.
		SoundEffect.clip = SoundEffectClip[num];
		SoundEffect.Play();
	}

	public void BGM_Select(int num)
	{
		BGM.clip = BGMClip[num];
		BGM.Play();
	}

	public void BGM_Opt()
	{
		// Switches between 1 and 0. Start applies the saved value again, because LoadData may have
		// changed it.
		BGM_Option = BGM_Option == 1 ? 0 : 1;
		BGM.mute = BGM_Option == 0;
	}

	public void ClickEvent()
	{
		SoundEffect_Select(0);
	}
	#endregion

	#region 메시지
	public void SystemMessage(string Message)
	{
		SystemPanel_Open(Message);
	}
	#endregion

	#region 탭
	/// <summary>
	/// Closes every open list except keep, each through its own toggle, as CompanyTab does.
	/// </summary>
	private void CloseOtherTabs(GameObject keep)
	{
		// A keep of null, as TabClose passes, makes every tab check pass, so every open tab is
		// closed.
		if (keep != Tab1_Panel && Tab1_Panel.activeSelf)
		{
			TabButton_1();
		}
		// Tab 2 counts as open while any of its item tabs is showing, even when Tab2_Panel itself
		// is hidden.
		if (keep != Tab2_Panel && (Tab2_Panel.activeSelf || ItemTab2_Panel.activeSelf || ItemTab3_Panel.activeSelf || ItemTab4_Panel.activeSelf))
		{
			TabButton_2();
		}
		if (keep != Tab3_Panel && Tab3_Panel.activeSelf)
		{
			TabButton_3();
		}
		if (keep != Tab4_Panel && Tab4_Panel.activeSelf)
		{
			TabButton_4();
		}
		if (keep != Tab5_Panel && Tab5_Panel.activeSelf)
		{
			TabButton_5();
		}
		if (CompanyTab_Panel.activeSelf)
		{
			CompanyTab();
		}
		if (CountrySubTabList.activeSelf)
		{
			CountryTab();
		}
		if (IllumiListTab_Panel.activeSelf)
		{
			IllumiTab();
		}
	}

	private void ToggleTab(GameObject tab)
	{
		// The other tabs are closed first, so after the toggle at most this tab is open.
		CloseOtherTabs(tab);
		SoundEffect_Select(10);
		tab.SetActive(!tab.activeSelf);
	}

	public void TabButton_1()
	{
		ToggleTab(Tab1_Panel);
	}

	/// <summary>
	/// Tab 2 owns the item tabs 2-4 and their button list; closing it closes them all.
	/// </summary>
	public void TabButton_2()
	{
		// The state is read before CloseOtherTabs runs. If any panel of the group is showing, the
		// group closes; if none is, Tab2_Panel and its button list open with every item tab
		// hidden.
		bool open = Tab2_Panel.activeSelf || ItemTab2_Panel.activeSelf || ItemTab3_Panel.activeSelf || ItemTab4_Panel.activeSelf;
		CloseOtherTabs(Tab2_Panel);
		SoundEffect_Select(10);
		Tab2_Panel.SetActive(!open);
		ItemTabButtonList.SetActive(!open);
		ItemTab2_Panel.SetActive(false);
		ItemTab3_Panel.SetActive(false);
		ItemTab4_Panel.SetActive(false);
	}

	public void TabButton_3()
	{
		ToggleTab(Tab3_Panel);
	}

	public void TabButton_4()
	{
		ToggleTab(Tab4_Panel);
	}

	public void TabButton_5()
	{
		ToggleTab(Tab5_Panel);
		// InfoPanel fills tab 5 only when the toggle has just opened it.
		if (Tab5_Panel.activeSelf)
		{
			InfoPanel();
		}
	}

	public void TabClose()
	{
		CloseOtherTabs(null);
		// The grade description is not a tab, so it is hidden here separately.
		GradeDesc_Panel.SetActive(false);
	}
	#endregion

	#region 패널
	/// <summary>
	/// Opens or closes a panel as Illumi_Panel does: the game pauses while it is open.
	/// </summary>
	private void TogglePanel(GameObject panel)
	{
		SoundEffect_Select(12);
		panel.SetActive(!panel.activeSelf);
		// The time scale follows the new state of this panel only. Opening a panel sets it to 0
		// and closing one sets it to 1, whatever other panels are showing.
		TimeScaleFactor = panel.activeSelf ? 0 : 1;
	}

	public void OptionPanel()
	{
		TogglePanel(Option_Panel);
	}

	public void GameGuidePanel()
	{
		TogglePanel(GameGuide_Panel);
	}

	public void GemShop()
	{
		TogglePanel(GemShop_Panel);
	}

	public void LoanPayBackPanel()
	{
		TogglePanel(LoanPayBack_Panel);
	}

	public void ServerSave_Panel_Open()
	{
		TogglePanel(ServerSave_Panel);
	}

	public void Union_PopUp()
	{
		TogglePanel(Union_Panel);
	}

	public void HousePriceEvent()
	{
		TogglePanel(HouseEvent_Panel);
	}

	public void SecretaryArrange_Open()
	{
		TogglePanel(SecretaryArrange_Panel);
	}

	public void CompanyInfo_Panel(GameObject companyBox)
	{
		TogglePanel(Company_Panel);
	}

	public void CountryInfo_Panel(GameObject countryBox)
	{
		TogglePanel(Country_Panel);
	}

	public void SecretaryInfo(GameObject secretaryBox)
	{
		TogglePanel(SecretaryInfo_Panel);
	}

	public void Company_MA_Progress_Close(GameObject maPanel)
	{
		// The panel is toggled only when it is open, so this call can close it but never opens it.
		if (CompanyMA_Panel.activeSelf)
		{
			TogglePanel(CompanyMA_Panel);
		}
	}
	#endregion

	#region 부동산
	private void HousePanelInfo(HouseData houseData)
	{
		House_Panel.transform.FindChild("Name_Label").GetComponent<UILabel>().text = houseData.Name;
		// Money amounts go through moneyPrintString and are joined with text ids from TextData.
		House_Panel.transform.FindChild("Price_Label").GetComponent<UILabel>().text = string.Format("{0} {1}", TextData[4], moneyPrintString(houseData.Price));
		House_Panel.transform.FindChild("Rent_Label").GetComponent<UILabel>().text = string.Format("{0} {1} {2}", TextData[5112], TextData[4], moneyPrintString(houseData.RentPrice));
		House_Panel.transform.FindChild("Num_Label").GetComponent<UILabel>().text = string.Format("{0} {1}{2}", TextData[5113], houseData.Num, TextData[11]);
		House_Panel.transform.FindChild("Empty_Label").GetComponent<UILabel>().text = string.Format("{0} {1}{2}", TextData[15], houseData.HouseEmpty, TextData[11]);
	}

	public void EventPopUp(int on, HouseData houseData)
	{
		// With on set to 0 the panel is only hidden and houseData is not read.
		Event_Panel.SetActive(on == 1);
		if (on == 1)
		{
			Event_Panel.transform.FindChild("Name_Label").GetComponent<UILabel>().text = houseData.Name;
			Event_Panel.transform.FindChild("Price_Label").GetComponent<UILabel>().text = string.Format("{0} {1}", TextData[4], moneyPrintString(houseData.Price));
		}
	}
	#endregion

	#region 스토리 모드
	public void StoryMode_Open()
	{
		if (!StoryMode_Panel.activeSelf)
		{
			StoryMode_Panel.SetActive(true);
			// Opening always starts on Page_1 of the five pages; the others are hidden.
			for (int i = 1; i <= 5; i++)
			{
				StoryMode_Panel.transform.FindChild("Page_" + i).gameObject.SetActive(i == 1);
			}
			StoryMode_Page_Set();
		}
		else
		{
			// Only closing plays the panel sound here.
			SoundEffect_Select(12);
			StoryMode_Panel.SetActive(false);
		}
	}
	#endregion
}
