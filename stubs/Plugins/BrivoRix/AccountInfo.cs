// Stands in for the vendor's sign-in/billing SDK: an account entry of its friend and rank queries,
// kept as the JSON object the SDK sent (the stand-in itself sends no such query answer).
using System.Collections.Generic;
using LitJson;

namespace BrivoRix.Unity3d {
	public class AccountInfo {
		private JsonData data;

		public static AccountInfo fromJsonData(JsonData data) {
			AccountInfo account = new AccountInfo ();
			account.data = data;
			return account;
		}

		public static List<AccountInfo> ListFromJsonData(JsonData data) {
			List<AccountInfo> list = new List<AccountInfo> ();
			for (int i = 0; i < data.Count; i++) {
				list.Add (fromJsonData (data [i]));
			}
			return list;
		}

		public JsonData toJsonData() {
			return data;
		}
	}
}
