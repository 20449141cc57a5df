// Stands in for the vendor's sign-in/billing SDK: its order record (NtOrderInfo) and product table.
using System.Collections.Generic;
using LitJson;

namespace BrivoRix.Unity3d {
	public class NtOrderInfo {
		public string productId;
		public string orderId;
		public string orderDesc;
		public int productCount;
		public float productCurrentPrice;
		public int orderStatus;
		public string transactionReceipt;

		// productId -> price of the products the game registered
		private static readonly Dictionary<string, float> productPrices = new Dictionary<string, float> ();

		public static void regProduct(string productId, string productName, float price, int eRatio) {
			productPrices [productId] = price;
		}

		public static bool hasProduct(string productId) {
			return productPrices.ContainsKey (productId);
		}

		internal static float priceOf(string productId) {
			float price;
			return productPrices.TryGetValue (productId, out price) ? price : 0f;
		}

		public static NtOrderInfo FromJsonData(JsonData data) {
			NtOrderInfo order = new NtOrderInfo ();
			order.productId = (string)data ["productId"];
			order.orderId = (string)data ["orderId"];
			order.orderDesc = (string)data ["orderDesc"];
			order.productCount = (int)data ["productCount"];
			order.productCurrentPrice = (float)(double)data ["productCurrentPrice"];
			order.orderStatus = (int)data ["orderStatus"];
			order.transactionReceipt = (string)data ["transactionReceipt"];
			return order;
		}

		internal JsonData toJsonData() {
			JsonData data = new JsonData ();
			data ["productId"] = productId ?? "";
			data ["orderId"] = orderId ?? "";
			data ["orderDesc"] = orderDesc ?? "";
			data ["productCount"] = productCount;
			data ["productCurrentPrice"] = (double)productCurrentPrice;
			data ["orderStatus"] = orderStatus;
			data ["transactionReceipt"] = transactionReceipt ?? "";
			return data;
		}
	}
}
