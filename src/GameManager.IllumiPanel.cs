/*
 * Drives the Illuminati screens and several gem-gated buttons of the game manager. Illumi_Panel
 * toggles an info panel and fills it from the Illuminati entry whose index is read from a list box
 * label. It copies that index onto the panel's own IllumiID_Label, so Illumi_Invest and the
 * refresh calls can pass the panel itself back in. Illumi_Invest and Illumi_Event_Btn change an
 * entry's InvestNum, LeveragePercent or CooltimeNow, spend TotalMoney or gold, refresh the list
 * and show a result panel. Illumi_Cooltime steps each entry's countdown, treating CooltimeNow
 * equal to Cooltime as idle, while Illumi_Event randomly shows or hides an offer button whose
 * Index label Illumi_Event_Btn reads back.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

public partial class GameManager : Nas.EventHandler, IStoreListener
{
	#region 일루미
	public void Illumi_Panel(GameObject IllumiListBox)
	{

		// Acts as a toggle: an inactive panel is filled and opened, and an active one is closed by
		// the else-if branch whichever list box was passed.
		if (IllumiInfo_Panel.activeSelf == false)
		{
			SoundEffect_Select(12);
			// TimeScaleFactor stays 0 while the panel is open; the closing branch sets it back to
			// 1.
			TimeScaleFactor = 0;
			// The attack, completion and invest result panels are hidden so none of them overlaps
			// the freshly opened info panel.
			Illumi_AttackResult_Paenl.SetActive(false);
			Illumi_Complete_Panel.SetActive(false);
			Illumi_Invest_Result_Panel.SetActive(false);

			// IllumiListBox 라벨에 있는 텍스트값을 가져옮.
			int index = Convert.ToInt32(IllumiListBox.transform.FindChild("IllumiID_Label").GetComponent<UILabel>().text);

			// Writing the index onto the panel's own IllumiID_Label lets callers pass
			// IllumiInfo_Panel in place of a list box and still read the same index.
			IllumiInfo_Panel.transform.FindChild("IllumiID_Label").GetComponent<UILabel>().text =
				string.Format("{0}", index);

			IllumiInfo_Panel.gameObject.SetActive(true);


			// IllumiInfo_Panel 텍스트 라벨 갱신
			IllumiInfo_Panel.transform.FindChild("IllumiName_Label").GetComponent<UILabel>().text = 
				string.Format("{0}", Illuminati[index].Name);

			IllumiInfo_Panel.transform.FindChild("Info").FindChild("Desc_Label").GetComponent<UILabel>().text =
				string.Format("{0}", Illuminati[index].Desc);

			// The two sliders split the same 0 to 100 percentage: with LeveragePercent 30,
			// Illumi_Progress shows 0.7 and Agency_Image_Progress shows 0.3.
			IllumiInfo_Panel.transform.FindChild("Info").FindChild("Illumi_Progress").GetComponent<UISlider>().value =
				(100-Illuminati[index].LeveragePercent) * 0.01f;

			IllumiInfo_Panel.transform.FindChild("Info").FindChild("Agency_Image_Progress").FindChild("Foreground").GetComponent<UISprite>().
				spriteName = "illuminati_" + index;

			IllumiInfo_Panel.transform.FindChild("Info").FindChild("Agency_Image_Progress").GetComponent<UISlider>().value = Illuminati[index].LeveragePercent * 0.01f;

			// Below 100 percent the Before group offers an attack priced by DefenceState; at 100
			// or more the After group shows investment info instead.
			if(Illuminati[index].LeveragePercent < 100)
			{
				IllumiInfo_Panel.transform.FindChild("Before").gameObject.SetActive(true);
				IllumiInfo_Panel.transform.FindChild("After").gameObject.SetActive(false);

				IllumiInfo_Panel.transform.FindChild("Before").
					FindChild("PercentMy_Label").GetComponent<UILabel>().text = string.Format("{0} {1} {2}",
					TextData[4909], Illuminati[index].LeveragePercent, "%");

				IllumiInfo_Panel.transform.FindChild("Before").
				FindChild("PercentIllumi_Label").GetComponent<UILabel>().text = string.Format("{0} {1} {2}",
				TextData[4922], 100 - Illuminati[index].LeveragePercent, "%");

				// State 0 uses the base price LeveragePercentGold with a 2% label, state 1 uses
				// 0.4 times it with 1%, and state 2 uses twice it with 3%. Any other state leaves
				// the Before labels as they were last set.
				if(Illuminati[index].DefenceState == 0 )
				{						
					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("State_Label").GetComponent<UILabel>().text = string.Format("{0}", 
						TextData[4910]);

					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("State_Label").
						FindChild("Equal_Image").gameObject.SetActive(true);
					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("State_Label").
						FindChild("High_Image").gameObject.SetActive(false);
					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("State_Label").
						FindChild("Low_Image").gameObject.SetActive(false);
					
					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("Desc_Label_1").GetComponent<UILabel>().text = string.Format("{0}",
						TextData[4926]);

					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("Desc_Label_2").GetComponent<UILabel>().text = string.Format("{0} {1}{2} {3}",
						TextData[4927], goldPrintString(Illuminati[index].LeveragePercentGold),"t" , TextData[4928]);

					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("Attack_Btn").FindChild("Percent_Label").GetComponent<UILabel>().text = string.Format("{0}{1} {2}",
						2,"%", TextData[4911]);

					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("Attack_Btn").FindChild("PriceLabel").GetComponent<UILabel>().text = string.Format("{0} {1}",
					    goldPrintString(Illuminati[index].LeveragePercentGold), "t");
				}
				else if(Illuminati[index].DefenceState == 1 )
				{
					
					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("State_Label").GetComponent<UILabel>().text = string.Format("{0}",
						TextData[4912]);

					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("State_Label").
						FindChild("Equal_Image").gameObject.SetActive(false);
					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("State_Label").
						FindChild("High_Image").gameObject.SetActive(true);
					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("State_Label").
						FindChild("Low_Image").gameObject.SetActive(false);

					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("Desc_Label_1").GetComponent<UILabel>().text = string.Format("{0}",
						TextData[4929]);

					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("Desc_Label_2").GetComponent<UILabel>().text = string.Format("{0} {1}{2} {3}",
						TextData[4927], goldPrintString(Illuminati[index].LeveragePercentGold * 0.4m), "t", TextData[4930]);

					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("Attack_Btn").FindChild("Percent_Label").GetComponent<UILabel>().text = string.Format("{0}{1} {2}",
						1, "%", TextData[4911]);

					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("Attack_Btn").FindChild("PriceLabel").GetComponent<UILabel>().text = string.Format("{0} {1}",
					    goldPrintString(Illuminati[index].LeveragePercentGold * 0.4m), "t");
				}
				else if(Illuminati[index].DefenceState == 2 )
				{

					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("State_Label").GetComponent<UILabel>().text = string.Format("{0}",
						TextData[4913]);

					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("State_Label").
						FindChild("Equal_Image").gameObject.SetActive(false);
					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("State_Label").
						FindChild("High_Image").gameObject.SetActive(false);
					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("State_Label").
						FindChild("Low_Image").gameObject.SetActive(true);

					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("Desc_Label_1").GetComponent<UILabel>().text = string.Format("{0}",
						TextData[4932]);

					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("Desc_Label_2").GetComponent<UILabel>().text = string.Format("{0} {1}{2} {3}",
						TextData[4927], goldPrintString(Illuminati[index].LeveragePercentGold*2), "t", TextData[4931]);

					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("Attack_Btn").FindChild("Percent_Label").GetComponent<UILabel>().text = string.Format("{0}{1} {2}",
						3, "%", TextData[4911]);

					IllumiInfo_Panel.transform.FindChild("Before").
						FindChild("Attack_Btn").FindChild("PriceLabel").GetComponent<UILabel>().text = string.Format("{0} {1}",
					    goldPrintString(Illuminati[index].LeveragePercentGold * 2), "t");
				}

			}
			else
			{
				IllumiInfo_Panel.transform.FindChild("Before").gameObject.SetActive(false);
				IllumiInfo_Panel.transform.FindChild("After").gameObject.SetActive(true);

				IllumiInfo_Panel.transform.FindChild("After").
					FindChild("StateTitle_Label").GetComponent<UILabel>().text = string.Format("{0}", TextData[4933]);

				IllumiInfo_Panel.transform.FindChild("After").
					FindChild("Desc_Label_1").GetComponent<UILabel>().text = string.Format("{0}", TextData[4934]);

				IllumiInfo_Panel.transform.FindChild("After").
					FindChild("Desc_Label_2").GetComponent<UILabel>().text = string.Format("{0}", TextData[4935]);

				IllumiInfo_Panel.transform.FindChild("After").
					FindChild("Desc_Label_3").GetComponent<UILabel>().text = string.Format("{0} {1}{2} {3}{4}",
					TextData[4936],moneyPrintString(Illuminati[index].InvestMoney),TextData[4937] ,goldPrintString(Illuminati[index].GetGold),TextData[4938]);

				// Shows the investments made against the cap gamedata.HouseMaxNum, the same cap
				// Illumi_Invest checks.
				IllumiInfo_Panel.transform.FindChild("After").
					FindChild("State_Label").GetComponent<UILabel>().text = string.Format("{0} {1}{2}{3}{4}{5}",
					TextData[4914],"(", Illuminati[index].InvestNum,"/", gamedata.HouseMaxNum ,")");

				// Total income is GetGold times InvestNum, so 50 per investment with 3 investments
				// prints 150.
				IllumiInfo_Panel.transform.FindChild("After").
					FindChild("Gold_Label").GetComponent<UILabel>().text = string.Format("{0} {1}{2}",
					TextData[4915],goldPrintString(Illuminati[index].GetGold * Illuminati[index].InvestNum), "t");

				IllumiInfo_Panel.transform.FindChild("After").
					FindChild("Invest_Btn").FindChild("GoldUp_Label").GetComponent<UILabel>().text = string.Format("{0} {1}{2} {3}",
					TextData[4917], goldPrintString(Illuminati[index].GetGold), "t", TextData[4918]);

				IllumiInfo_Panel.transform.FindChild("After").
					FindChild("Invest_Btn").FindChild("Price_Label").GetComponent<UILabel>().text = string.Format("{0} {1}",
					TextData[4], moneyPrintString(Illuminati[index].InvestMoney));
			}

			// IllumiInfo_Panel 일루미 쿨타임
			if (Illuminati[index].CooltimeNow < Illuminati[index].Cooltime)
			{
				// The cooldown panel is visible only while CooltimeNow is below Cooltime; equality
				// means no countdown is running.
				IllumiInfo_Panel.transform.FindChild("Cooltime_Panel").gameObject.SetActive(true);
				IllumiInfo_Panel.transform.FindChild("Cooltime_Panel").FindChild("Cooltime_Label").GetComponent<UILabel>().text =
					string.Format("{0} {1}", Illuminati[index].CooltimeNow, TextData[2]);
			}
			else
			{
				IllumiInfo_Panel.transform.FindChild("Cooltime_Panel").gameObject.SetActive(false);
			}


		}
		else if (IllumiInfo_Panel.activeSelf == true)
		{
			SoundEffect_Select(12);
			IllumiInfo_Panel.gameObject.SetActive(false);
			TimeScaleFactor = 1;
			
		}
	}
	
	// 일루미 쿨타임
	private void Illumi_Cooltime()
	{
		// Entries are indexed 1 through IllumiMax inclusive, so Illuminati and IllumiListObj need
		// slots up to IllumiMax; slot 0 is not read here.
		for (int i = 1; i <=IllumiMax; i++)
		{
			// Each call takes one step: with Cooltime 10 and CooltimeNow 10 nothing changes, while
			// a value of 9 counts down 8, 7 and so on, and on reaching 0 it is reset to 10, the
			// idle value.
			if (Illuminati[i].CooltimeNow < Illuminati[i].Cooltime)
			{

				Illuminati[i].CooltimeNow = Illuminati[i].CooltimeNow - 1;
				IllumiListObj[i].transform.FindChild("Cooltime").gameObject.SetActive(true);
				IllumiListObj[i].transform.FindChild("Cooltime").FindChild("Time_Label").GetComponent<UILabel>().text =
					string.Format("{0} {1}", Illuminati[i].CooltimeNow, TextData[2]);

				if (Illuminati[i].CooltimeNow <= 0)
				{
					IllumiListObj[i].transform.FindChild("Cooltime").gameObject.SetActive(false);
					Illuminati[i].CooltimeNow = Illuminati[i].Cooltime;
				}
			}
			else if (Illuminati[i].CooltimeNow > Illuminati[i].Cooltime)
			{
				// A value above Cooltime is pulled down to Cooltime - 1, which starts a countdown
				// that later calls step down.
				Illuminati[i].CooltimeNow = Illuminati[i].Cooltime - 1;
				IllumiListObj[i].transform.FindChild("Cooltime").gameObject.SetActive(true);
				IllumiListObj[i].transform.FindChild("Cooltime").FindChild("Time_Label").GetComponent<UILabel>().text =
					string.Format("{0} {1}", Illuminati[i].CooltimeNow, TextData[2]);
			}
			else
			{
				IllumiListObj[i].transform.FindChild("Cooltime").gameObject.SetActive(false);
			}
		}
	}

	// 일루미 투자

	public void Illumi_Invest(GameObject IllumiBox)
	{
		// The box must carry an IllumiID_Label child holding a whole number, since the index is
		// parsed from its text.
		int index = Convert.ToInt32(IllumiBox.transform.FindChild("IllumiID_Label").GetComponent<UILabel>().text);

		// Investment is capped at HouseMaxNum per entry and needs TotalMoney of at least
		// InvestMoney; each failure shows its own system message.
		if (Illuminati[index].InvestNum < gamedata.HouseMaxNum)
		{
			if (gamedata.TotalMoney >= Illuminati[index].InvestMoney)
			{
				SoundEffect_Select(6);
				Illuminati[index].InvestNum++;
				gamedata.TotalMoney -= Illuminati[index].InvestMoney;
				// Halving shortens a running countdown, and from the idle value it starts one:
				// Cooltime 60 at rest becomes 30, which Illumi_Cooltime then counts down.
				Illuminati[index].CooltimeNow = Illuminati[index].CooltimeNow / 2;

				IllumiList_Info();
				// When the info panel is open, this call takes Illumi_Panel's closing branch,
				// hiding the panel and setting TimeScaleFactor back to 1.
				if (IllumiInfo_Panel.activeSelf == true)
				{
					Illumi_Panel(IllumiInfo_Panel);
				}
				
				
				Illumi_Invest_Result(index);
			}
			else
			{
				SystemMessage(TextData[4939]);
			}
		}
		else
		{
			SystemMessage(TextData[4940]);
		}
	}
	// 일루미 투자 어필
	private void Illumi_Invest_Result(int index)
	{
		// Only one result panel is shown at a time, so the attack result is hidden first.
		Illumi_AttackResult_Paenl.SetActive(false);
		Illumi_Invest_Result_Panel.SetActive(true);
		// Resetting before Play restarts the fade from its first frame even if an earlier invest
		// result is still fading.
		Illumi_Invest_Result_Panel.GetComponent<TweenAlpha>().ResetToBeginning();
		Illumi_Invest_Result_Panel.GetComponent<TweenAlpha>().Play(true);

		Illumi_Invest_Result_Panel.transform.FindChild("Content").FindChild("Image").GetComponent<UISprite>().
			spriteName = "illuminati_" + index;

		Illumi_Invest_Result_Panel.transform.FindChild("Content").FindChild("Title_Label").GetComponent<UILabel>().text =
			string.Format("{0}", Illuminati[index].Name);

		// InvestNum was already incremented by the caller, so this reports the total income after
		// the new investment.
		Illumi_Invest_Result_Panel.transform.FindChild("Content").FindChild("Content_Label_1").GetComponent<UILabel>().text =
			string.Format("{0} {1}{2}", TextData[4941], goldPrintString(Illuminati[index].InvestNum * Illuminati[index].GetGold), "t");

		Illumi_Invest_Result_Panel.transform.FindChild("Content").FindChild("Content_Label_2").GetComponent<UILabel>().text =
			string.Format("{0}{1}{2}\n{3} {4}{5}", TextData[4], moneyPrintString(Illuminati[index].InvestMoney), TextData[4942], TextData[4915],
			goldPrintString(Illuminati[index].GetGold), TextData[4943]);
	}

	private void Illumi_Event()
	{
		// While the offer button is showing, each call has a one-in-three chance to hide it, since
		// the integer Random.Range excludes its upper bound of 4.
		if (MainPanelObj.transform.FindChild("Auction").FindChild("Illumi_Btn").gameObject.activeSelf == true)
		{

			int hide = UnityEngine.Random.Range(1, 4);
			if (hide == 1)
			{
				MainPanelObj.transform.FindChild("Auction").FindChild("Illumi_Btn").gameObject.SetActive(false);
			}
		}
		else
		{
			// While hidden, each call has a one-in-33 chance to pick the first entry in index
			// order that is open and below 100 percent; if none qualifies, the button stays
			// hidden.
			int rate = UnityEngine.Random.Range(1, 34);
			if (rate == 1)
			{
				for (int i = 1; i <= IllumiMax; i++)
				{
					if (Illuminati[i].Open == 1 && Illuminati[i].LeveragePercent < 100)
					{
						SoundEffect_Select(15);
						MainPanelObj.transform.FindChild("Auction").FindChild("Illumi_Btn").gameObject.SetActive(true);

						MainPanelObj.transform.FindChild("Auction").FindChild("Illumi_Btn").FindChild("Title_Label").GetComponent<UILabel>().text =
							string.Format("{0}", TextData[4948]);

						MainPanelObj.transform.FindChild("Auction").FindChild("Illumi_Btn").FindChild("Name_Label").GetComponent<UILabel>().text =
							string.Format("{0}", Illuminati[i].Name);

						// The shown price, twice LeveragePercentGold, matches what
						// Illumi_Event_Btn charges.
						MainPanelObj.transform.FindChild("Auction").FindChild("Illumi_Btn").FindChild("Price_Label").GetComponent<UILabel>().text =
							string.Format("{0} {1}", goldPrintString(Illuminati[i].LeveragePercentGold * 2), "t");

						// Storing the entry index here lets Illumi_Event_Btn read it back when the
						// button is pressed.
						MainPanelObj.transform.FindChild("Auction").FindChild("Illumi_Btn").FindChild("Index").GetComponent<UILabel>().text =
							string.Format("{0}", i);

						return;
					}
				}

			}

		}
	}

	public void Illumi_Event_Btn(GameObject EventObj)
	{
		int index = Convert.ToInt32(EventObj.transform.FindChild(string.Empty).FindChild("Index").GetComponent<UILabel>().text);

		if (Illuminati[index].LeveragePercent < 100)
		{
			// Pays twice LeveragePercentGold from gamedata.gold for a fixed gain of 4 percent.
			if (gamedata.gold >= Illuminati[index].LeveragePercentGold * 2)
			{
				gamedata.gold -= Illuminati[index].LeveragePercentGold * 2;

				Illuminati[index].LeveragePercent = Illuminati[index].LeveragePercent + 4;
				// The percentage is clamped: 98 plus 4 gives 102, which is stored as 100, and the
				// completion panel is shown in place of the attack result.
				if (Illuminati[index].LeveragePercent >= 100)
				{
					Illuminati[index].LeveragePercent = 100;
					Illumi_Complete(index);
				}
				else
				{
					Illumi_AttackResult(index, 4);
				}
				// Cooltime - 1 starts a fresh countdown for Illumi_Cooltime to step down.
				Illuminati[index].CooltimeNow = Illuminati[index].Cooltime - 1;
				IllumiList_Info();
				if (IllumiInfo_Panel.activeSelf == true)
				{
					Illumi_Panel(IllumiInfo_Panel);
				}
				EventObj.SetActive(false);
			}
			else
			{
				SystemMessage(TextData[4919]);
			}
		}
		else
		{
			// An entry already at 100 percent cannot rise further, so the button is hidden and a
			// message shown without charging gold.
			EventObj.SetActive(false);
			SystemMessage(TextData[4944]);
		}
	}
	#endregion

	#region 명상실

	public void SpeedUpMeditation()
	{
		// Needs 2 gems to reach confirm dialog 3; otherwise a message is shown and dialog 7 is
		// offered only when the rewardedVideo placement is ready.
		if (gamedata.gem >= 2)
			Confirm_Btn3(3);
		else
		{
			SystemMessage(TextData[3738]);
			if (Advertisement.IsReady("rewardedVideo"))
				Confirm_Btn2(7);
		}
	}
	#endregion

	#region 지하투기장
	public void Alba_Btn()
	{
		// Follows the SpeedUpMeditation pattern with a 1-gem threshold and confirm dialog 1.
		if (gamedata.gem >= 1)
			Confirm_Btn3(1);
		else
		{
			SystemMessage(TextData[3738]);
			if (Advertisement.IsReady("rewardedVideo"))
				Confirm_Btn2(7);
		}
	}
	#endregion

	public void GemGet_Btn()
	{
		// Works only when UpgradeAddGem or gamedata.UpAdd is 1 and GemGetCoolTime has run out;
		// every other case opens confirm dialog 6.
		if (UpgradeAddGem == 1 || gamedata.UpAdd == 1)
		{
			if (GemGetCoolTime <= 0)
			{
				int gem = 1;

				// rand runs from 1 to 100, giving 1, 2 or 3 gems at 22 percent each, 4 gems at 19
				// percent and 5 gems at 15 percent.
				int rand = UnityEngine.Random.Range(1, 100 + 1);
				if (rand >= 1 && rand <= 22)
				{
					gem = 1;
				}
				if (rand >= 23 && rand <= 44)
				{
					gem = 2;
				}
				if (rand >= 45 && rand <= 66)
				{
					gem = 3;
				}
				if (rand >= 67 && rand <= 85)
				{
					gem = 4;
				}
				if (rand >= 86 && rand <= 100)
				{
					gem = 5;
				}

				gamedata.gem = gamedata.gem + gem;

				SystemMessage(gem + TextData[3714]);

				Tab4_Panel.transform.FindChild("AddGrid").FindChild("Gem_Label").GetComponent<UILabel>().text =
					string.Format("{0} {1}", gamedata.gem, TextData[8]);
				GemText.text = string.Format("{0} {1}", gamedata.gem, TextData[8]);

				// Each claim lengthens the next cooldown by one: the first claim sets 361, the
				// second 362, and so on.
				GemGetCoolTimePlus = GemGetCoolTimePlus + 1;
				GemGetCoolTime = 360 + GemGetCoolTimePlus;
				Tab4_Panel.transform.FindChild("AddGrid").FindChild("GemBox").FindChild("Add_Cool").gameObject.SetActive(true);
				if (Tab4_Panel.activeSelf)
				{
					TabButton_4();
				}

				// Only the top result of 5 gems is sent to WebDataManager.SavePayment.
				if (gem == 5)
				{
					Singleton<WebDataManager>.Instance.SavePayment(authkey, gem, WebDataManager.PaymentType.TRY_BUY, WebDataManager.CashType.BUY_CASH, OnSavePaymentDateComplete);
				}
			}
			else
			{
				Confirm_Btn2(6);
			}
		}
		else
		{
			Confirm_Btn2(6);
		}
	}

	public void Advertise()
	{
		// With at least 1 gem this opens confirm dialog 2; otherwise it falls back like the other
		// gem buttons, offering dialog 7 when the rewardedVideo ad is ready.
		if (gamedata.gem >= 1)
			Confirm_Btn3(2);
		else
		{
			SystemMessage(TextData[3738]);
			if (Advertisement.IsReady("rewardedVideo"))
				Confirm_Btn2(7);
		}
	}

	public void HousePurchase(GameObject houseBox)
	{
		// Toggles the house panel: the tab 1 panel is hidden while it is open, and TimeScaleFactor
		// stays 0 until it closes.
		if (House_Panel.activeInHierarchy == false)
		{
			Tab1_Panel.SetActive(false);

			SoundEffect_Select(12);

			TimeScaleFactor = 0;

			House_Panel.SetActive(true);
			House_Panel.GetComponent<TweenScale>().ResetToBeginning();
			House_Panel.GetComponent<TweenScale>().Play(true);
			// The box name is kept on House_Panel.name because the closing branch needs it to find
			// the matching HouseMini image; it must also parse as an integer index into house.
			House_Panel.name = houseBox.name;
			HousePanelInfo(house[Convert.ToInt32(houseBox.name)]);
		}
		else if (House_Panel.activeInHierarchy == true)
		{
			SoundEffect_Select(12);

			TimeScaleFactor = 1;
			var deActiveHouseMini = GameObject.Find("HouseMini_Image_" + House_Panel.name);
			// The matching mini image gets alpha 0 when the panel closes.
			deActiveHouseMini.GetComponent<UISprite>().alpha = 0;

			House_Panel.SetActive(false);
			Tab1_Panel.SetActive(true);
		}
	}
}
