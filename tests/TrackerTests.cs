/*
 * Checks Tracker through the shared services from ServiceLocator. The last insights event from
 * each call gives its id and data, and the notification lines show what was pushed. Those lists
 * outlive each test and keep entries from earlier tests, so the checks look at the last event or
 * use Contains. The second test runs two Trackers on one folder, and the second Tracker must add
 * to the counters the first one stored.
 */
using System.Collections.Generic;
using Boomlagoon.JSON;
using Branono;
using Branono.Services;
using Xunit;

public class TrackerTests : StorageFolder {
	
	private InsightsService insights = ServiceLocator.Instance.Insights;
	private NotificationService notification = ServiceLocator.Instance.Notification;
	
	[Fact]
	public void EachEventIsSentWithItsIdAndItsBuildersData() {
		Tracker tracker = new Tracker();
		
		tracker.TrackVirality(1, 2);
		Assert.Equal(110001, LastEvent().Key);
		Assert.Equal(2, LastEvent().Value.GetNumber("number"));
		
		tracker.TrackFTU(30005);
		Assert.Equal(30005, LastEvent().Key);
		
		tracker.TrackStartLoading();
		Assert.Equal(20015, LastEvent().Key);
		// This call sends only the event id and no data object.
		Assert.Null(LastEvent().Value);
		
		tracker.TrackConnection("1.2", "mail");
		Assert.Equal(10000, LastEvent().Key);
		// The tracker fills the six device fields with "autofill", and the text lists the keys in
		// the builder's order.
		Assert.Equal("{\"version\":\"1.2\",\"utm\":\"mail\",\"os\":\"autofill\",\"firmware\":\"autofill\",\"model\":\"autofill\",\"screenSize\":\"autofill\",\"connectionType\":\"autofill\",\"browser\":\"autofill\"}", LastEvent().Value.ToString());
	}
	
	[Fact]
	public void PlayerParametersArePushedStoredAndCountedOnByANewTracker() {
		Tracker tracker = new Tracker();
		tracker.TrackConnection("1.2", "mail");
		tracker.TrackPayment(1, "0.99", "0.89", "EUR");
		tracker.TrackSource("mail");
		tracker.TrackVirality(1, 1);
		tracker.TrackPush(103);
		tracker.TrackToken("token");
		tracker.TrackBuy(1);
		
		tracker = new Tracker();
		tracker.TrackConnection("1.2", "mail");
		tracker.TrackSource("facebook");
		tracker.TrackSource("mail");
		tracker.TrackVirality(1, 1);
		tracker.Save();
		
		JSONObject stored = StorageFactory.createPersistentData(Tracker.DATA_NAME, true).JsonData;
		// The counts come back as doubles from the parsed file. The channels hold "mail" from the
		// first Tracker and "facebook" from the second; the second Tracker's repeated "mail" is
		// not added again.
		Assert.Equal(new object[] { 2.0, 1.0, "mail - facebook", 2.0, 1.0, 1.0, 1.0 },
			new object[] { stored.GetNumber(ParseKeys.TOTAL_CONNECTION), stored.GetNumber(ParseKeys.TOTAL_IAP), stored.GetString(ParseKeys.CHANNELS),
				stored.GetNumber(ParseKeys.SHARE_LEVEL), stored.GetNumber(ParseKeys.RATE_GAME), stored.GetNumber(ParseKeys.NOTIFS), stored.GetNumber(ParseKeys.ITEM + "1") });
		Assert.True(stored.ContainsKey(ParseKeys.LAST_CONNECTION) && stored.ContainsKey(ParseKeys.LAST_IAP) && stored.ContainsKey(ParseKeys.LAST_RATE));
		Assert.Contains("SetInteger totalConnection = 2", notification.Sent);
		Assert.Contains("SubscribeChannel facebook", notification.Sent);
		// The final Save is pushed after every parameter has been pushed.
		Assert.Equal("Save", notification.Sent[notification.Sent.Count - 1]);
	}
	
	private KeyValuePair<int, JSONObject> LastEvent() {
		return insights.Events[insights.Events.Count - 1];
	}
}
