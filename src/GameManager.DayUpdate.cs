/*
 * Advances the game by one day, runs the events set for given days, months and ages, does the
 * month-end and year-end bookkeeping, and formats money and gold amounts for display. dayUpdate
 * drives everything: it raises gamedata.Day, calls handlers keyed on Day, Month and Age, and rolls
 * the month over when Day reaches 31. It then counts down the day-based cooldown counters and runs
 * the handlers that fire every day. At month end, totalMoneyLoanPay and SecrePay charge loan and
 * secretary costs. LoanUpdate rebuilds gamedata.Loan and LoanMonthPay from each house's
 * HouseLoanMoney list three times a month, and moneyPrintString and goldPrintString split amounts
 * into groups of four decimal digits.
 */
using UnityEngine;
using JsonFx.Json;
using Newtonsoft.Json;
using YoutubeUnity;
using System;
using UnityEngine.UI;

public partial class GameManager : Nas.EventHandler, UnityEngine.Purchasing.IStoreListener
{
    /// <summary>
    /// Does nothing unless TimeScaleFactor is at least 1. Day is raised first, so every check below
    /// sees the new day. The month rollover further down resets Day from 31 to 1 partway through,
    /// so checks placed after that block see day 1 and never 31. A month therefore shows 30 days.
    /// </summary>
    void dayUpdate()
    {

        if (TimeScaleFactor >= 1)
        {

            gamedata.Day++;
            ++TouchDayCount;


            // This is an equality test, not a threshold, so BurnSafety runs only on the tick where
            // TouchDayCount becomes exactly 900, and only if BurnSafety_Option is 1. The &
            // evaluates both sides, which has no side effect here.
            if (TouchDayCount == 900 & BurnSafety_Option == 1)
            {
                BurnSafety();
            }

            if (Tab5_Panel.activeSelf == true)
            {
                InfoPanel();
            }

            if (gamedata.Day == 2)
            {
                HousePriceUpDown();
            }
            // AuctionEvent runs on day 3 only while country[1] is not yet open and the reputation
            // grade is at least 2.
            if (country[1].Open != 1 && gamedata.Day == 3 && gamedata.ReputationGrade >= 2)//들어간 평판
            {
                AuctionEvent();
            }
            if (Illuminati[1].Open == 1 && gamedata.Day == 3)
            {
                Illumi_Event();
            }
            if (Auction_Btn.activeSelf == true)
            {
                AuctionEventBtnState();
            }

            if (gamedata.Day == 5 || gamedata.Day == 20)
            {
                HouseEvent();
            }

            if (country[1].Open == 1 && gamedata.Day == 6)
            {
                LandRate();
            }
            if (gamedata.Day == 7)
            {
                CompanyOpen();
            }
            if (gamedata.Day == 8 || gamedata.Day == 23)
            {
                Company_Rate();
            }
            if (Illuminati[1].Open == 1)
            {
                if (gamedata.Day == 9 || gamedata.Day == 24)
                {
                    IllumiWorldmap_Gold();
                }
            }
            if (country[1].Open == 1)
            {
                if (gamedata.Day == 4 || gamedata.Day == 18)
                {
                    CountryGoldRise();
                }

                if (gamedata.Day == 11 || gamedata.Day == 25)
                {
                    CountryMoneyRise();
                }
            }
            if (gamedata.Day == 12 || gamedata.Day == 27)
            {
                CompanyWeak();
            }
            // Saves on day 13 of months 1, 5 and 9, which is three times a year. PlayerPrefs.Save,
            // which writes the preferences to disk, runs only in month 1.
            if (gamedata.Month == 1 || gamedata.Month == 5 || gamedata.Month == 9)
            {
                if (gamedata.Day == 13)
                {
                    SaveData();
                    if (gamedata.Month == 1)
                    {
                        PlayerPrefs.Save();
                    }
                }
            }
            if (gamedata.Day == 14)
            {
                Illumi_Defence();
            }
            if (gamedata.Day == 15)
            {
                HouseEmptyRemove();
            }
            // Once a year, on month 2 day 18, in years where Age ends in 0 or 5,
            // GemGetCoolTimePlus drops by one. The guard keeps it from going below zero.
            if (gamedata.Month == 2 && gamedata.Day == 18)
            {
                if (gamedata.Age % 10 == 0 || gamedata.Age % 10 == 5)
                {
                    if (GemGetCoolTimePlus >= 1)
                    {
                        GemGetCoolTimePlus--;
                    };
                };
            }

            if (gamedata.Day == 25)
            {
                HousePriceUpDownBal();
            }
            if (gamedata.Day == 29)
            {
                HouseOverdueCount();
            }
            // Month end runs on the tick that pushes Day to 31, before Day is set back to 1.
            if (gamedata.Day == 31)
            {

                // BanKey is stored in PlayerPrefs, so once a gem count of 300000 or more sets it,
                // it stays 1 across sessions and IdStop runs at every later month end.
                if (gamedata.gem >= 300000)
                {
                    PlayerPrefs.SetInt("BanKey", 1);
                }
                Bankey = PlayerPrefs.GetInt("BanKey");
                if (Bankey == 1)
                {
                    IdStop();
                }

                // Month is raised before totalMoneyLoanPay and SecrePay run, so the monthly
                // charges see the new month number.
                gamedata.Day = 1;
                gamedata.Month++;
                totalMoneyLoanPay();
                HouseEmptyAdd();
                SecretaryIconInit();
                SecrePay();
                Work_Progress.value = 0;
                Day_Progress.value = 0;

                // At year end, Month wraps from 13 back to 1 and Age grows by one.
                if (gamedata.Month > 12)
                {
                    gamedata.Month = 1;
                    gamedata.Age++;
                    // While Company is 0, the yearly salary raise adds 100000 as long as the value
                    // is under 4000000. Because the check comes before the add, 3,950,000 ends at
                    // 4,050,000. The message shows the value divided by 10000, so 1,200,000 prints
                    // as 120.
                    if (gamedata.WorkMonthMoney < 4000000 && gamedata.Company == 0)
                    {
                        gamedata.WorkMonthMoney += 100000;
                        SystemMessage(string.Format("{0} {1} {2} {3}", TextData[3764], TextData[4], gamedata.WorkMonthMoney / 10000m, TextData[3765]));                        
                    }

                  

                    // At ages 10, 30, 50 and 70, net worth is recorded as the value of every house
                    // (Num × Price over indices 1..HouseMax) minus gamedata.Loan plus TotalMoney.
                    // Example: 2 houses at 500,000, a loan of 300,000 and cash of 100,000 store
                    // 800,000 in asset40.
                    if (gamedata.Age == 10)//4
                    {
                        decimal temp = 0;
                        for (int i = 1; i <= HouseMax; i++)
                        {
                            temp += house[i].Num * house[i].Price;
                        }
                        temp = temp - gamedata.Loan + gamedata.TotalMoney;
                        gamedata.asset40 = temp;
                    }
                    if (gamedata.Age == 30)//6
                    {
                        decimal temp = 0;
                        for (int i = 1; i <= HouseMax; i++)
                        {
                            temp += house[i].Num * house[i].Price;
                        }
                        temp = temp - gamedata.Loan + gamedata.TotalMoney;
                        gamedata.asset60 = temp;
                    }
                    if (gamedata.Age == 50)//8
                    {
                        decimal temp = 0;
                        for (int i = 1; i <= HouseMax; i++)
                        {
                            temp += house[i].Num * house[i].Price;
                        }
                        temp = temp - gamedata.Loan + gamedata.TotalMoney;
                        gamedata.asset80 = temp;
                    }
                    if (gamedata.Age == 70)//100
                    {
                        decimal temp = 0;
                        for (int i = 1; i <= HouseMax; i++)
                        {
                            temp += house[i].Num * house[i].Price;
                        }
                        temp = temp - gamedata.Loan + gamedata.TotalMoney;
                        gamedata.asset100 = temp;
                    }

          

          

                    // Each server call sits in its own empty catch, so a failing call does not
                    // stop the second call or the rest of the day tick. Errors are thrown away.
                    try
                    {
                        SeverBanUser();
                    }
                    catch
                    {

                    }
                    try
                    {
                        SeverSave("2");
                    }
                    catch
                    {

                    }
                }

            }



            // After speedup() runs, if SpeedDay is zero or below, the speed-up icon and cooldown
            // overlay are hidden and the button comes back. SpeedDay is clamped to 0 and
            // TimeScaleSpeedUpFactor returns to 1.
            if (SpeedDay >= 1)//스피드업 돌아가는중
            {
                speedup();
                if (SpeedDay <= 0)
                {
                    //스피드업 타임다운
                    TimeUp.SetActive(false);
                    AdListBox_3.transform.FindChild("Add_Cool").gameObject.SetActive(false);
                    SpeedUpBtn.SetActive(true);
                    SpeedDay = 0;
                    TimeScaleSpeedUpFactor = 1;

                }
            }
            // This follows the same pattern as the speed-up. Once AlbaDay is zero or below after
            // AlbaUp(), the icon and overlay are hidden and AlbaBtn is shown again.
            if (AlbaDay >= 1)
            {
                AlbaUp();
                if (AlbaDay <= 0)
                {
                    //알바타임다운
                    Alba_Icon.SetActive(false);
                    AlbaBtn.SetActive(true);
                    AdListBox_1.transform.FindChild("Add_Cool").gameObject.SetActive(false);

                }
            }
            // The overlay label shows the days left before the decrement. On the tick where
            // GemGetCoolTime is 1, the overlay is shown and labelled and then hidden again, and
            // the counter then drops to 0.
            if (GemGetCoolTime >= 1)
            {
                Tab4_Panel.transform.FindChild("AddGrid").FindChild("GemBox").FindChild("Add_Cool").gameObject.SetActive(true);
                Tab4_Panel.transform.FindChild("AddGrid").FindChild("GemBox").FindChild("Add_Cool").FindChild("Add_Cool_Label").GetComponent<UILabel>().text = string.Format("{0}\n{1} {2}", TextData[1009], GemGetCoolTime, TextData[2]);

                if (GemGetCoolTime == 1)
                {
                    Tab4_Panel.transform.FindChild("AddGrid").FindChild("GemBox").FindChild("Add_Cool").gameObject.SetActive(false);
                }
                GemGetCoolTime--;
            }

            // This counter is lowered before its label is written, and the advert UI is restored
            // when the counter reaches 1. The last step, from 1 to 0, happens while the icon is
            // already hidden.
            if (AdvertiseHouseTime >= 1)
            {
                AdvertiseHouseTime--;
                AdvertiseIcon.transform.FindChild("Label").GetComponent<UILabel>().text = string.Format("{0} {1}", AdvertiseHouseTime, TextData[2]);
                if (AdvertiseHouseTime == 1)
                {
                    AdListBox_2.transform.FindChild("Add_Cool").gameObject.SetActive(false);
                    AdvertiseIcon.SetActive(false);
                    AdvertiseBtn.SetActive(true);
                }
            }


            if (country[1].Open == 1)
            {
                // Once country[1] is open, LandAutoBuy runs every five days from day 3 (3, 8, 13,
                // 18, 23, 28), which is six times a month.
                if (gamedata.Day == 3 || gamedata.Day == 8 || gamedata.Day == 13 || gamedata.Day == 18 || gamedata.Day == 23 || gamedata.Day == 28)
                {
                    LandAutoBuy();
                }
            }

            if (gamedata.Day == 8 || gamedata.Day == 23)
            {
                HouseRedDot();
            }
            if (gamedata.Day == 9 || gamedata.Day == 24)
            {
                ItemRedDot();
            }
            // Loan totals and the monthly payment are recalculated three times a month, on days 7,
            // 17 and 27.
            if (gamedata.Day == 7 || gamedata.Day == 17 || gamedata.Day == 27)
            {
                LoanUpdate();
            }



            // The calls from here on run every day, whatever the date, except the ones guarded
            // below.
            HouseMiniMoney();
            Company_MonthProfit();
            Manager_Talk();
            Event_Check("0");
            if (gamedata.Day == 10 || gamedata.Day == 25)
            {
                ReputationGradePrint();
            }
            SecretarySystem_Work_Select();//비서 선택지
            LandCooltime();

            if (Illuminati[1].Open == 1)
            {
                Illumi_Cooltime();
            }

            if (CountrySubTabList.activeSelf == true)
            {
                CountryList();
            }


            // GameInit runs after all of the day's changes have been applied.
            GameInit();





            // These messages appear only in the first year, on month 1 days 3 and 10.
            if (gamedata.Age == 1)
            {
                if (gamedata.Month == 1 && gamedata.Day == 3)
                {
                    SystemMessage(TextData[3766]);

                }

                if(gamedata.Month == 1 && gamedata.Day == 10)
                {
                    SystemMessage(TextData[3767]);
                }
            }
        }//if :: 스피드 업
    }







    /// <summary>
    /// The month-end loan charge first subtracts the stored LoanMonthPay. It then reduces each
    /// entry of every house's loan list by that house type's Loan / 480. Example: a Loan of
    /// 4,800,000 lowers each entry by 10,000.
    /// </summary>
    void totalMoneyLoanPay()
    {
        gamedata.TotalMoney -= gamedata.LoanMonthPay;
        for (var i = 1; i <= HouseMax; i++)
        {
            for (var j = 0; j < house[i].HouseLoanMoney.Count; j++)
            {
                house[i].HouseLoanMoney[j] -= house[i].Loan / 480;
                // When a balance reaches zero or below, its remainder is subtracted, so an
                // overshoot returns to TotalMoney; a balance of -2,000 adds 2,000. The entry is
                // then removed, and j steps back so the element that moved into slot j is not
                // skipped.
                if (house[i].HouseLoanMoney[j] <= 0)
                {
                    gamedata.TotalMoney -= house[i].HouseLoanMoney[j];
                    house[i].HouseLoanMoney.RemoveAt(j);
                    j--;
                }
            }

        }
        GameInit();


    }








    /// <summary>
    /// Writes the monthly income estimate to gamedata.MonthMoney. It adds rent from occupied units,
    /// (Num − HouseEmpty) × RentPrice for each house type. It adds half the MonthProfitPrice of
    /// each company whose MAPer is 100 or more, plus every country's EstateProfit. Example: 10
    /// units with 3 empty at rent 1,000 and one such company earning 4,000 give 7,000 + 2,000 plus
    /// country profits.
    /// </summary>
    void MonthMoney()
    {
        decimal res_1 = 0;
        for (int i = 1; i <= HouseMax; i++)
        {
            res_1 += (house[i].Num - house[i].HouseEmpty) * house[i].RentPrice;
        }
        decimal res_2 = 0;
        for (int i = 1; i <= CompanyMax; i++)
        {
            if (company[i].MAPer >= 100)
            {
                res_2 += company[i].MonthProfitPrice / 2;

            }
        }
        decimal res_3 = 0;
        for (int i = 1; i <= CountryMax; i++)
        {
            res_3 += country[i].EstateProfit;
        }

        gamedata.MonthMoney = res_1 + res_2 + res_3;
    }
    /// <summary>
    /// Returns the estimated monthly gold income as a low-to-high range string.
    /// </summary>
    string MonthGold()
    {
        decimal res_1 = 0;
        for (int i = 1; i <= CountryMax; i++)
        {
            // Cities are stored six per country. With j running from 5 down to 0, the index 6i−j
            // covers 6i−5 through 6i, so country 1 uses cities 1–6 and country 2 uses cities 7–12.
            // Only cities with a CityLandBuy of at least 100 count.
            for (int j = 5; j >= 0; j--)
            {
                if (city[6 * i - j].CityLandBuy >= 100)
                {
                    res_1 += city[6 * i - j].GoldGain;

                }
            }
        }
        decimal res_2 = 0;
        for (int i = 1; i <= IllumiMax; i++)
        {
            if (Illuminati[i].LeveragePercent >= 100)
            {
                res_2 += Illuminati[i].InvestNum * Illuminati[i].GetGold;
            }
        }

        // City gold counts at a quarter for the low end and a half for the high end, and
        // Illuminati gold is added in full to both. Example: city gold 8 and Illuminati gold 2
        // give 4 and 6. Because goldPrintString ends with a space, this prints as "4 t ~ 6 t".
        decimal res_max = res_1 * 0.5m + res_2;
        decimal res_min = res_1 * 0.25m + res_2;

        string res = string.Format("{0}{1}{2}{3}", goldPrintString(res_min), "t ~ ", goldPrintString(res_max), "t");
        return res;
    }





    /// <summary>
    /// Rebuilds gamedata.Loan as the sum of every outstanding HouseLoanMoney entry. It adds Loan /
    /// 480 of principal for each open entry, so a house type with a Loan of 480,000 and two entries
    /// adds 2,000 to the monthly payment.
    /// </summary>
    void LoanUpdate()
    {
        decimal TotalloanMoney = 0;
        decimal HouseLoanMonthPay = 0;
        for (int i = 1; i <= HouseMax; i++)
        {
            decimal TotalLoanMoney_2 = 0;
            for (int j = 0; j < house[i].HouseLoanMoney.Count; j++)
            {
                TotalLoanMoney_2 += house[i].HouseLoanMoney[j];
            }
            HouseLoanMonthPay += (house[i].Loan / 480) * house[i].HouseLoanMoney.Count;
            TotalloanMoney += TotalLoanMoney_2;
        }
        gamedata.Loan = TotalloanMoney;
        // A 3% yearly rate. Example: a Loan of 1,200,000 adds 3,000 per
        // month, plus the fixed 1/480 principal for every open house loan.
        decimal loanrate = 0.03m;
        gamedata.LoanMonthPay = ((gamedata.Loan * loanrate) / 12) + HouseLoanMonthPay;
        GameInit();
    }

    /// <summary>
    /// Adds up the monthPay of each listed npc whose secretary flag is 1 and subtracts the total
    /// from TotalMoney in one step.
    /// </summary>
    void SecrePay()
    {
        decimal resPay = 0;
        if (npc_1.secretary == 1)
        {
            resPay += npc_1.monthPay;
        }
        if (npc_3.secretary == 1)
        {
            resPay += npc_3.monthPay;
        }
        if (npc_4.secretary == 1)
        {
            resPay += npc_4.monthPay;
        }
        if (npc_9.secretary == 1)
        {
            resPay += npc_9.monthPay;
        }
        if (npc_12.secretary == 1)
        {
            resPay += npc_12.monthPay;
        }
        if (npc_13.secretary == 1)
        {
            resPay += npc_13.monthPay;
        }
        if (npc_5.secretary == 1)
        {
            resPay += npc_5.monthPay;
        }
        if (npc_11.secretary == 1)
        {
            resPay += npc_11.monthPay;
        }
        if (npc_96.secretary == 1)
        {
            resPay += npc_96.monthPay;

        }
        if (npc_8.secretary == 1)
        {
            resPay += npc_8.monthPay;
        }
        if (npc_23.secretary == 1)
        {
            resPay += npc_23.monthPay;
        }
        if (npc_25.secretary == 1)
        {
            resPay += npc_25.monthPay;
        }
        if (npc_27.secretary == 1)
        {
            resPay += npc_27.monthPay;
        }
        if (npc_28.secretary == 1)
        {
            resPay += npc_28.monthPay;
        }
        if (npc_29.secretary == 1)
        {
            resPay += npc_29.monthPay;
        }




        gamedata.TotalMoney -= resPay;

        // The clamp runs after the deduction and keeps TotalMoney at or below 9e27. The largest
        // value a decimal can hold is about 7.9e28.
        if (gamedata.TotalMoney > 9e27m)
        {
            gamedata.TotalMoney = 9e27m;
        }
    }




    /// <summary>
    /// Formats an amount as groups of four decimal digits, each followed by its unit text from
    /// TextData[63] (10^4) up to TextData[68] (10^24). Only the three highest group positions for
    /// the amount's size are shown, and zero groups are skipped. It works on the absolute value and
    /// adds "-" at the end.
    /// </summary>
    public string moneyPrintString(decimal money)
    {
        bool negative = false;
        if (money < 0)
        {
            money *= -1;
            negative = true;
        }

        // 언어 셋팅
        if (sysLanguage == "Japanese")
        {
            // When sysLanguage is "Japanese", the amount is multiplied by 0.1 before it is split
            // into groups.
            money *= 0.1m;
        }


        // res_1 to res_6 are remainders by falling powers of 10^4. Subtracting neighbouring
        // remainders and dividing leaves one four-digit group each. Example: 123,456,789 gives
        // res_5 = 23,456,789 and res_6 = 6,789, so res_7 = 2,345 and res_8 = 1.
        decimal res_1 = money % 1e24m;
        decimal res_2 = money % 1e20m;
        decimal res_3 = money % 1e16m;
        decimal res_4 = money % 1e12m;
        decimal res_5 = money % 1e8m;
        decimal res_6 = money % 1e4m;

        decimal res_7 = (res_5 - res_6) / 1e4m;//만단위
        decimal res_8 = (res_4 - res_5) / 1e8m;//억단위
        decimal res_9 = (res_3 - res_4) / 1e12m;//조단위
        decimal res_10 = (res_2 - res_3) / 1e16m;//경단위
        decimal res_11 = (res_1 - res_2) / 1e20m;//해단위
        decimal res_12 = (money - res_1) / 1e24m;//자단위

        string res_13 = string.Format("{0:####}", (int)res_6);//그냥
        string res_14 = string.Format("{0:####}{1}", (int)res_7, TextData[63]);//만
        string res_15 = string.Format("{0:####}{1}", (int)res_8, TextData[64]);//억
        string res_16 = string.Format("{0:####}{1}", (int)res_9, TextData[65]);//조
        string res_17 = string.Format("{0:####}{1}", (int)res_10, TextData[66]);//경
        string res_18 = string.Format("{0:####}{1}", (int)res_11, TextData[67]);//해
        string res_19 = string.Format("{0:####}{1}", (int)res_12, TextData[68]);//자
        string res_20 = string.Empty;


        // Example: 123,456,789 falls in the 10^4..10^12 branch and prints "1" + TextData[64] + "
        // 2345" + TextData[63] + " ", dropping the 6,789. Every grouped branch leaves a trailing
        // space.
        if (money >= 1e24m)
        {
            if (res_12 != 0)
            { res_20 = res_20 + res_19 + " "; }//자
            if (res_11 != 0)
            { res_20 = res_20 + res_18 + " "; }//해
            if (res_10 != 0)
            { res_20 = res_20 + res_17 + " "; }//경
        }
        if (money < 1e24m && money >= 1e20m)
        {
            if (res_11 != 0)
            { res_20 = res_20 + res_18 + " "; }//해
            if (res_10 != 0)
            { res_20 = res_20 + res_17 + " "; }//경
            if (res_9 != 0)
            { res_20 = res_20 + res_16 + " "; }//조
        }
        if (money < 1e20m && money >= 1e16m)
        {
            if (res_10 != 0)
            { res_20 = res_20 + res_17 + " "; }//경
            if (res_9 != 0)
            { res_20 = res_20 + res_16 + " "; }//조
            if (res_8 != 0)
            { res_20 = res_20 + res_15 + " "; }//억
        }
        if (money < 1e16m && money >= 1e12m)
        {
            if (res_9 != 0)
            { res_20 = res_20 + res_16 + " "; }//조
            if (res_8 != 0)
            { res_20 = res_20 + res_15 + " "; }//억
            if (res_7 != 0)
            { res_20 = res_20 + res_14 + " "; }//만
        }
        if (money < 1e12m && money >= 1e4m)
        {
            if (res_8 != 0)
            { res_20 = res_20 + res_15 + " "; }//억
            if (res_7 != 0)
            { res_20 = res_20 + res_14 + " "; }//만
        }
        // Amounts below 10^4 print as a plain integer with no trailing space. The cast drops any
        // fraction, so 12.9 prints as 12 and zero prints as 0.
        if (money < 1e4m && money >= 0)
        {
            res_20 = string.Format("{0}", (int)res_6);
        }
        if (negative)
        {
            res_20 = string.Format("{0}{1}", "-", res_20);
        }

        return res_20;
    }






    /// <summary>
    /// Uses the same grouping as moneyPrintString without the language scaling. For amounts below
    /// 10^12 it also prints the units group and up to two decimals, and it ends with a space.
    /// </summary>
    public string goldPrintString(decimal money)
    {
        bool negative = false;
        if (money < 0)
        {
            money *= -1;
            negative = true;
        }
        // Rounded to the two decimals shown, so a fraction such as .999 carries into the units.
        money = System.Math.Round(money, 2, MidpointRounding.AwayFromZero);

        decimal res_1 = money % 1e24m;
        decimal res_2 = money % 1e20m;
        decimal res_3 = money % 1e16m;
        decimal res_4 = money % 1e12m;
        decimal res_5 = money % 1e8m;
        decimal res_6 = money % 1e4m;

        decimal res_7 = (res_5 - res_6) / 1e4m;//만단위
        decimal res_8 = (res_4 - res_5) / 1e8m;//억단위
        decimal res_9 = (res_3 - res_4) / 1e12m;//조단위
        decimal res_10 = (res_2 - res_3) / 1e16m;//경단위
        decimal res_11 = (res_1 - res_2) / 1e20m;//해단위
        decimal res_12 = (money - res_1) / 1e24m;//자단위

        string res_13 = string.Format("{0:####}", (int)res_6);//그냥
        string res_14 = string.Format("{0:####}{1}", (int)res_7, TextData[63]);//만
        string res_15 = string.Format("{0:####}{1}", (int)res_8, TextData[64]);//억
        string res_16 = string.Format("{0:####}{1}", (int)res_9, TextData[65]);//조
        string res_17 = string.Format("{0:####}{1}", (int)res_10, TextData[66]);//경
        string res_18 = string.Format("{0:####}{1}", (int)res_11, TextData[67]);//해
        string res_19 = string.Format("{0:####}{1}", (int)res_12, TextData[68]);//자
        string res_20 = string.Empty;


        if (money >= 1e24m)
        {
            if (res_12 != 0)
            { res_20 = res_20 + res_19 + " "; }//자
            if (res_11 != 0)
            { res_20 = res_20 + res_18 + " "; }//해
            if (res_10 != 0)
            { res_20 = res_20 + res_17 + " "; }//경
        }
        if (money < 1e24m && money >= 1e20m)
        {
            if (res_11 != 0)
            { res_20 = res_20 + res_18 + " "; }//해
            if (res_10 != 0)
            { res_20 = res_20 + res_17 + " "; }//경
            if (res_9 != 0)
            { res_20 = res_20 + res_16 + " "; }//조
        }
        if (money < 1e20m && money >= 1e16m)
        {
            if (res_10 != 0)
            { res_20 = res_20 + res_17 + " "; }//경
            if (res_9 != 0)
            { res_20 = res_20 + res_16 + " "; }//조
            if (res_8 != 0)
            { res_20 = res_20 + res_15 + " "; }//억
        }
        if (money < 1e16m && money >= 1e12m)
        {
            if (res_9 != 0)
            { res_20 = res_20 + res_16 + " "; }//조
            if (res_8 != 0)
            { res_20 = res_20 + res_15 + " "; }//억
            if (res_7 != 0)
            { res_20 = res_20 + res_14 + " "; }//만
        }
        // Below 10^12 the units group and the fraction are added too. Example: 12,345.678 rounds
        // to 12,345.68 and prints "1" + TextData[63] + " 2345.68 ". The "{0:.##}" format gives
        // ".68" with no leading zero, and that is appended straight after the units.
        if (money < 1e12m && money >= 1e4m)
        {
            decimal RndTemp1_1 = System.Math.Truncate(money);
            decimal GetDecimal1;

            GetDecimal1 = money - RndTemp1_1;
            string RndResult1 = string.Format("{0:.##}", GetDecimal1);
            if (res_8 != 0)
            { res_20 = res_20 + res_15 + " "; }//억
            if (res_7 != 0)
            { res_20 = res_20 + res_14 + " "; }//만
            if (res_6 != 0)
            { res_20 = res_20 + res_13 + string.Empty; }//그냥
            if (GetDecimal1 != 0)
            {
                res_20 += RndResult1;
            }

            res_20 += " ";

        }
        // Under 10^4 the integer part is printed even when it is zero, so 0.5 gives "0.5 " and 0
        // gives "0 ".
        if (money < 1e4m && money >= 0)
        {
            decimal RndTemp1_2 = System.Math.Truncate(money);
            decimal GetDecimal2;
            GetDecimal2 = money - RndTemp1_2;
            string RndResult2 = string.Format("{0:.##}", GetDecimal2);
            res_20 = string.Format("{0}", (int)res_6);
            if (GetDecimal2 != 0)
            {
                res_20 += RndResult2;
            }
            res_20 += " ";
        }
        if (negative)
        {
            res_20 = string.Format("{0}{1}", "-", res_20);
        }

        return res_20;
    }
}
