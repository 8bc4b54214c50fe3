/*
 * Gives the current Unix time in fractional seconds, and turns such a timestamp back into a local
 * DateTime.
 */
using System;

namespace Branono {
	public class DateUtils {
		
		public static double TimeStamp() {
			return (DateTime.UtcNow - DateTime.UnixEpoch).TotalSeconds;
		}
		
		public static DateTime UnixTimeStampToDateTime(double timestamp) {
			return DateTime.UnixEpoch.AddSeconds(timestamp).ToLocalTime();
		}
	}
}
