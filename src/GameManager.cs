/*
 * Handles the results of in-app gem purchases and routes the device back action through the game's
 * open panels. A completed purchase is matched to one of six products; the player is credited
 * gems, shown a message and the game state is refreshed. The purchase is then reported for
 * tracking and to the payment server, and saved locally and to the server. The back action closes
 * the top-most open panel in a fixed priority order, and it is ignored entirely while the stop
 * panel is shown.
 */
using System;
using Nas;
using UnityEngine;
using UnityEngine.Purchasing;

public partial class GameManager : Nas.EventHandler, IStoreListener
{
	/// <summary>
	/// Compares the purchased product id by exact ordinal match against six product constants. Each
	/// matched branch adds its gem amount, shows its message text and calls GameInit before
	/// reporting the sale, so the refreshed state already includes the new gems. The same gem
	/// amount is passed to SavePayment. An id that matches no constant credits nothing, but the
	/// saves at the end still run.
	/// </summary>
	private void ProcessSuccessfulPurchase(PurchaseEventArgs args)
	{
		if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_1, StringComparison.Ordinal))
		{
			gamedata.gem += 50;
			SystemMessage(TextData[3708]);
			GameInit();
			IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.purchase("1", "gem.1", "Gem_50", 1000.0, 1, IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.Currency.KR_KRW, "Gem");
			Singleton<WebDataManager>.Instance.SavePayment(authkey, 50, WebDataManager.PaymentType.TRY_BUY, WebDataManager.CashType.BUY_CASH, OnSavePaymentDateComplete);
		}
		else if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_2, StringComparison.Ordinal))
		{
			gamedata.gem += 275;
			SystemMessage(TextData[3709]);
			GameInit();
			IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.purchase("2", "gem.2", "Gem_275", 5000.0, 1, IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.Currency.KR_KRW, "Gem");
			Singleton<WebDataManager>.Instance.SavePayment(authkey, 275, WebDataManager.PaymentType.TRY_BUY, WebDataManager.CashType.BUY_CASH, OnSavePaymentDateComplete);
		}
		else if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_3, StringComparison.Ordinal))
		{
			gamedata.gem += 600;
			SystemMessage(TextData[3710]);
			GameInit();
			IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.purchase("3", "gem.3", "Gem_600", 10000.0, 1, IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.Currency.KR_KRW, "Gem");
			Singleton<WebDataManager>.Instance.SavePayment(authkey, 600, WebDataManager.PaymentType.TRY_BUY, WebDataManager.CashType.BUY_CASH, OnSavePaymentDateComplete);
		}
		else if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_4, StringComparison.Ordinal))
		{
			gamedata.gem += 1400;
			SystemMessage(TextData[3711]);
			GameInit();
			IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.purchase("4", "gem.4", "Gem_1400", 20000.0, 1, IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.Currency.KR_KRW, "Gem");
			Singleton<WebDataManager>.Instance.SavePayment(authkey, 1400, WebDataManager.PaymentType.TRY_BUY, WebDataManager.CashType.BUY_CASH, OnSavePaymentDateComplete);
		}
		else if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_5, StringComparison.Ordinal))
		{
			gamedata.gem += 10000;
			SystemMessage(TextData[3712]);
			GameInit();
			IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.purchase("5", "gem.5", "Gem_10000", 100000.0, 1, IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.Currency.KR_KRW, "Gem");
			Singleton<WebDataManager>.Instance.SavePayment(authkey, 10000, WebDataManager.PaymentType.TRY_BUY, WebDataManager.CashType.BUY_CASH, OnSavePaymentDateComplete);
		}
		else if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_6, StringComparison.Ordinal))
		{
			// Unlike the other five branches, this product also sets UpAdd to 1, sets
			// TimeScaleFactor back to 1 and hides the gem shop panel. It makes no analytics call.
			gamedata.UpAdd = 1;
			gamedata.gem += 2000;
			SystemMessage(TextData[5052]);
			GameInit();
			TimeScaleFactor = 1f;
			GemShop_Panel.SetActive(false);
			Singleton<WebDataManager>.Instance.SavePayment(authkey, 2000, WebDataManager.PaymentType.TRY_BUY, WebDataManager.CashType.BUY_CASH, OnSavePaymentDateComplete);
		}
		// This runs after every purchase, matched or not, so the local save happens before the
		// server save is attempted.
		SaveData();
		// The empty catch means an exception from the server save cannot escape purchase handling.
		// The gems and the local save stay in place either way.
		try
		{
			SeverSave("1");
		}
		catch
		{
		}
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
	}

	/// <summary>
	/// The label is looked up by the child name "Message_Label" on every call. If that child is
	/// renamed or missing, FindChild returns null and setting the text throws.
	/// </summary>
	private void SystemPanel_Open(string Message)
	{
		SystemMessage_Panel.SetActive(true);
		SystemMessage_Panel.transform.FindChild("Message_Label").GetComponent<UILabel>().text = Message;
	}

	public void SystemPanel_Close()
	{
		SystemMessage_Panel.SetActive(false);
	}

	public void restore()
	{
		InitializeGPGS();
		ClickEvent();
		InitializePurchasing();
	}

	/// <summary>
	/// Nothing happens while the stop panel is active. Otherwise each check below closes one panel
	/// and returns, so one back press closes one layer. For example, with both the option panel and
	/// the gem shop open, only the option panel closes.
	/// </summary>
	public void GameBack()
	{
		if (!IdStop_Panel.activeSelf)
		{
			if (House_Panel.activeInHierarchy)
			{
				HousePurchase(House_Panel);
				return;
			}
			if (ConfirmBtn3_Panel.activeSelf)
			{
				ConfirmBTN3_CancelBtn();
				return;
			}
			if (GameGuide_Panel.activeSelf)
			{
				GameGuidePanel();
				return;
			}
			if (ConfirmBtn2_Panel.activeInHierarchy)
			{
				ConfirmBTN2_CancelBtn();
				return;
			}
			if (ServerSave_Panel.activeInHierarchy)
			{
				ServerSave_Panel_Open();
				return;
			}
			if (Option_Panel.activeInHierarchy)
			{
				OptionPanel();
				return;
			}
			if (SecretaryUpConfirmObj.activeInHierarchy)
			{
				SecretaryUpConfirmObj.SetActive(false);
				return;
			}
			if (Event_Panel.activeInHierarchy)
			{
				EventPopUp(0, house[1]);
				return;
			}
			if (HouseEvent_Panel.activeInHierarchy)
			{
				HousePriceEvent();
				return;
			}
			if (SecretaryInfo_Panel.activeInHierarchy)
			{
				SecretaryInfo(House_Panel);
				return;
			}
			if (SecretaryArrange_Panel.activeSelf)
			{
				SecretaryArrange_Open();
				return;
			}
			if (GemShop_Panel.activeInHierarchy)
			{
				GemShop();
				return;
			}
			if (LoanPayBack_Panel.activeInHierarchy)
			{
				LoanPayBackPanel();
				return;
			}
			// The merger panel is closed only while its Close_Btn is visible. Otherwise the press
			// falls through to the later checks.
			if (CompanyMA_Panel.activeInHierarchy && CompanyMA_Panel.transform.FindChild("MA_Panel").FindChild("Close_Btn").gameObject.activeSelf)
			{
				Company_MA_Progress_Close(CompanyMA_Panel);
				return;
			}
			if (Company_Panel.activeInHierarchy)
			{
				CompanyInfo_Panel(Company_Panel);
				return;
			}
			if (Union_Panel.activeInHierarchy)
			{
				Union_PopUp();
				return;
			}
			if (Country_Panel.activeInHierarchy)
			{
				CountryInfo_Panel(Country_Panel);
				return;
			}
			// When no tab panel is open, an open grade description is closed through TabClose.
			// Otherwise Confirm_Btn2(1) runs, the same call that GameOverBtn makes.
			if (!Tab1_Panel.activeInHierarchy && !Tab2_Panel.activeSelf && !ItemTab2_Panel.activeSelf && !ItemTab3_Panel.activeSelf && !ItemTab4_Panel.activeSelf && !Tab3_Panel.activeInHierarchy && !Tab4_Panel.activeInHierarchy && !Tab5_Panel.activeSelf && !CompanyTab_Panel.activeSelf && !CountrySubTabList.activeSelf && !IllumiListTab_Panel.activeSelf)
			{
				if (GradeDesc_Panel.activeSelf)
				{
					TabClose();
				}
				else
				{
					Confirm_Btn2(1);
				}
				return;
			}
			TabClose();
		}
	}

	public void GameOverBtn()
	{
		Confirm_Btn2(1);
	}

	/// <summary>
	/// Once this runs, GameBack returns immediately on every later press, so the back action cannot
	/// dismiss this panel.
	/// </summary>
	public void IdStop()
	{
		BGM.mute = true;
		TimeScaleFactor = 0f;
		IdStop_Panel.SetActive(true);
	}
}
