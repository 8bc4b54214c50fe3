/*
 * The first access to Instance creates the only ServiceLocator, which in turn creates one
 * InsightsService and one NotificationService; every later caller gets those same objects.
 */
using Branono.Services;

namespace Branono {
	public class ServiceLocator {
		
		private static ServiceLocator _instance = null;
		
		public InsightsService Insights { get; private set; }
		public NotificationService Notification { get; private set; }
		
		public static ServiceLocator Instance {
			get {
				if (_instance == null) {
					_instance = new ServiceLocator();
				}
				return _instance;
			}
		}
		
		private ServiceLocator() {
			Insights = new InsightsService();
			Notification = new NotificationService();
		}
	}
}
