/*
 * Checks that UserDataModel and Pub data survive into new instances, using a fresh folder for each
 * test. A second model or Pub reads what the first one saved. The finished level is set by writing
 * straight into the model's storage, and the video count is read back from Pub's own file.
 */
using System.Collections.Generic;
using Boomlagoon.JSON;
using Branono;
using Branono.Services;
using Xunit;

public class PlayerDataTests : StorageFolder {
	
	[Fact]
	public void SaveWritesTheUserAndPushesAndANewModelLoadsItBack() {
		GameContext context = new GameContext();
		// No file exists yet, so JsonData is null; FromJson is expected to report false and to
		// leave the starting 40 coins in place.
		Assert.False(context.userDataModel.FromJson(context.userDataModel.UserData.JsonData));
		Assert.Equal(40, context.userDataModel.MyUser.CoinCount);
		int pushes = 0;
		// The listener is added after construction, so only the save below can raise the count.
		context.dispatcher.AddListener(CloudEvent.PUSH, data => pushes++);
		
		VOUser user = context.userDataModel.MyUser;
		user.CoinCount = 75;
		user.NotationState = UserDataModel.LATER;
		user.LikeState = UserDataModel.LIKE;
		user.FirstConnect = true;
		user.LastIAP = 3;
		user.TotalIAP = 2;
		user.TSRegister = 1234;
		Assert.True(context.userDataModel.Save());
		Assert.Equal(1, pushes);
		
		VOUser loaded = new UserDataModel().MyUser;
		Assert.Equal(new object[] { 75, "later", "like", true, 3, 2, 1234 },
			new object[] { loaded.CoinCount, loaded.NotationState, loaded.LikeState, loaded.FirstConnect, loaded.LastIAP, loaded.TotalIAP, loaded.TSRegister });
	}
	
	[Fact]
	public void PubSettingsAreReadBackByANewPub() {
		new Pub().Save("startVideoANlevel", 6);
		Pub.Instance.Save("NPU_maxVideosWatchedPerDay", 12);
		
		Pub pub = new Pub();
		Assert.Equal(6, pub.startVideoANlevel);
		Assert.Equal(12, pub.NPU_maxVideosWatchedPerDay);
	}
	
	[Fact]
	public void PubRewardIsOfferedFromTheVideoLevelUpToTheDailyMaximum() {
		Pub pub = new Pub();
		GameContext context = new GameContext();
		
		FinishLevel(context, 1);
		Assert.False(pub.canShowPubReward());
		FinishLevel(context, 2);
		Assert.True(pub.canShowPubReward());
		
		for (int i = 0; i < pub.maxVideosWatchedPerDay; i++) {
			pub.saveShowPubReward();
		}
		Assert.False(pub.canShowPubReward());
		
		// a non-paying player from NPU_startAtNLevel on may watch NPU_maxVideosWatchedPerDay
		FinishLevel(context, pub.NPU_startAtNLevel - 1);
		Assert.True(pub.canShowPubReward());
		
		context.userDataModel.MyUser.TotalIAP = 1;
		Assert.False(pub.canShowPubReward());
		context.userDataModel.MyUser.TotalIAP = 0;
		
		// With no zones configured, the AdColony stub has no video for any zone, so the reward is
		// refused.
		AdColony.Configure("1.0", pub.GetPubAppID(), new string[0]);
		Assert.False(pub.canShowPubReward());
	}
	
	[Fact]
	public void PubCountsTodaysVideosAndStartsAgainOnAnotherDay() {
		Pub pub = new Pub();
		// Stores a past date with a count of 4. The next save sees a different day and restarts
		// the count at 1, and the save after that makes it 2.
		pub.Save("adColony_date", "1/1/2000");
		pub.Save("adColony_count", 4);
		
		pub.saveShowPubReward();
		Assert.Equal(1, StoredVideosCount());
		pub.saveShowPubReward();
		Assert.Equal(2, StoredVideosCount());
	}
	
	private void FinishLevel(GameContext context, int level) {
		JSONObject json = new JSONObject();
		json.Add("level", level);
		// Replaces the whole stored user JSON with only this level, stored as a double.
		context.userDataModel.UserData.Save(json);
	}
	
	private double StoredVideosCount() {
		return StorageFactory.createPersistentData(Pub.DATA_NAME, true).JsonData.GetNumber("adColony_count");
	}
}
