/*
 * Passes Load on to UserData, and saves UserData's own current JsonData back through it; UserData
 * must be set before either call.
 */
namespace Branono.Services {
	public class CloudUserData : ICloudUserData {
		
		public IStorage UserData { get; set; }
		
		public virtual bool Load() {
			return UserData.Load();
		}
		
		public virtual bool Save() {
			return UserData.Save(UserData.JsonData);
		}
	}
}
