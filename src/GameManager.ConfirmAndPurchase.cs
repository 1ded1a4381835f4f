/*
 * Runs two confirmation dialogs, the timed gem boosts they start, and the in-app purchase
 * callbacks. Confirm_Btn2 and Confirm_Btn3 store the requested kind in a field and show their
 * panel. The matching OK handler reads that field later, so a Confirm call must come before its
 * OK. The boosts keep their days left in SpeedDay, AlbaDay and AdvertiseHouseTime:
 * ConfirmBTN3_OkBtn sets them, speedup and AlbaUp count them down, and BoostLoad rebuilds their
 * icons and buttons from them after loading. InitializePurchasing registers six consumable
 * products, OnInitialized keeps the store controller, and BuyProductID can only buy once that
 * controller is set.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

public partial class GameManager : Nas.EventHandler, IStoreListener
{
	#region 확인 창
	/// <summary>
	/// The kind chosen by the last Confirm_Btn2 call; ConfirmBTN2_OkBtn branches on it once the
	/// player confirms.
	/// </summary>
	private int ConfirmKind2;
	private int ConfirmKind3;

	/// <summary>
	/// 1 quit, 6 upgrade needed or cooldown running, 7 watch an ad for gems.
	/// </summary>
	public void Confirm_Btn2(int kind)
	{
		ConfirmKind2 = kind;
		ConfirmBtn2_Panel.SetActive(true);
		// Kind 1 shows text 5101, kind 6 shows 5102, and every other kind, 7 included, shows 5103.
		ConfirmBtn2_Panel.transform.FindChild("Message_Label").GetComponent<UILabel>().text = TextData[kind == 1 ? 5101 : kind == 6 ? 5102 : 5103];
	}

	/// <summary>
	/// 1 arena for 1 gem, 2 house advert for 1 gem, 3 meditation speed-up for 2 gems.
	/// </summary>
	public void Confirm_Btn3(int kind)
	{
		ConfirmKind3 = kind;
		ConfirmBtn3_Panel.SetActive(true);
		// The text id is offset by the kind: kind 1 gives 5104, 2 gives 5105 and 3 gives 5106.
		ConfirmBtn3_Panel.transform.FindChild("Message_Label").GetComponent<UILabel>().text = TextData[5103 + kind];
	}

	public void ConfirmBTN2_CancelBtn()
	{
		ConfirmBtn2_Panel.SetActive(false);
	}

	public void ConfirmBTN3_CancelBtn()
	{
		ConfirmBtn3_Panel.SetActive(false);
	}

	public void ConfirmBTN2_OkBtn()
	{
		// The panel is hidden first, so a kind matching no branch only closes the dialog.
		ConfirmBtn2_Panel.SetActive(false);
		if (ConfirmKind2 == 1)
		{
			// The game is written to PlayerPrefs before quitting, so progress made since the last
			// save is kept.
			SaveData();
			Application.Quit();
		}
		else if (ConfirmKind2 == 6)
		{
			// GemShop toggles the gem shop panel and pauses the game while that panel is open.
			GemShop();
		}
		else if (ConfirmKind2 == 7)
		{
			// The rewarded video reports its outcome through AdResult, not through a return value.
			Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = AdResult });
		}
	}

	private void AdResult(ShowResult result)
	{
		// Only a video watched to the end gives the gem; Skipped and Failed give nothing.
		if (result == ShowResult.Finished)
		{
			gamedata.gem += 1;
			SystemMessage(TextData[5107]);
			// Redraws the main panel so the new gem count shows.
			GameInit();
		}
	}

	/// <summary>
	/// Spends the gems and starts the boost; dayUpdate ends it.
	/// </summary>
	public void ConfirmBTN3_OkBtn()
	{
		ConfirmBtn3_Panel.SetActive(false);
		if (ConfirmKind3 == 1)
		{
			gamedata.gem -= 1;
			// Each boost runs for BoostDays, which is 30 days; the day counter alone measures how
			// long it has left.
			AlbaDay = BoostDays;
			Alba_Icon.SetActive(true);
			AlbaBtn.SetActive(false);
			AdListBox_1.transform.FindChild("Add_Cool").gameObject.SetActive(true);
		}
		else if (ConfirmKind3 == 2)
		{
			gamedata.gem -= 1;
			AdvertiseHouseTime = BoostDays;
			AdvertiseIcon.SetActive(true);
			AdvertiseBtn.SetActive(false);
			AdListBox_2.transform.FindChild("Add_Cool").gameObject.SetActive(true);
		}
		else if (ConfirmKind3 == 3)
		{
			gamedata.gem -= 2;
			SpeedDay = BoostDays;
			// Doubles the rate at which Update adds game time, so each boost day passes in half
			// the real time.
			TimeScaleSpeedUpFactor = 2;
			TimeUp.SetActive(true);
			SpeedUpBtn.SetActive(false);
			AdListBox_3.transform.FindChild("Add_Cool").gameObject.SetActive(true);
		}
		// Runs for every kind, so the new gem count is redrawn.
		GameInit();
	}
	#endregion

	#region 부스트
	private const int BoostDays = 30;

	private void speedup()
	{
		SpeedDay--;
	}

	/// <summary>
	/// A day of the arena job: one more day's wage.
	/// </summary>
	private void AlbaUp()
	{
		AlbaDay--;
		// Decimal division by 30m gives one day's share of the monthly wage, for example 3,000,000
		// / 30 = 100,000 per call.
		gamedata.TotalMoney += gamedata.WorkMonthMoney / 30m;
	}

	/// <summary>
	/// A loaded game's running boosts go on as ConfirmBTN3_OkBtn started them.
	/// </summary>
	private void BoostLoad()
	{
		// A speed boost with at least one day left restores the doubled rate; otherwise the rate
		// resets to 1.
		TimeScaleSpeedUpFactor = SpeedDay >= 1 ? 2 : 1;
		TimeUp.SetActive(SpeedDay >= 1);
		SpeedUpBtn.SetActive(SpeedDay < 1);
		AdListBox_3.transform.FindChild("Add_Cool").gameObject.SetActive(SpeedDay >= 1);
		Alba_Icon.SetActive(AlbaDay >= 1);
		AlbaBtn.SetActive(AlbaDay < 1);
		AdListBox_1.transform.FindChild("Add_Cool").gameObject.SetActive(AlbaDay >= 1);
		// dayUpdate ends the advert when 1 day is left.
		AdvertiseIcon.SetActive(AdvertiseHouseTime > 1);
		AdvertiseBtn.SetActive(AdvertiseHouseTime <= 1);
		AdListBox_2.transform.FindChild("Add_Cool").gameObject.SetActive(AdvertiseHouseTime > 1);
	}
	#endregion

	#region 결제
	private IStoreController m_StoreController;

	private void InitializePurchasing()
	{
		// StandardPurchasingModule picks the app store for the platform the game runs on.
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(kProductIDConsumable_1, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_2, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_3, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_4, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_5, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_6, ProductType.Consumable);
		// Unity IAP answers later through OnInitialized or OnInitializeFailed on this object.
		UnityPurchasing.Initialize(this, builder);
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		// Until this runs, m_StoreController stays null and BuyProductID refuses every purchase.
		m_StoreController = controller;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed: " + error);
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		ProcessSuccessfulPurchase(args);
		// Complete tells Unity IAP the purchase is finished, so the store will not send this
		// transaction again.
		return PurchaseProcessingResult.Complete;
	}

	/// <summary>
	/// The gem shop's buttons: asks the store for the product.
	/// </summary>
	public void BuyProductID(string productId)
	{
		// A press before the store has finished initializing only logs a message.
		if (m_StoreController == null)
		{
			Debug.Log("BuyProductID: store not initialized");
			return;
		}
		Product product = m_StoreController.products.WithID(productId);
		// The id must be one of the six products registered in InitializePurchasing; any other id
		// gives null here.
		if (product != null && product.availableToPurchase)
		{
			m_StoreController.InitiatePurchase(product);
		}
		else
		{
			Debug.Log("BuyProductID: not purchasing product " + productId);
		}
	}

	/// <summary>
	/// SeverSave passes this as the server's callback; it only logs the result.
	/// </summary>
	private void OnSavePaymentDateComplete(string result)
	{
		Debug.Log("SavePayment: " + result);
	}

	private void InitializeGPGS()
	{
		Social.localUser.Authenticate((bool success) =>
		{
			if (success)
			{
				// On success the platform user id becomes authkey, which the server save and ban
				// check send. On failure authkey keeps its earlier value.
				authkey = Social.localUser.id;
			}
		});
	}
	#endregion
}
