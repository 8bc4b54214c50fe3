// Stand-in for the push-notification server's client (not rebuilt here): prints each call it would send and keeps it as a line.
using System.Collections.Generic;

namespace Branono.Services {
	public class NotificationService {
		
		public List<string> Sent = new List<string>();
		
		public void SetString(string paramName, string paramValue) {
			Send("SetString " + paramName + " = " + paramValue);
		}
		
		public void SetInteger(string paramName, int paramValue) {
			Send("SetInteger " + paramName + " = " + paramValue);
		}
		
		public void SetDate(string paramName, double paramTimestamp) {
			Send("SetDate " + paramName + " = " + paramTimestamp);
		}
		
		public void SubscribeChannel(string channel) {
			Send("SubscribeChannel " + channel);
		}
		
		public void SendNotificationWhereStringParamEqualsTo(string paramName, string paramValue, string message, string utm) {
			Send("SendNotification where " + paramName + " = " + paramValue + " -> " + message + " (" + utm + ")");
		}
		
		public void Save() {
			Send("Save");
		}
		
		private void Send(string line) {
			UnityEngine.Debug.Log("NotificationService :: " + line);
			Sent.Add(line);
		}
	}
}
