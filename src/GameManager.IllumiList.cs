/*
 * Runs the Illuminati list in the game UI and the world minimap icons tied to it. An entry stays
 * locked until its unlock conditions hold. It is then opened by paying gold and attacked with gold
 * until its LeveragePercent reaches 100, after which the list shows invest details for it.
 * IllumiList_Info redraws every entry from the Illuminati array, and the open, attack and
 * defence-roll methods call it after changing state so the list matches the data. Attack results
 * and completion appear on separate tweened panels, and the Illuminati, city and country arrays
 * are read with 1-based indexes.
 */
using UnityEngine;

public partial class GameManager : Nas.EventHandler, UnityEngine.Purchasing.IStoreListener
{
    /// <summary>
    /// Collects the gold shown on a minimap entry. The label text is parsed with Convert.ToDecimal
    /// and added to gamedata.gold, so the text must be a plain number rather than a formatted one.
    /// The gold icon is then hidden.
    /// </summary>
    private void IllumiWorldmap_GoldTouch(GameObject IlluminatiObj)
    {
        gamedata.gold += System.Convert.ToDecimal(IlluminatiObj.transform.FindChild("GlobalMini_Image").FindChild("GlobalMini_Gold").FindChild("GlobalMini_Gold_Label").GetComponent<UILabel>().text);
        IlluminatiObj.transform.FindChild("GlobalMini_Image").FindChild("GlobalMini_Gold").gameObject.SetActive(false);
        // The floating pickup text and the sounds appear only when the world view is active, but
        // the gold is credited either way.
        if (Global_World.activeSelf == true)
        {
            // The object is spawned at this object's position and then reparented under the
            // touched entry, so the localPosition set below is what actually places it.
            var Obj = Instantiate(GoldUpObj, this.transform.position, Quaternion.identity) as GameObject;


            Obj.SetActive(true);
            Obj.transform.parent = IlluminatiObj.transform;
            Obj.transform.localScale = new Vector3(1, 1, 1);
            Obj.transform.localPosition = new Vector3(-20, 100, 0);

            // The tween rises 50 units, from y 100 to y 150 above the entry, and starts exactly
            // where localPosition put it.
            Obj.transform.GetComponent<TweenPosition>().from = new Vector3(-20, 100, 0);
            Obj.transform.GetComponent<TweenPosition>().to = new Vector3(-20, 150, 0);

            // The same label text is read again, so the floating number matches the amount just
            // added, with the "t" suffix used throughout this file.
            Obj.GetComponent<UILabel>().text = string.Format("{0} {1}", IlluminatiObj.transform.FindChild("GlobalMini_Image").FindChild("GlobalMini_Gold").FindChild("GlobalMini_Gold_Label").GetComponent<UILabel>().text, "t");
            SoundEffect_Select(1);
            SoundEffect_Select(2);
        }
    }

    /// <summary>
    /// Sums CityLandBuy over a block of six consecutive cities. Country n owns cities 6n-5 to 6n,
    /// so index 1 covers cities 1 to 6 and index 35 covers 205 to 210. The unlock checks in
    /// IllumiList_Info compare this total with 600.
    /// </summary>
    private int IllumiCountryTotalLand(int index)
    {
        return this.city[6 * index - 5].CityLandBuy + this.city[6 * index - 4].CityLandBuy + this.city[6 * index - 3].CityLandBuy + this.city[6 * index - 2].CityLandBuy + this.city[6 * index - 1].CityLandBuy + this.city[6 * index].CityLandBuy;
    }

    /// <summary>
    /// Pays the unlock price and opens one entry. The entry number comes from the parsed text of
    /// the box's IllumiID_Label child.
    /// </summary>
    public void IllumiList_OpenBtn(GameObject IllumiListBox)
    {
        var Index = System.Convert.ToInt32(IllumiListBox.transform.FindChild("IllumiID_Label").GetComponent<UILabel>().text);
        // The unlock price is eleven times LeveragePercentGold, the same figure IllumiList_Info
        // prints on the Open button. For example, 500 per step costs 5500.
        if (this.gamedata.gold >= this.Illuminati[Index].LeveragePercentGold * 11)
        {
            this.gamedata.gold -= this.Illuminati[Index].LeveragePercentGold * 11;

            // Shows the entry's minimap object in its in-progress look, with the symbol on and the
            // agency image off; Illumi_Complete later swaps these.
            this.Global_World.transform.FindChild("GlobalMini").FindChild("GlobalMini_Illumi_" + Index).gameObject.SetActive(true);
            this.Global_World.transform.FindChild("GlobalMini").FindChild("GlobalMini_Illumi_" + Index).FindChild("GlobalMini_IllumiSymbol").gameObject.SetActive(true);
            this.Global_World.transform.FindChild("GlobalMini").FindChild("GlobalMini_Illumi_" + Index).FindChild("GlobalMini_Image").FindChild("GlobalMini_Agency").gameObject.SetActive(false);

            // attackNum 0 selects the opening variant of the result panel, which shows only
            // Content_Label_4 and the rotating image.
            this.Illumi_AttackResult(Index, 0);
            // Open is set before the redraw so that IllumiList_Info hides the lock for this entry.
            this.Illuminati[Index].Open = 1;
            this.IllumiList_Info();
        }
        else
        {
            // When gold is short, nothing is deducted and no state changes; only the message is
            // shown.
            SystemMessage(this.TextData[4905]);
        }
    }

    /// <summary>
    /// Redraws every list entry from 1 to IllumiMax inclusive. IllumiListObj and Illuminati
    /// therefore need at least IllumiMax+1 slots, and slot 0 is not read here.
    /// </summary>
    public void IllumiList_Info()
    {
        for (var a = 1; a <= IllumiMax; a++)
        {
            // Common
            this.IllumiListObj[a].transform.FindChild("IllumiName_Label").GetComponent<UILabel>().text = this.Illuminati[a].Name;

            // 미개방시
            if (this.Illuminati[a].Open == 1)
            {
                // For opened entries only the lock is hidden; its button and guide text are left
                // as they were.
                this.IllumiListObj[a].transform.FindChild("IllumiLock").gameObject.SetActive(false);
            }
            else if (a == 1)
            {
                // Entry 1 has no predecessor. Instead it depends on company 11 reaching eventStep
                // 5 and on country 1 owning 600 land in total. Below eventStep 5 the lock is left
                // untouched.
                if (this.company[11].eventStep >= 5)
                {
                    if (this.IllumiCountryTotalLand(1) >= 600)
                    {
                        // The price label shows LeveragePercentGold times 11, matching what
                        // IllumiList_OpenBtn deducts.
                        this.IllumiListObj[1].transform.FindChild("IllumiLock").FindChild("Open_Btn").gameObject.SetActive(true);
                        this.IllumiListObj[a].transform.FindChild("IllumiLock").FindChild("Open_Btn").FindChild("Percent_Label").GetComponent<UILabel>().text = string.Format("{0} [B1FF00]{1}{2}[-]", this.TextData[4908], goldPrintString(this.Illuminati[a].LeveragePercentGold * 11), "t");
                    }
                    else
                    {
                        // The guide text names the gating country, followed by the shared hint
                        // text.
                        this.IllumiListObj[1].transform.FindChild("IllumiLock").FindChild("GuideLabel").GetComponent<UILabel>().text = string.Format("{0} {1}", this.country[1].CountryName, this.TextData[4906]);
                    }
                }
            }
            else if (a > 1)
            {


                // Maps each entry from 2 to 10 to the country whose land gates it. Entries 5 and 6
                // share country 67, and 9 and 10 share 82. Any entry above 10 keeps the default of
                // 35.
                var IllumiCountry = 35;
                if (a == 2)
                {
                    IllumiCountry = 35;
                }
                if (a == 3)
                {
                    IllumiCountry = 46;
                }
                if (a == 4)
                {
                    IllumiCountry = 59;
                }
                if (a == 5)
                {
                    IllumiCountry = 67;
                }
                if (a == 6)
                {
                    IllumiCountry = 67;
                }
                if (a == 7)
                {
                    IllumiCountry = 70;
                }
                if (a == 8)
                {
                    IllumiCountry = 81;
                }
                if (a == 9)
                {
                    IllumiCountry = 82;
                }
                if (a == 10)
                {
                    IllumiCountry = 82;
                }


                // Entries after the first stay locked until the previous entry reaches 100
                // percent, whatever land is owned, and the Open button is hidden meanwhile.
                if (this.Illuminati[a - 1].LeveragePercent < 100)
                {
                    this.IllumiListObj[a].transform.FindChild("IllumiLock").FindChild("Open_Btn").gameObject.SetActive(false);
                    this.IllumiListObj[a].transform.FindChild("IllumiLock").FindChild("GuideLabel").GetComponent<UILabel>().text = string.Format("{0}", this.TextData[4907]);

                }
                else
                {
                    // With the predecessor complete, the gating country's six cities need 600 land
                    // in total. For example, entry 3 sums cities 271 to 276 of country 46.
                    if (this.IllumiCountryTotalLand(IllumiCountry) >= 600)
                    {
                        this.IllumiListObj[a].transform.FindChild("IllumiLock").FindChild("Open_Btn").gameObject.SetActive(true);
                        this.IllumiListObj[a].transform.FindChild("IllumiLock").FindChild("Open_Btn").FindChild("Percent_Label").GetComponent<UILabel>().text = string.Format("{0} [B1FF00]{1}{2}[-]", this.TextData[4908], goldPrintString(this.Illuminati[a].LeveragePercentGold * 11), "t");
                    }
                    else
                    {
                        this.IllumiListObj[a].transform.FindChild("IllumiLock").FindChild("Open_Btn").gameObject.SetActive(false);
                        this.IllumiListObj[a].transform.FindChild("IllumiLock").FindChild("GuideLabel").GetComponent<UILabel>().text = string.Format("{0} {1}", this.country[IllumiCountry].CountryName, this.TextData[4906]);
                    }
                }
            }

            // This block runs for every entry, locked or not. It picks the in-progress Before
            // layout or the complete After layout from LeveragePercent alone.
            if (this.Illuminati[a].LeveragePercent < 100)
            {

                this.IllumiListObj[a].transform.FindChild("Before").gameObject.SetActive(true);
                this.IllumiListObj[a].transform.FindChild("After").gameObject.SetActive(false);
                this.IllumiListObj[a].transform.FindChild("Illumi_Btn").FindChild("Illumi_Progress").gameObject.SetActive(true);
                this.IllumiListObj[a].transform.FindChild("Illumi_Btn").FindChild("Illumi_Progress_Agency").gameObject.SetActive(true);

                // The agency bar's foreground sprite is chosen by entry number, the same naming
                // used on the result and completion panels.
                this.IllumiListObj[a].transform.FindChild("Illumi_Btn").FindChild("Illumi_Progress_Agency").FindChild("Foreground").GetComponent<UISprite>().spriteName = "illuminati_" + a;

                // The two sliders split one bar: Illumi_Progress gets the remaining share and the
                // agency bar gets the gained share. For example, 30 percent gives 0.7 and 0.3.
                this.IllumiListObj[a].transform.FindChild("Illumi_Btn").FindChild("Illumi_Progress").GetComponent<UISlider>().value = (100 - this.Illuminati[a].LeveragePercent) * 0.01f;
                this.IllumiListObj[a].transform.FindChild("Illumi_Btn").FindChild("Illumi_Progress_Agency").GetComponent<UISlider>().value = (this.Illuminati[a].LeveragePercent) * 0.01f;

                this.IllumiListObj[a].transform.FindChild("Illumi_Btn").FindChild("Illumi_Label").gameObject.SetActive(true);
                this.IllumiListObj[a].transform.FindChild("Illumi_Btn").FindChild("IllumiComplete_Label").gameObject.SetActive(false);

                this.IllumiListObj[a].transform.FindChild("Illumi_Btn").FindChild("Illumi_Label").GetComponent<UILabel>().text = string.Format("{0} {1}{2}", this.TextData[4909], this.Illuminati[a].LeveragePercent, "%");

                // Each DefenceState shows the gain and price that Illumi_Attack applies for that
                // state. State 0 gives 2 percent for LeveragePercentGold, state 1 gives 1 percent
                // for 0.4 times it, and state 2 gives 3 percent for twice it. These figures must
                // stay in step with Illumi_Attack.
                if (this.Illuminati[a].DefenceState == 0)
                {
                    this.IllumiListObj[a].transform.FindChild("Before").FindChild("State_Label").GetComponent<UILabel>().text = string.Format("{0}", this.TextData[4910]);
                    this.IllumiListObj[a].transform.FindChild("Before").FindChild("State_Label").FindChild("Equal_Image").gameObject.SetActive(true);
                    this.IllumiListObj[a].transform.FindChild("Before").FindChild("State_Label").FindChild("High_Image").gameObject.SetActive(false);
                    this.IllumiListObj[a].transform.FindChild("Before").FindChild("State_Label").FindChild("Low_Image").gameObject.SetActive(false);

                    this.IllumiListObj[a].transform.FindChild("Before").FindChild("Attack_Btn").FindChild("State_Label").GetComponent<UILabel>().text = string.Format("{0}{1} {2}", 2, "%", this.TextData[4911]);
                    this.IllumiListObj[a].transform.FindChild("Before").FindChild("Attack_Btn").FindChild("Gold_Label").GetComponent<UILabel>().text = string.Format("{0}{1}", goldPrintString(this.Illuminati[a].LeveragePercentGold), "t");
                }
                else if (this.Illuminati[a].DefenceState == 1)
                {
                    this.IllumiListObj[a].transform.FindChild("Before").FindChild("State_Label").GetComponent<UILabel>().text = string.Format("{0}", this.TextData[4912]);
                    this.IllumiListObj[a].transform.FindChild("Before").FindChild("State_Label").FindChild("Equal_Image").gameObject.SetActive(false);
                    this.IllumiListObj[a].transform.FindChild("Before").FindChild("State_Label").FindChild("High_Image").gameObject.SetActive(true);
                    this.IllumiListObj[a].transform.FindChild("Before").FindChild("State_Label").FindChild("Low_Image").gameObject.SetActive(false);

                    this.IllumiListObj[a].transform.FindChild("Before").FindChild("Attack_Btn").FindChild("State_Label").GetComponent<UILabel>().text = string.Format("{0}{1} {2}", 1, "%", this.TextData[4911]);
                    this.IllumiListObj[a].transform.FindChild("Before").FindChild("Attack_Btn").FindChild("Gold_Label").GetComponent<UILabel>().text = string.Format("{0}{1}", goldPrintString(this.Illuminati[a].LeveragePercentGold * 0.4m), "t");
                }
                else if (this.Illuminati[a].DefenceState == 2)
                {
                    this.IllumiListObj[a].transform.FindChild("Before").FindChild("State_Label").GetComponent<UILabel>().text = string.Format("{0}", this.TextData[4913]);
                    this.IllumiListObj[a].transform.FindChild("Before").FindChild("State_Label").FindChild("Equal_Image").gameObject.SetActive(false);
                    this.IllumiListObj[a].transform.FindChild("Before").FindChild("State_Label").FindChild("High_Image").gameObject.SetActive(false);
                    this.IllumiListObj[a].transform.FindChild("Before").FindChild("State_Label").FindChild("Low_Image").gameObject.SetActive(true);

                    this.IllumiListObj[a].transform.FindChild("Before").FindChild("Attack_Btn").FindChild("State_Label").GetComponent<UILabel>().text = string.Format("{0}{1} {2}", 3, "%", this.TextData[4911]);
                    this.IllumiListObj[a].transform.FindChild("Before").FindChild("Attack_Btn").FindChild("Gold_Label").GetComponent<UILabel>().text = string.Format("{0}{1}", goldPrintString(this.Illuminati[a].LeveragePercentGold * 2), "t");
                }
            }
            else
            {
                // Completed entries switch to the invest view, and the progress bars are replaced
                // by the static agency image.
                this.IllumiListObj[a].transform.FindChild("Before").gameObject.SetActive(false);
                this.IllumiListObj[a].transform.FindChild("After").gameObject.SetActive(true);

                this.IllumiListObj[a].transform.FindChild("Illumi_Btn").FindChild("Illumi_Progress").gameObject.SetActive(false);
                this.IllumiListObj[a].transform.FindChild("Illumi_Btn").FindChild("Illumi_Progress_Agency").gameObject.SetActive(false);
                this.IllumiListObj[a].transform.FindChild("Illumi_Btn").FindChild("Agency_Image").gameObject.SetActive(true);

                this.IllumiListObj[a].transform.FindChild("Illumi_Btn").FindChild("Agency_Image").GetComponent<UISprite>().spriteName = "illuminati_" + a;
                this.IllumiListObj[a].transform.FindChild("Illumi_Btn").FindChild("Illumi_Label").gameObject.SetActive(false);
                this.IllumiListObj[a].transform.FindChild("Illumi_Btn").FindChild("IllumiComplete_Label").gameObject.SetActive(true);

                // Shows how many investments were made against the cap taken from
                // gamedata.HouseMaxNum.
                this.IllumiListObj[a].transform.FindChild("After").FindChild("State_Label").GetComponent<UILabel>().text = string.Format("{0} {1}{2}{3}{4}{5}", this.TextData[4914], "(", this.Illuminati[a].InvestNum, "/", this.gamedata.HouseMaxNum, ")");
                // Total income is GetGold per investment times InvestNum. For example, 200 times 3
                // shows 600.
                this.IllumiListObj[a].transform.FindChild("After").FindChild("Gold_Label").GetComponent<UILabel>().text = string.Format("{0} {1}{2}", this.TextData[4915], this.goldPrintString(this.Illuminati[a].GetGold * this.Illuminati[a].InvestNum), "t");

                // Once InvestNum reaches or passes HouseMaxNum, the invest button is replaced by
                // the completion label.
                if (this.Illuminati[a].InvestNum >= this.gamedata.HouseMaxNum)
                {
                    this.IllumiListObj[a].transform.FindChild("After").FindChild("Invest_Btn").gameObject.SetActive(false);
                    this.IllumiListObj[a].transform.FindChild("After").FindChild("InvestComplete_Label").gameObject.SetActive(true);
                    this.IllumiListObj[a].transform.FindChild("After").FindChild("InvestComplete_Label").GetComponent<UILabel>().text = string.Format("{0}", this.TextData[4916]);
                }
                else
                {
                    this.IllumiListObj[a].transform.FindChild("After").FindChild("Invest_Btn").gameObject.SetActive(true);
                    this.IllumiListObj[a].transform.FindChild("After").FindChild("InvestComplete_Label").gameObject.SetActive(false);

                    // The button text shows the income from one more investment, and its gold
                    // label shows the InvestMoney price formatted with moneyPrintString rather
                    // than goldPrintString.
                    this.IllumiListObj[a].transform.FindChild("After").FindChild("Invest_Btn").FindChild("Desc_Label").GetComponent<UILabel>().text = string.Format("{0} {1}{2} {3}", this.TextData[4917], this.goldPrintString(this.Illuminati[a].GetGold), "t", this.TextData[4918]);
                    this.IllumiListObj[a].transform.FindChild("After").FindChild("Invest_Btn").FindChild("Gold_Label").GetComponent<UILabel>().text = string.Format("{0} {1}", this.TextData[4], this.moneyPrintString(this.Illuminati[a].InvestMoney));
                }

            }
            // The cooldown overlay shows while CooltimeNow is below Cooltime, and it prints
            // CooltimeNow itself.
            if (this.Illuminati[a].CooltimeNow < this.Illuminati[a].Cooltime)
            {
                this.IllumiListObj[a].transform.FindChild("Cooltime").gameObject.SetActive(true);
                this.IllumiListObj[a].transform.FindChild("Cooltime").FindChild("Time_Label").GetComponent<UILabel>().text = string.Format("{0} {1}", this.Illuminati[a].CooltimeNow, this.TextData[2]);
            }
            else
            {
                this.IllumiListObj[a].transform.FindChild("Cooltime").gameObject.SetActive(false);

            }
        }
    }

    /// <summary>
    /// Randomly shifts the defence state of entries that are open but not yet complete, then
    /// redraws the list.
    /// </summary>
    private void Illumi_Defence()
    {
        for (var i = 1; i <= IllumiMax; i++)
        {
            if (this.Illuminati[i].Open == 1 && this.Illuminati[i].LeveragePercent < 100)
            {
                // Random.Range with ints excludes the upper bound, so this yields 1 or 2, giving a
                // 50 percent chance to roll a new state.
                var RandNum = UnityEngine.Random.Range(1, 3);
                if (RandNum == 1)
                {
                    // Draws 0, 1 or 2. Rolling the current state changes nothing and shows no
                    // message, so an entry's state changes with probability 1/2 times 2/3, which
                    // is 1/3 per call.
                    RandNum = UnityEngine.Random.Range(0, 3);
                    if (RandNum != this.Illuminati[i].DefenceState)
                    {
                        if (RandNum == 0)
                        {
                            this.SystemMessage(string.Format("{0}{1}", this.Illuminati[i].Name, this.TextData[4949]));
                        }
                        if (RandNum == 1)
                        {
                            this.SystemMessage(string.Format("{0}{1}", this.Illuminati[i].Name, this.TextData[4950]));
                        }
                        if (RandNum == 2)
                        {
                            this.SystemMessage(string.Format("{0}{1}", this.Illuminati[i].Name, this.TextData[4951]));
                        }
                        // Only a changed state is stored, after its message, so the list and the
                        // attack costs follow the new state from the next redraw.
                        this.Illuminati[i].DefenceState = RandNum;
                    }
                }
            }
        }
        // The list is redrawn even when no state changed.
        this.IllumiList_Info();
    }

    /// <summary>
    /// Spends gold to raise an entry's LeveragePercent by an amount fixed by its DefenceState,
    /// finishing the entry at 100. The entry number is parsed from the box's IllumiID_Label text.
    /// </summary>
    public void Illumi_Attack(GameObject IllumiBox)
    {
        var Index = System.Convert.ToInt32(IllumiBox.transform.FindChild("IllumiID_Label").GetComponent<UILabel>().text);
        if (this.Illuminati[Index].DefenceState == 0)
        {
            // State 0 costs LeveragePercentGold and adds 2 percent.
            if (this.gamedata.gold >= this.Illuminati[Index].LeveragePercentGold)
            {
                this.SoundEffect_Select(16);
                this.Illuminati[Index].LeveragePercent = this.Illuminati[Index].LeveragePercent + 2;
                this.gamedata.gold -= this.Illuminati[Index].LeveragePercentGold;

                // Overshoot is clamped to 100, so 99 plus 2 stores 100. The completion panel is
                // then shown instead of the normal result panel.
                if (this.Illuminati[Index].LeveragePercent >= 100)
                {
                    this.Illuminati[Index].LeveragePercent = 100;
                    this.Illumi_Complete(Index);
                }
                else
                {
                    this.Illumi_AttackResult(Index, 2);
                }

                // Each successful attack lowers CooltimeNow by one; IllumiList_Info shows the
                // cooldown while it is below Cooltime.
                this.Illuminati[Index].CooltimeNow -= 1;

            }
            else
            {
                this.SystemMessage(this.TextData[4919]);
                // Returning here skips the redraw, since nothing changed.
                return;
            }
        }
        else  if (this.Illuminati[Index].DefenceState == 1)
        {
            // State 1 costs 0.4 times LeveragePercentGold and adds 1 percent. For example, 500 per
            // step costs 200.
            if (this.gamedata.gold >= this.Illuminati[Index].LeveragePercentGold * 0.4m)
            {
                this.SoundEffect_Select(16);
                this.Illuminati[Index].LeveragePercent = this.Illuminati[Index].LeveragePercent + 1;
                this.gamedata.gold -= this.Illuminati[Index].LeveragePercentGold * 0.4m;
                if (this.Illuminati[Index].LeveragePercent >= 100)
                {
                    this.Illuminati[Index].LeveragePercent = 100;
                    this.Illumi_Complete(Index);
                }
                else
                {
                    // attackNum passes the percent gained, which the result panel prints.
                    this.Illumi_AttackResult(Index, 1);
                }

                this.Illuminati[Index].CooltimeNow -= 1;
            }
            else
            {
                this.SystemMessage(this.TextData[4919]);
                return;
            }
        }
        else if (this.Illuminati[Index].DefenceState == 2)
        {
            // State 2 costs twice LeveragePercentGold and adds 3 percent. For example, 500 per
            // step costs 1000.
            if (this.gamedata.gold >= this.Illuminati[Index].LeveragePercentGold * 2)
            {
                this.SoundEffect_Select(16);
                this.Illuminati[Index].LeveragePercent = this.Illuminati[Index].LeveragePercent + 3;
                this.gamedata.gold -= this.Illuminati[Index].LeveragePercentGold * 2;

                if (this.Illuminati[Index].LeveragePercent >= 100)
                {
                    this.Illuminati[Index].LeveragePercent = 100;
                    this.Illumi_Complete(Index);
                }
                else
                {
                    this.Illumi_AttackResult(Index, 3);
                }

                this.Illuminati[Index].CooltimeNow -= 1;
            }
            else
            {
                this.SystemMessage(this.TextData[4919]);
                return;
            }
        }

        // A DefenceState outside 0 to 2 reaches here with nothing changed, and the list is still
        // redrawn.
        this.IllumiList_Info();

        // If the info panel is open, it is rebuilt so that it reflects the new percentage.
        if (this.IllumiInfo_Panel.activeSelf == true)
        {
            this.Illumi_Panel(this.IllumiInfo_Panel);
        }
    }
    /// <summary>
    /// Shows the attack result panel for one entry. An attackNum from 1 to 4 is the percent gained,
    /// and 0 is the opening message.
    /// </summary>
    public void Illumi_AttackResult(int index, int attackNum)
    {

        // Hides the invest result panel so only this result panel is up, then restarts the fade-in
        // from its start.
        this.Illumi_Invest_Result_Panel.SetActive(false);
        this.Illumi_AttackResult_Paenl.SetActive(true);
        this.Illumi_AttackResult_Paenl.GetComponent<TweenAlpha>().ResetToBeginning();
        this.Illumi_AttackResult_Paenl.GetComponent<TweenAlpha>().Play(true);

        this.Illumi_AttackResult_Paenl.transform.FindChild("Content").FindChild("Title_Label").GetComponent<UILabel>().text = string.Format("{0}", this.Illuminati[index].Name);

        this.Illumi_AttackResult_Paenl.transform.FindChild("Content").FindChild("Illumi_Progress_Agency").FindChild("Foreground").GetComponent<UISprite>().spriteName = "illuminati_" + index;

        // Uses the same split as the list bars: the remaining share goes to one slider and the
        // gained share to the other.
        this.Illumi_AttackResult_Paenl.transform.FindChild("Content").FindChild("Illumi_Progress").GetComponent<UISlider>().value = (100 - this.Illuminati[index].LeveragePercent) * 0.01f;
        this.Illumi_AttackResult_Paenl.transform.FindChild("Content").FindChild("Illumi_Progress_Agency").GetComponent<UISlider>().value = (this.Illuminati[index].LeveragePercent) * 0.01f;

        if (attackNum >= 1 && attackNum <= 4)
        {
            this.SoundEffect_Select(14);
            this.Illumi_AttackResult_Paenl.transform.FindChild("Content").FindChild("Content_Label_1").gameObject.SetActive(true);
            this.Illumi_AttackResult_Paenl.transform.FindChild("Content").FindChild("Content_Label_2").gameObject.SetActive(true);
            this.Illumi_AttackResult_Paenl.transform.FindChild("Content").FindChild("Content_Label_3").gameObject.SetActive(true);
            this.Illumi_AttackResult_Paenl.transform.FindChild("Content").FindChild("Content_Label_4").gameObject.SetActive(false);

            // One_Image is hidden for ordinary gains; only attackNum 4 brings it back, together
            // with the big circle effect.
            this.Illumi_AttackResult_Paenl.transform.FindChild("BG_Panel").FindChild("One_Image").gameObject.SetActive(false);

            this.Illumi_AttackResult_Paenl.transform.FindChild("Content").FindChild("Content_Label_1").GetComponent<UILabel>().text = string.Format("{0} {1}{2} {3}", this.TextData[4920], attackNum, "%", this.TextData[4921]);
            this.Illumi_AttackResult_Paenl.transform.FindChild("Content").FindChild("Content_Label_2").GetComponent<UILabel>().text = string.Format("{0} {1}{2}", this.TextData[4909], this.Illuminati[index].LeveragePercent, "%");
            // Label 3 shows the remaining share, so 40 percent gained leaves 60.
            this.Illumi_AttackResult_Paenl.transform.FindChild("Content").FindChild("Content_Label_3").GetComponent<UILabel>().text = string.Format("{0} {1}{2}", this.TextData[4922], (100 - this.Illuminati[index].LeveragePercent), "%");

            if (attackNum == 4)
            {
                this.Illumi_AttackResult_Paenl.transform.FindChild("BG_Panel").FindChild("One_Image").gameObject.SetActive(true);
                this.Illumi_AttackResult_Paenl.transform.FindChild("BG_Panel").FindChild("One_Image").GetComponent<TweenRotation>().ResetToBeginning();
                this.Illumi_AttackResult_Paenl.transform.FindChild("BG_Panel").FindChild("One_Image").GetComponent<TweenRotation>().Play(true);
                this.Illumi_AttackResult_Paenl.transform.FindChild("BG_Panel").FindChild("Circle_Image_Big").gameObject.SetActive(true);
                this.Illumi_AttackResult_Paenl.transform.FindChild("BG_Panel").FindChild("Circle_Image_Big").GetComponent<TweenScale>().ResetToBeginning();
                this.Illumi_AttackResult_Paenl.transform.FindChild("BG_Panel").FindChild("Circle_Image_Big").GetComponent<TweenScale>().Play(true);
            }
        }

        // Values outside 0 to 4 skip both blocks and leave the content labels as last set.
        if (attackNum == 0)
        {
            this.SoundEffect_Select(14);
            this.Illumi_AttackResult_Paenl.transform.FindChild("Content").FindChild("Content_Label_1").gameObject.SetActive(false);
            this.Illumi_AttackResult_Paenl.transform.FindChild("Content").FindChild("Content_Label_2").gameObject.SetActive(false);
            this.Illumi_AttackResult_Paenl.transform.FindChild("Content").FindChild("Content_Label_3").gameObject.SetActive(false);
            this.Illumi_AttackResult_Paenl.transform.FindChild("Content").FindChild("Content_Label_4").gameObject.SetActive(true);

            this.Illumi_AttackResult_Paenl.transform.FindChild("BG_Panel").FindChild("One_Image").gameObject.SetActive(true);
            this.Illumi_AttackResult_Paenl.transform.FindChild("BG_Panel").FindChild("One_Image").GetComponent<TweenRotation>().ResetToBeginning();
            this.Illumi_AttackResult_Paenl.transform.FindChild("BG_Panel").FindChild("One_Image").GetComponent<TweenRotation>().Play(true);

            this.Illumi_AttackResult_Paenl.transform.FindChild("Content").FindChild("Content_Label_4").GetComponent<UILabel>().text = string.Format("{0}", this.TextData[4923]);
        }


        // For every result type, the Effect's scale is forced back to 1 and its scale and alpha
        // tweens are replayed.
        this.Illumi_AttackResult_Paenl.transform.FindChild("Content").FindChild("Effect").localScale = new Vector3(1, 1, 1);
        this.Illumi_AttackResult_Paenl.transform.FindChild("Content").FindChild("Effect").GetComponent<TweenScale>().ResetToBeginning();
        this.Illumi_AttackResult_Paenl.transform.FindChild("Content").FindChild("Effect").GetComponent<TweenScale>().Play(true);
        this.Illumi_AttackResult_Paenl.transform.FindChild("Content").FindChild("Effect").GetComponent<TweenAlpha>().ResetToBeginning();
        this.Illumi_AttackResult_Paenl.transform.FindChild("Content").FindChild("Effect").GetComponent<TweenAlpha>().Play(true);
    }

    /// <summary>
    /// Marks an entry complete on the world minimap, shows the completion panel with its tweens
    /// restarted, and finally calls IllumiTab.
    /// </summary>
    private void Illumi_Complete(int index)
    {
        this.SoundEffect_Select(14);
        // Swaps the minimap entry from the symbol to the agency image, the reverse of what
        // IllumiList_OpenBtn set.
        this.Global_World.transform.FindChild("GlobalMini").FindChild("GlobalMini_Illumi_" + index).FindChild("GlobalMini_IllumiSymbol").gameObject.SetActive(false);
        this.Global_World.transform.FindChild("GlobalMini").FindChild("GlobalMini_Illumi_" + index).FindChild("GlobalMini_Image").FindChild("GlobalMini_Agency").gameObject.SetActive(true);

        this.Illumi_Complete_Panel.SetActive(true);
        this.Illumi_Complete_Panel.GetComponent<TweenAlpha>().ResetToBeginning();
        this.Illumi_Complete_Panel.GetComponent<TweenAlpha>().Play(true);
        this.Illumi_Complete_Panel.transform.FindChild("BG_Panel").FindChild("One_Image").GetComponent<TweenRotation>().ResetToBeginning();
        this.Illumi_Complete_Panel.transform.FindChild("BG_Panel").FindChild("One_Image").GetComponent<TweenRotation>().Play(true);
        this.Illumi_Complete_Panel.transform.FindChild("BG_Panel").FindChild("Circle_Image").GetComponent<TweenScale>().ResetToBeginning();
        this.Illumi_Complete_Panel.transform.FindChild("BG_Panel").FindChild("Circle_Image").GetComponent<TweenScale>().Play(true);

        // The agency sprite is chosen by entry number, matching the list and result panels.
        this.Illumi_Complete_Panel.transform.FindChild("Content").FindChild("Agency_Image").GetComponent<UISprite>().spriteName = "illuminati_" + index;
        this.Illumi_Complete_Panel.transform.FindChild("Content").FindChild("Title_Label").GetComponent<UILabel>().text = string.Format("{0}", this.Illuminati[index].Name);
        this.Illumi_Complete_Panel.transform.FindChild("Content").FindChild("Content_Label_1").GetComponent<UILabel>().text = string.Format("{0}", this.TextData[4924]);

        this.Illumi_Complete_Panel.transform.FindChild("Content").FindChild("Content_Label_2").GetComponent<UILabel>().text = string.Format("{0} {1}", this.Illuminati[index].Name, this.TextData[4925]);

        // Also activates the minimap entry's root object, so the entry shows even if that root was
        // inactive.
        this.Global_World.transform.FindChild("GlobalMini").FindChild("GlobalMini_Illumi_" + index).gameObject.SetActive(true);
        this.Global_World.transform.FindChild("GlobalMini").FindChild("GlobalMini_Illumi_" + index).FindChild("GlobalMini_IllumiSymbol").gameObject.SetActive(false);
        this.Global_World.transform.FindChild("GlobalMini").FindChild("GlobalMini_Illumi_" + index).FindChild("GlobalMini_Image").FindChild("GlobalMini_Agency").gameObject.SetActive(true);

        this.IllumiTab();
    }
}
