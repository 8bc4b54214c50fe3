// The insights events' data: each builder returns its arguments under their parameter names.
using Boomlagoon.JSON;

namespace Branono {
	public class InsightsDatas {
		/// <summary>
		/// Starts every builder's object with its first key. String and double arguments reach the
		/// JSONValue parameter through its implicit conversions.
		/// </summary>
		public static JSONObject Build(string name, JSONValue value) {
			JSONObject data = new JSONObject();
			data.Add(name, value);
			return data;
		}
	}
	
	public class InsightsConnectionDatasBuilder {
		/// <summary>
		/// TrackerTests compares this object's full JSON text, so renaming a key or changing the
		/// order of keys changes the text that test expects.
		/// </summary>
		public static JSONObject Build(string version, string utm, string os, string firmware, string model, string screenSize, string connectionType, string browser) {
			JSONObject data = InsightsDatas.Build("version", version);
			data.Add("utm", utm);
			data.Add("os", os);
			data.Add("firmware", firmware);
			data.Add("model", model);
			data.Add("screenSize", screenSize);
			data.Add("connectionType", connectionType);
			data.Add("browser", browser);
			return data;
		}
	}
	
	public class InsightsPaymentDatasBuilder {
		/// <summary>
		/// Amounts travel as strings here, unlike the double amounts taken by the earn and spend
		/// builders.
		/// </summary>
		public static JSONObject Build(string amount, string amountEuro, string currency) {
			JSONObject data = InsightsDatas.Build("amount", amount);
			data.Add("amountEuro", amountEuro);
			data.Add("currency", currency);
			return data;
		}
	}
	
	public class InsightsSourceDatasBuilder {
		/// <summary>
		/// The source, install and new-user builders all produce the same one-key object; only the
		/// event id sent with it tells them apart.
		/// </summary>
		public static JSONObject Build(string utm) {
			return InsightsDatas.Build("utm", utm);
		}
	}
	
	public class InsightsInstallDatasBuilder {
		public static JSONObject Build(string utm) {
			return InsightsDatas.Build("utm", utm);
		}
	}
	
	public class InsightsCreateNewUserDatasBuilder {
		public static JSONObject Build(string utm) {
			return InsightsDatas.Build("utm", utm);
		}
	}
	
	public class InsightsSocialConnectionDatasBuilder {
		public static JSONObject Build(string userNetworkID) {
			return InsightsDatas.Build("userNetworkID", userNetworkID);
		}
	}
	
	public class InsightsGameplayDatasBuilder {
		/// <summary>
		/// The numeric builders take doubles, so int arguments widen and the stored value reads
		/// back as a double. TrackerTests shows this when GetNumber("number") returns 2.
		/// </summary>
		public static JSONObject Build(double value) {
			return InsightsDatas.Build("value", value);
		}
	}
	
	public class InsightsEarnDatasBuilder {
		public static JSONObject Build(double amount) {
			return InsightsDatas.Build("amount", amount);
		}
	}
	
	public class InsightsSpendDatasBuilder {
		public static JSONObject Build(double amount) {
			return InsightsDatas.Build("amount", amount);
		}
	}
	
	public class InsightsViralityDatasBuilder {
		public static JSONObject Build(double number) {
			return InsightsDatas.Build("number", number);
		}
	}
	
	public class InsightsTokenDatasBuilder {
		public static JSONObject Build(string notificationToken) {
			return InsightsDatas.Build("notificationToken", notificationToken);
		}
	}
	
	public class InsightsErrorDatasBuilder {
		public static JSONObject Build(string message) {
			return InsightsDatas.Build("message", message);
		}
	}
}
