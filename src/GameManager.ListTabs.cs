/*
 * Builds the Tab5 summary of the player's holdings and opens or closes the company, country and
 * Illuminati list panels, then refreshes the Illuminati markers on the mini world map. Each
 * panel's own activeSelf flag is the only record of whether it is open, except the country region,
 * which is also kept in CountryTabSelect. Each toggle method first calls the handler of every
 * other list or tab that is active, and only then flips its own panel. InfoPanel reads the city,
 * house, company, item and npc data without changing any of it and writes only label text and icon
 * visibility. The two map methods walk Illuminati entries 1 to IllumiMax and pick what to show
 * from their leverage, Open, InvestNum and GetGold values.
 */
using UnityEngine;

using JsonFx.Json;

using System;

using UnityEngine.UI;
using UnityEngine.Purchasing;
using Random = UnityEngine.Random;

public partial class GameManager : Nas.EventHandler, IStoreListener
{
    /// <summary>
    /// Recomputes every Tab5 InfoBox value on each call, so it must run after any change to cities,
    /// houses, companies, items, money or secretaries for the panel to stay current.
    /// </summary>
    private void InfoPanel ()
    {
        // Counts only countries whose bought land, after truncation, reaches 100 percent of their
        // total land.
        int heldCountries = 0;
        for (int i = 1; i <= CountryMax; i++)
        {
            // Each country owns the six consecutive cities 6i-5 to 6i, so country 2 covers cities
            // 7 to 12, and the city array needs at least 6 * CountryMax + 1 entries.
            int countryLand = (city [6 * i - 5].CityLand + city [6 * i - 4].CityLand + city [6 * i - 3].CityLand + city [6 * i - 2].CityLand + city [6 * i - 1].CityLand + city [6 * i].CityLand);
            // CityLandBuy acts as a percentage of that city's land: a city of 200 land with
            // CityLandBuy 50 adds 100. The six parts are summed as doubles and truncated to int
            // only once, at the end.
            int ownedLand = (int)(city [6 * i - 5].CityLand * city [6 * i - 5].CityLandBuy * 0.01
                + city [6 * i - 4].CityLand * city [6 * i - 4].CityLandBuy * 0.01
                + city [6 * i - 3].CityLand * city [6 * i - 3].CityLandBuy * 0.01
                + city [6 * i - 2].CityLand * city [6 * i - 2].CityLandBuy * 0.01
                + city [6 * i - 1].CityLand * city [6 * i - 1].CityLandBuy * 0.01
                + city [6 * i].CityLand * city [6 * i].CityLandBuy * 0.01);
            
            // Truncation means 599 owned of 600 gives 99.83, stored as 99, so that country is not
            // counted.
            int ownedPercent = (int)(((double)ownedLand / countryLand) * 100);
            
            // A country counts only when every unit of its land is bought, since truncation never
            // rounds up to 100.
            if (ownedPercent >= 100)
            {
                heldCountries ++;
            }
            
        }

        // Net asset total: house stock value, plus fully acquired companies, plus cash, minus the
        // loan.
        decimal estate = 0;
        int bonus = 0;
        // Houses are read from index 1 to HouseMax; index 0 is never read.
        for (int j = 1; j <= HouseMax; j++)
        {
            estate += house[j].Num * house[j].Price;
            // HouseEmpty values are summed with their signs, so negative entries offset positive
            // ones before the clamp below.
            bonus += house [j].HouseEmpty;
        }

        // Only companies with MAPer at 100 or more add their TotalPrice; a partly acquired company
        // adds nothing.
        for (int k = 1; k <= CompanyMax; k++)
        {
            if (company[k].MAPer >= 100)
            {
                estate += company [k].TotalPrice;
            }
        }
        
        // Example: houses 3 x 1000 = 3000, plus one acquired company at 5000, with Loan 2000 and
        // TotalMoney 1000, gives 3000 + 5000 - 2000 + 1000 = 7000.
        estate = estate - gamedata.Loan + gamedata.TotalMoney;
        
        // The clamp runs after the whole sum, so totals of 3 and -5 give -2, which shows as 0.
        if (bonus < 0) {
            bonus = 0;
        }
        
        // Sum of itemNum * itemPrice over the fixed item range, shown as the item value.
        decimal itemValue = 0;
        // The item table is read at fixed indices 1 to 68, so the item array needs at least 69
        // entries.
        for (int m = 1; m <= 68; m++)
        {
            itemValue += item [m].itemNum * item [m].itemPrice;
        }
        
        // Each label lookup walks Tab5_Panel, InfoGrid, InfoBox by name, so renaming any of these
        // objects in the scene breaks every line below. TextData[4] is the fixed text placed
        // before every money amount shown here.
        Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("TotalCountry_Label").GetComponent<UILabel> ().text = string.Format ("{0} {1}", heldCountries, this.TextData [20]);
        Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("TotalAsset_Label").GetComponent<UILabel> ().text = string.Format ("{0} {1}", this.TextData [4], this.moneyPrintString (estate));
        Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("TotalMoney_Label").GetComponent<UILabel> ().text = string.Format ("{0} {1}", this.TextData [4], this.moneyPrintString (gamedata.TotalMoney));
        Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("LoanMoney_Label").GetComponent<UILabel> ().text = string.Format ("{0} {1}", this.TextData [4], this.moneyPrintString (gamedata.Loan));
        // The [FF0000] tag is NGUI colour markup, so the bracketed bonus part is drawn in red; the
        // bonus is the clamped HouseEmpty total from above.
        Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("MonthMoneyText_Label").GetComponent<UILabel> ().text = string.Format ("{0} {1}{2} {3}{4}{5}",
                                                                                                                                                            new object[] {
                                                                                                                                                                this.TextData [826],
                                                                                                                                                                "[FF0000](",
                                                                                                                                                                this.TextData [15],
                                                                                                                                                                bonus,
                                                                                                                                                                this.TextData [11],
                                                                                                                                                                ")"
                                                                                                                                                            });
        // Shows monthly income net of the monthly loan payment, not the gross MonthMoney.
        Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("MonthMoney_Label").GetComponent<UILabel> ().text = string.Format ("{0} {1}", this.TextData [4], this.moneyPrintString (gamedata.MonthMoney - gamedata.LoanMonthPay));
        Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("Item_Label").GetComponent<UILabel> ().text = string.Format ("{0} {1}", this.TextData [4], this.moneyPrintString (itemValue));
        Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("Donation_Label").GetComponent<UILabel> ().text = string.Format ("{0} {1}", this.TextData [4], this.moneyPrintString (gamedata.Donation));
        // ResetHouseBonus is shown as stored, not derived from the houses summed above.
        Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("BonusEstate_Label").GetComponent<UILabel> ().text = string.Format ("{0} {1}", gamedata.ResetHouseBonus, this.TextData [11]);
        // Gold is formatted by goldPrintString and always followed by a literal "t".
        Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("Gold_Label").GetComponent<UILabel> ().text = string.Format ("{0}{1}", this.goldPrintString (gamedata.gold), "t");
        Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("GoldMonthText_Label").GetComponent<UILabel> ().text = string.Format ("{0}", this.TextData [4946]);
        Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("GoldMonth_Label").GetComponent<UILabel> ().text = string.Format ("{0}", this.MonthGold ());
        // Each hired secretary adds its monthPay here and turns its icon on; every secretary not
        // hired has its icon turned off, so stale icons from an earlier call are cleared.
        decimal secretaryPay = 0;
        // The npc fields map to icon slots in a fixed order that does not follow their numbers:
        // npc_1 to Secretary_1, npc_3 to Secretary_2, and so on to npc_29 to Secretary_15. Only
        // secretary == 1 counts as hired.
        if (this.npc_1.secretary == 1) {
            secretaryPay += this.npc_1.monthPay;
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_1").gameObject.SetActive (true);
        } else {
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_1").gameObject.SetActive (false);
        }
        if (this.npc_3.secretary == 1) {
            secretaryPay += this.npc_3.monthPay;
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_2").gameObject.SetActive (true);
        } else {
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_2").gameObject.SetActive (false);
        }
        if (this.npc_4.secretary == 1) {
            secretaryPay += this.npc_4.monthPay;
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_3").gameObject.SetActive (true);
        } else {
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_3").gameObject.SetActive (false);
        }
        if (this.npc_9.secretary == 1) {
            secretaryPay += this.npc_9.monthPay;
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_4").gameObject.SetActive (true);
        } else {
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_4").gameObject.SetActive (false);
        }
        if (this.npc_12.secretary == 1) {
            secretaryPay += this.npc_12.monthPay;
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_5").gameObject.SetActive (true);
        } else {
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_5").gameObject.SetActive (false);
        }
        if (this.npc_13.secretary == 1) {
            secretaryPay += this.npc_13.monthPay;
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_6").gameObject.SetActive (true);
        } else {
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_6").gameObject.SetActive (false);
        }
        if (this.npc_5.secretary == 1) {
            secretaryPay += this.npc_5.monthPay;
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_7").gameObject.SetActive (true);
        } else {
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_7").gameObject.SetActive (false);
        }
        if (this.npc_11.secretary == 1) {
            secretaryPay += this.npc_11.monthPay;
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_8").gameObject.SetActive (true);
        } else {
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_8").gameObject.SetActive (false);
        }
        if (this.npc_96.secretary == 1) {
            secretaryPay += this.npc_96.monthPay;
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_9").gameObject.SetActive (true);
        } else {
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_9").gameObject.SetActive (false);
        }
        if (this.npc_8.secretary == 1) {
            secretaryPay += this.npc_8.monthPay;
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_10").gameObject.SetActive (true);
        } else {
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_10").gameObject.SetActive (false);
        }
        if (this.npc_23.secretary == 1) {
            secretaryPay += this.npc_23.monthPay;
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_11").gameObject.SetActive (true);
        } else {
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_11").gameObject.SetActive (false);
        }
        if (this.npc_25.secretary == 1) {
            secretaryPay += this.npc_25.monthPay;
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_12").gameObject.SetActive (true);
        } else {
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_12").gameObject.SetActive (false);
        }
        if (this.npc_27.secretary == 1) {
            secretaryPay += this.npc_27.monthPay;
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_13").gameObject.SetActive (true);
        } else {
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_13").gameObject.SetActive (false);
        }
        if (this.npc_28.secretary == 1) {
            secretaryPay += this.npc_28.monthPay;
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_14").gameObject.SetActive (true);
        } else {
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_14").gameObject.SetActive (false);
        }
        if (this.npc_29.secretary == 1) {
            secretaryPay += this.npc_29.monthPay;
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_15").gameObject.SetActive (true);
        } else {
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").FindChild ("Secretary_15").gameObject.SetActive (false);
        }
        // The grid is repositioned after all fifteen icons have been set, so its layout reflects
        // their final visibility.
        Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryIcon_Group").GetComponent<UIGrid> ().Reposition ();
        // The pay label is shown only for a total of at least 1; with no secretaries, or a total
        // below 1, it is hidden.
        if (secretaryPay >= 1) {
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryPay_Label").gameObject.SetActive (true);
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryPay_Label").GetComponent<UILabel> ().text = string.Format ("{0}{1} {2} {3}{4}",
                                                                                                                                      "(",
                                                                                                                                      this.TextData [827],
                                                                                                                                      this.TextData [4],
                                                                                                                                      this.moneyPrintString (secretaryPay),
                                                                                                                                      ")");
        } else {
            Tab5_Panel.transform.FindChild ("InfoGrid").FindChild ("InfoBox").FindChild ("SecretaryPay_Label").gameObject.SetActive (false);
        }
    }
    /// <summary>
    /// Toggles the company list. Opening closes nothing by itself: it calls the handler of each
    /// other tab or list that is active first, then shows the company panel, background and
    /// highlighted button.
    /// </summary>
    public void CompanyTab ()
    {
        // The checks run in a fixed order before this panel's own state is read, so the final
        // branch sees this panel's state after the others have been dealt with.
        if (this.Tab1_Panel.activeSelf) {
            this.TabButton_1 ();
        }
        // Tab2 counts as open when its main panel or any of the three ItemTab panels is active,
        // and one TabButton_2 call handles all four.
        if (this.Tab2_Panel.activeSelf || this.ItemTab2_Panel.activeSelf || this.ItemTab3_Panel.activeSelf || this.ItemTab4_Panel.activeSelf) {
            this.TabButton_2 ();
        }
        if (this.Tab3_Panel.activeSelf) {
            this.TabButton_3 ();
        }
        if (this.Tab4_Panel.activeSelf) {
            this.TabButton_4 ();
        }
        if (this.Tab5_Panel.activeSelf) {
            this.TabButton_5 ();
        }
        if (this.CountrySubTabList.activeSelf) {
            this.CountryTab ();
        }
        if (this.IllumiListTab_Panel.activeSelf) {
            this.IllumiTab ();
        }
        // The company panel's own activeSelf decides whether this call opens or closes it.
        if (!this.CompanyTab_Panel.activeSelf) {
            this.SoundEffect_Select (10);
            this.CompanyList_BG.SetActive (true);
            this.CompanyTab_Panel.SetActive (true);

            // Tab4_Button's normal sprite marks the company list as open; the closing branch sets
            // it back.
            this.Tab4_Button.normalSprite = "Button_JinBlue";

            this.ItemTabButtonList.SetActive (false);
            // ResetToBeginning before Play(true) restarts the background fade from its start on
            // each opening, even if an earlier fade had not finished.
            this.CompanyList_BG.GetComponent<TweenAlpha> ().ResetToBeginning ();
            this.CompanyList_BG.GetComponent<TweenAlpha> ().Play (true);

            // Only the string "Japanese" selects the _J logo labels for list entries 2 and 15; any
            // other language shows the plain labels. Both variants are set on each opening, so
            // switching language takes effect the next time the list opens.
            if (this.sysLanguage == "Japanese") {
                this.CompanyListObj [2].transform.FindChild ("CompanyLogo").FindChild ("CompanyLogo_Label_2").gameObject.SetActive (false);
                this.CompanyListObj [2].transform.FindChild ("CompanyLogo").FindChild ("CompanyLogo_Label_2_J").gameObject.SetActive (true);
                this.CompanyListObj [15].transform.FindChild ("CompanyLogo").FindChild ("CompanyLogo_Label_15").gameObject.SetActive (false);
                this.CompanyListObj [15].transform.FindChild ("CompanyLogo").FindChild ("CompanyLogo_Label_15_J").gameObject.SetActive (true);
            } else {
                this.CompanyListObj [2].transform.FindChild ("CompanyLogo").FindChild ("CompanyLogo_Label_2").gameObject.SetActive (true);
                this.CompanyListObj [2].transform.FindChild ("CompanyLogo").FindChild ("CompanyLogo_Label_2_J").gameObject.SetActive (false);
                this.CompanyListObj [15].transform.FindChild ("CompanyLogo").FindChild ("CompanyLogo_Label_15").gameObject.SetActive (true);
                this.CompanyListObj [15].transform.FindChild ("CompanyLogo").FindChild ("CompanyLogo_Label_15_J").gameObject.SetActive (false);
            }

        } else if (this.CompanyTab_Panel.activeSelf) {
            // Closing hides only the background and the panel; the item tab button list hidden on
            // opening is not shown again here.
            this.SoundEffect_Select (10);
            this.CompanyList_BG.SetActive (false);
            this.CompanyTab_Panel.SetActive (false);
            this.Tab4_Button.normalSprite = "Button_Blue";
        }
    }
    /// <summary>
    /// Toggles the country list with its four region sub-tabs. Like CompanyTab, it first calls the
    /// handlers of the other open tabs and lists, then opens or closes its own.
    /// </summary>
    public void CountryTab ()
    {
        if (this.Tab1_Panel.activeSelf) {
            this.TabButton_1 ();
        }
        if (this.Tab2_Panel.activeSelf || this.ItemTab2_Panel.activeSelf || this.ItemTab3_Panel.activeSelf || this.ItemTab4_Panel.activeSelf) {
            this.TabButton_2 ();
        }
        if (this.Tab3_Panel.activeSelf) {
            this.TabButton_3 ();
        }
        if (this.Tab4_Panel.activeSelf) {
            this.TabButton_4 ();
        }
        if (this.Tab5_Panel.activeSelf) {
            this.TabButton_5 ();
        }
        if (this.CompanyTab_Panel.activeSelf) {
            this.CompanyTab ();
        }
        if (this.IllumiListTab_Panel.activeSelf) {
            this.IllumiTab ();
        }
        // On opening, the region shown is the one saved in CountryTabSelect, so the list reopens
        // on the last region chosen.
        if (!this.CountrySubTabList.activeSelf) {
            this.SoundEffect_Select (10);
            this.CountryList_BG.SetActive (true);

            // All four region buttons are reset to white before the selected one is dimmed, so
            // only one button is ever grey after opening.
            this.CountrySubTabList.transform.FindChild ("CountryTabButton_1").GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1);
            this.CountrySubTabList.transform.FindChild ("CountryTabButton_2").GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1);
            this.CountrySubTabList.transform.FindChild ("CountryTabButton_3").GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1);
            this.CountrySubTabList.transform.FindChild ("CountryTabButton_4").GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1);

            // 0 is Asia, 1 Europe, 2 America and 3 Africa. Any other value shows no region panel
            // and dims no button.
            if (this.CountryTabSelect == 0) {
                // For Asia and Europe only that panel is switched on. The other region panels are
                // expected to be off already, because the closing branch hides all four.
                CountryTabAsia_Panel.SetActive (true);
                this.CountrySubTabList.transform.FindChild ("CountryTabButton_1").GetComponent<UIButton> ().defaultColor = new Color (0.7f, 0.7f, 0.7f);
            } else if (this.CountryTabSelect == 1) {
                CountryTabEurope_Panel.SetActive (true);
                this.CountrySubTabList.transform.FindChild ("CountryTabButton_2").GetComponent<UIButton> ().defaultColor = new Color (0.7f, 0.7f, 0.7f);
            } else if (this.CountryTabSelect == 2) {
                // America and Africa go through their own tab methods, which switch off the other
                // region panels and also play the sound and restart the fade themselves.
                this.CountryAmerica_Tab ();
                this.CountrySubTabList.transform.FindChild ("CountryTabButton_3").GetComponent<UIButton> ().defaultColor = new Color (0.7f, 0.7f, 0.7f);
            } else if (this.CountryTabSelect == 3) {
                this.CountryAfrica_Tab ();
                this.CountrySubTabList.transform.FindChild ("CountryTabButton_4").GetComponent<UIButton> ().defaultColor = new Color (0.7f, 0.7f, 0.7f);
            }
            // The highlight sprite and the sub-tab list are set after the region choice, and the
            // item tab button list is hidden while the country list is open.
            this.CountryTab_Button.normalSprite = "Button_JinBlue";
            this.CountrySubTabList.SetActive (true);

            this.ItemTabButtonList.SetActive (false);
            this.CountryList_BG.GetComponent<TweenAlpha> ().ResetToBeginning ();
            this.CountryList_BG.GetComponent<TweenAlpha> ().Play (true);

        } else if (this.CountrySubTabList.activeSelf) {
            // Closing hides all four region panels as well as the list, so the next opening starts
            // from a state where no region is shown.
            this.SoundEffect_Select (10);
            this.CountryList_BG.SetActive (false);
            this.CountryTabAsia_Panel.SetActive (false);
            this.CountryTabEurope_Panel.SetActive (false);
            this.CountryTabAmerica_Panel.SetActive (false);
            this.CountryTabAfrica_Panel.SetActive (false);
            this.CountrySubTabList.SetActive (false);
            this.CountryTab_Button.normalSprite = "Button_Blue";

        }
    }
    /// <summary>
    /// Selects Asia. CountryTabSelect is saved before the check, so the choice is remembered even
    /// when the panel is already open.
    /// </summary>
    public void CountryAsia_Tab ()
    {
        // Saved here so that CountryTab shows this region the next time the list opens.
        this.CountryTabSelect = 0;
        // When the panel is hidden it is switched on, the other three are switched off, and its
        // button is dimmed to 0.7 grey while the others return to white.
        if (!this.CountryTabAsia_Panel.activeSelf) {
            this.SoundEffect_Select (10);
            this.CountryList_BG.SetActive (true);
            this.CountryTabAsia_Panel.SetActive (true);
            this.CountryTabEurope_Panel.SetActive (false);
            this.CountryTabAmerica_Panel.SetActive (false);
            this.CountryTabAfrica_Panel.SetActive (false);

            this.CountrySubTabList.transform.FindChild ("CountryTabButton_1").GetComponent<UIButton> ().defaultColor = new Color (0.7f, 0.7f, 0.7f);
            this.CountrySubTabList.transform.FindChild ("CountryTabButton_2").GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1);
            this.CountrySubTabList.transform.FindChild ("CountryTabButton_3").GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1);
            this.CountrySubTabList.transform.FindChild ("CountryTabButton_4").GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1);
            this.CountryList_BG.GetComponent<TweenAlpha> ().ResetToBeginning ();
            this.CountryList_BG.GetComponent<TweenAlpha> ().Play (true);
        } else if (this.CountryTabAsia_Panel.activeSelf) {
            // When Asia is already shown, the call only replays the sound and restarts the
            // background fade; no panels or colours change.
            this.SoundEffect_Select (10);
            this.CountryList_BG.GetComponent<TweenAlpha> ().ResetToBeginning ();
            this.CountryList_BG.GetComponent<TweenAlpha> ().Play (true);
        }
    }
    /// <summary>
    /// Selects Europe (CountryTabSelect 1) the same way as CountryAsia_Tab, dimming
    /// CountryTabButton_2.
    /// </summary>
    public void CountryEurope_Tab ()
    {
        this.CountryTabSelect = 1;
        if (!this.CountryTabEurope_Panel.activeSelf) {
            this.SoundEffect_Select (10);
            this.CountryList_BG.SetActive (true);
            this.CountryTabAsia_Panel.SetActive (false);
            this.CountryTabEurope_Panel.SetActive (true);
            this.CountryTabAmerica_Panel.SetActive (false);
            this.CountryTabAfrica_Panel.SetActive (false);
            this.CountrySubTabList.transform.FindChild ("CountryTabButton_1").GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1);
            this.CountrySubTabList.transform.FindChild ("CountryTabButton_2").GetComponent<UIButton> ().defaultColor = new Color (0.7f, 0.7f, 0.7f);
            this.CountrySubTabList.transform.FindChild ("CountryTabButton_3").GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1);
            this.CountrySubTabList.transform.FindChild ("CountryTabButton_4").GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1);
            this.CountryList_BG.GetComponent<TweenAlpha> ().ResetToBeginning ();
            this.CountryList_BG.GetComponent<TweenAlpha> ().Play (true);
        } else if (this.CountryTabEurope_Panel.activeSelf) {
            this.SoundEffect_Select (10);
            this.CountryList_BG.GetComponent<TweenAlpha> ().ResetToBeginning ();
            this.CountryList_BG.GetComponent<TweenAlpha> ().Play (true);
        }
    }
    /// <summary>
    /// Selects America (CountryTabSelect 2), dimming CountryTabButton_3. CountryTab also calls this
    /// when reopening on America.
    /// </summary>
    public void CountryAmerica_Tab ()
    {
        this.CountryTabSelect = 2;
        if (!this.CountryTabAmerica_Panel.activeSelf) {
            this.SoundEffect_Select (10);
            this.CountryList_BG.SetActive (true);
            this.CountryTabAsia_Panel.SetActive (false);
            this.CountryTabEurope_Panel.SetActive (false);
            this.CountryTabAmerica_Panel.SetActive (true);
            this.CountryTabAfrica_Panel.SetActive (false);
            this.CountrySubTabList.transform.FindChild ("CountryTabButton_1").GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1);
            this.CountrySubTabList.transform.FindChild ("CountryTabButton_2").GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1);
            this.CountrySubTabList.transform.FindChild ("CountryTabButton_3").GetComponent<UIButton> ().defaultColor = new Color (0.7f, 0.7f, 0.7f);
            this.CountrySubTabList.transform.FindChild ("CountryTabButton_4").GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1);
            this.CountryList_BG.GetComponent<TweenAlpha> ().ResetToBeginning ();
            this.CountryList_BG.GetComponent<TweenAlpha> ().Play (true);
        } else if (this.CountryTabAmerica_Panel.activeSelf) {
            this.SoundEffect_Select (10);
            this.CountryList_BG.GetComponent<TweenAlpha> ().ResetToBeginning ();
            this.CountryList_BG.GetComponent<TweenAlpha> ().Play (true);
        }
    }
    /// <summary>
    /// Selects Africa (CountryTabSelect 3), dimming CountryTabButton_4. CountryTab also calls this
    /// when reopening on Africa.
    /// </summary>
    public void CountryAfrica_Tab ()
    {
        this.CountryTabSelect = 3;
        if (!this.CountryTabAfrica_Panel.activeSelf) {
            this.SoundEffect_Select (10);
            this.CountryList_BG.SetActive (true);
            this.CountryTabAsia_Panel.SetActive (false);
            this.CountryTabEurope_Panel.SetActive (false);
            this.CountryTabAmerica_Panel.SetActive (false);
            this.CountryTabAfrica_Panel.SetActive (true);
            this.CountrySubTabList.transform.FindChild ("CountryTabButton_1").GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1);
            this.CountrySubTabList.transform.FindChild ("CountryTabButton_2").GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1);
            this.CountrySubTabList.transform.FindChild ("CountryTabButton_3").GetComponent<UIButton> ().defaultColor = new Color (1, 1, 1);
            this.CountrySubTabList.transform.FindChild ("CountryTabButton_4").GetComponent<UIButton> ().defaultColor = new Color (0.7f, 0.7f, 0.7f);
            this.CountryList_BG.GetComponent<TweenAlpha> ().ResetToBeginning ();
            this.CountryList_BG.GetComponent<TweenAlpha> ().Play (true);
        } else if (this.CountryTabAfrica_Panel.activeSelf) {
            this.SoundEffect_Select (10);
            this.CountryList_BG.GetComponent<TweenAlpha> ().ResetToBeginning ();
            this.CountryList_BG.GetComponent<TweenAlpha> ().Play (true);
        }
    }
    /// <summary>
    /// Toggles the Illuminati list, calling the handlers of the other open tabs and lists first, in
    /// the same way as CompanyTab and CountryTab.
    /// </summary>
    private void IllumiTab ()
    {
        if (this.Tab1_Panel.activeSelf) {
            this.TabButton_1 ();
        }
        if (this.Tab2_Panel.activeSelf || this.ItemTab2_Panel.activeSelf || this.ItemTab3_Panel.activeSelf || this.ItemTab4_Panel.activeSelf) {
            this.TabButton_2 ();
        }
        if (this.Tab3_Panel.activeSelf) {
            this.TabButton_3 ();
        }
        if (this.Tab4_Panel.activeSelf) {
            this.TabButton_4 ();
        }
        if (this.Tab5_Panel.activeSelf) {
            this.TabButton_5 ();
        }
        if (this.CompanyTab_Panel.activeSelf) {
            this.CompanyTab ();
        }
        if (this.CountrySubTabList.activeSelf) {
            this.CountryTab ();
        }
        // Opening always starts on the list itself: the attack result, complete and invest result
        // panels are hidden, so none of them is left showing from an earlier visit.
        if (!this.IllumiListTab_Panel.activeSelf) {
            this.SoundEffect_Select (10);
            this.IllumiList_BG.SetActive (true);
            this.IllumiListTab_Panel.SetActive (true);
            this.Illumi_AttackResult_Paenl.SetActive (false);
            this.Illumi_Complete_Panel.SetActive (false);
            this.Illumi_Invest_Result_Panel.SetActive (false);

            this.ItemTabButtonList.SetActive (false);
            this.IllumiList_BG.GetComponent<TweenAlpha> ().ResetToBeginning ();
            this.IllumiList_BG.GetComponent<TweenAlpha> ().Play (true);

        } else if (this.IllumiListTab_Panel.activeSelf) {
            // Closing hides only the background and list panel; the result panels were already
            // hidden on opening.
            this.SoundEffect_Select (10);
            this.IllumiList_BG.SetActive (false);
            this.IllumiListTab_Panel.SetActive (false);
        }
    }
    /// <summary>
    /// Refreshes each Illuminati marker on the mini world map from index 1 to IllumiMax. A child
    /// object named with that index must exist for each one.
    /// </summary>
    public void IllumiWorldmap ()
    {
        for (int i = 1; i <= this.IllumiMax; i++) {
            // Sets the agency sprite to "illuminati_" plus the index, for example "illuminati_3",
            // before the visibility is decided, so the image is correct whenever it is shown.
            this.Global_World.transform.FindChild ("GlobalMini").FindChild ("GlobalMini_Illumi_" + i).FindChild ("GlobalMini_Image").FindChild ("GlobalMini_Agency").GetComponent<UISprite> ().spriteName = "illuminati_" + i;
            // Leverage of 100 or more is checked first and wins over Open: the marker and agency
            // image are shown. The symbol is left as it was.
            if (this.Illuminati [i].LeveragePercent >= 100) {
                this.Global_World.transform.FindChild ("GlobalMini").FindChild ("GlobalMini_Illumi_" + i).gameObject.SetActive (true);
                this.Global_World.transform.FindChild ("GlobalMini").FindChild ("GlobalMini_Illumi_" + i).FindChild ("GlobalMini_Image").FindChild ("GlobalMini_Agency").gameObject.SetActive (true);
            } else if (this.Illuminati [i].Open == 1) {
                // An open entry below full leverage shows the marker and the symbol but hides the
                // agency image.
                this.Global_World.transform.FindChild ("GlobalMini").FindChild ("GlobalMini_Illumi_" + i).gameObject.SetActive (true);
                this.Global_World.transform.FindChild ("GlobalMini").FindChild ("GlobalMini_Illumi_" + i).FindChild ("GlobalMini_Image").FindChild ("GlobalMini_Agency").gameObject.SetActive (false);
                this.Global_World.transform.FindChild ("GlobalMini").FindChild ("GlobalMini_Illumi_" + i).FindChild ("GlobalMini_IllumiSymbol").gameObject.SetActive (true);
            } else if (this.Illuminati [i].Open == 0) {
                // An unopened entry hides its whole marker. Any Open value other than 0 or 1,
                // below full leverage, leaves the marker as it was.
                this.Global_World.transform.FindChild ("GlobalMini").FindChild ("GlobalMini_Illumi_" + i).gameObject.SetActive (false);
            }
        }
    }
    /// <summary>
    /// Shows or hides a gold coin on each Illuminati marker that has investment. Each call flips a
    /// visible coin off, and a hidden coin has an even chance of appearing.
    /// </summary>
    private void IllumiWorldmap_Gold ()
    {
        for (int i = 1; i <= this.IllumiMax; i++) {
            // Entries with no investment are skipped entirely, so a coin already shown on one
            // stays visible.
            if (this.Illuminati [i].InvestNum > 0) {
                // Whether the coin is visible now chooses between maybe showing it and hiding it.
                if (!this.Global_World.transform.FindChild ("GlobalMini").FindChild ("GlobalMini_Illumi_" + i).FindChild ("GlobalMini_Image").FindChild ("GlobalMini_Gold").gameObject.activeSelf) {
                    // Random.Range with int arguments excludes the upper bound, so this returns 0
                    // or 1 and the coin appears on about half of the calls.
                    if (UnityEngine.Random.Range (0, 2) == 1) {
                        this.Global_World.transform.FindChild ("GlobalMini").FindChild ("GlobalMini_Illumi_" + i).FindChild ("GlobalMini_Image").FindChild ("GlobalMini_Gold").gameObject.SetActive (true);
                        // The label shows gold per investment times the number of investments:
                        // GetGold 20 with InvestNum 3 shows 60.
                        this.Global_World.transform.FindChild ("GlobalMini").FindChild ("GlobalMini_Illumi_" + i).FindChild ("GlobalMini_Image").FindChild ("GlobalMini_Gold").FindChild ("GlobalMini_Gold_Label").GetComponent<UILabel> ().text = (this.Illuminati [i].GetGold * this.Illuminati [i].InvestNum).ToString ();
                    }
                } else {
                    // This draw is never read. It still advances Unity's shared random state, so
                    // removing it changes any later random sequence that relies on a fixed seed.
                    UnityEngine.Random.Range (1, 6);
                    // A visible coin is hidden on the next call, so it stays on screen for at most
                    // one interval between calls.
                    this.Global_World.transform.FindChild ("GlobalMini").FindChild ("GlobalMini_Illumi_" + i).FindChild ("GlobalMini_Image").FindChild ("GlobalMini_Gold").gameObject.SetActive (false);
                }
            }
        }
    }
}
