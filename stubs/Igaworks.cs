// Plain stand-in for the Adbrix analytics plug-in (IgaworksUnityAOS): events are only logged.
namespace IgaworksUnityAOS
{
	public class IgaworksUnityPluginAOS
	{
		public static class Adbrix
		{
			public enum Currency { KR_KRW, US_USD, JP_JPY }

			public static void purchase(string orderID, string productID, string productName, double price, int quantity, Currency currency, string category)
			{
				UnityEngine.Debug.Log(string.Format("Adbrix purchase {0} {1} {2} {3} x{4} {5} {6}", orderID, productID, productName, price, quantity, currency, category));
			}
		}
	}
}
