/*
 * Sends numbered analytics events through ServiceLocator's Insights service and mirrors some user
 * facts as parameters on its Notification service, keeping a local copy in the "ParseData" storage
 * entry. Each Track method combines its block base, such as 60000, with the caller's offset, and
 * may then update counters, first-time dates or the channel list. Each such update goes to the
 * notification service and is saved locally at once. Tracker is a lazily built singleton whose
 * constructor also records the device's standard time zone name.
 */
using System;
using Boomlagoon.JSON;
using Branono;

/// <summary>
/// Parameter names shared by the notification service and the local store; ITEM is a prefix that
/// gets an item number appended.
/// </summary>
public class ParseKeys {
	
	public const string LAST_CONNECTION = "lastConnection";
	public const string TOTAL_CONNECTION = "totalConnection";
	public const string FBUID = "FBuid";
	public const string CHANNELS = "Channels";
	public const string PARSE_VERSION = "ParseVersion";
	public const string APP_VERSION = "appVersion";
	public const string LAST_IAP = "lastIAP";
	public const string TOTAL_IAP = "totalIAP";
	
	public const string LAST_NEW_USER = "lastNewUser";
	public const string LAST_LEVEL_3 = "lastLevel3";
	public const string LEVEL = "Level";
	public const string TIME_ZONE = "TimeZone";
	public const string ITEM = "Item";
	
	public const string ASK_BALLOON = "AskBalloon";						// virality
	public const string RECEIVED_BALLOON = "ReceivedBalloon";			// virality
	public const string LAST_RECEIVED_BALLOON = "LastReceivedBalloon";	// virality
	public const string SHARE_LEVEL = "ShareLevel";						// virality
	public const string SHARE_LOTERIE = "ShareLoterie";					// virality
	
	public const string LAST_RATE = "LastRate";
	public const string RATE_GAME = "RateGame";
	
	public const string NOTIFS = "Notifs";
	public const string UPDATED_AT = "updatedAt";
	
	public const string DOWNLOAD = "Download";
	public const string APP_ID = "AppID";
	public const string APP_NAME = "AppName";
	public const string BADGE = "Badge";
}


public class Tracker  {
    public static string DATA_NAME = "ParseData";

	private static readonly object _mutex = new object();   
	private static volatile Tracker _instance = null;
	private IStorage storageParse;
	private JSONObject dataParse;
	
	public bool debug {get; set;}

	public static Tracker Instance {
		get {
			if(_instance == null) {
				lock(_mutex) { 	
		           	if (_instance == null) {				
						_instance = new Tracker();
					}
				}
			}
			return _instance;
		}
	}
	
	public Tracker()
	{
		// A direct new Tracker() also replaces the instance that the getter returns.
		_instance = this;
		
		debug = false;
		
		storageParse = StorageFactory.createPersistentData(DATA_NAME, true); 
		dataParse = storageParse.Data as JSONObject;
		if (dataParse == null) {
			dataParse = new JSONObject ();
		}
		
		// Saving straight after loading writes an empty object when nothing was stored before.
		storageParse.Save (dataParse);
		
		// StandardName is used, so the standard zone name is reported even while daylight saving
		// is in effect.
		_SetString(ParseKeys.TIME_ZONE, TimeZone.CurrentTimeZone.StandardName);
	}
	
    /// <summary>
    /// Flushes only the notification service, because each setter has already saved the local copy.
    /// </summary>
    public void Save()
    {
		_Save ();
	}
	
	/*
	 * insights methods (TACT)
	 */
    public void TrackConnection (string version, string utm, string os = "autofill", string firmware = "autofill", string model = "autofill", string screenSize = "autofill", string connectionType = "autofill", string browser = "autofill")
    {
        this._TrackEvent(10000, InsightsConnectionDatasBuilder.Build(version, utm, os, firmware, model, screenSize, connectionType, browser));
		
		_SetDate(ParseKeys.LAST_CONNECTION, DateUtils.TimeStamp());
		// Counter pattern used throughout: a missing key starts at 1, otherwise the stored value
		// goes up by one, so a stored 4 becomes 5.
		_SetInteger(ParseKeys.TOTAL_CONNECTION, (!dataParse.ContainsKey(ParseKeys.TOTAL_CONNECTION)) ? 1 : Convert.ToInt32(dataParse.GetNumber(ParseKeys.TOTAL_CONNECTION)) + 1);
    }

    public void TrackSource (string utm)
    {
        this._TrackEvent(11000, InsightsSourceDatasBuilder.Build(utm));
		
		// A null or empty utm still sends event 11000 but subscribes to no channel.
		if (!String.IsNullOrEmpty(utm))
		{
			_SubscribeChannel( utm );
		}
    }

    public void TrackInstall (string utm)
    {
        this._TrackEvent(15000, InsightsInstallDatasBuilder.Build(utm));
    }

    public void TrackCreateNewUser (string utm)
    {
        this._TrackEvent(20000, InsightsCreateNewUserDatasBuilder.Build(utm));
    }

    public void TrackStartLoading ()
    {
        this._TrackEvent(20015);
    }

    public void TrackEndLoading ()
    {
        this._TrackEvent(20020);
    }

    public void TrackFTU (int eventIDToAdd)
    {
        this._TrackEvent(30000, eventIDToAdd);
		
		 // LAST_NEW_USER is written only the first time offset 0 is tracked; later calls leave
		 // that first date in place.
		 if(eventIDToAdd == 0 && !dataParse.ContainsKey (ParseKeys.LAST_NEW_USER))
		{
			_SetDate(ParseKeys.LAST_NEW_USER, DateUtils.TimeStamp());
		}
    }

    public void TrackSocialConnection (int eventIDToAdd, string userNetworkID)
    {
        this._TrackEvent(40000, eventIDToAdd, InsightsSocialConnectionDatasBuilder.Build(userNetworkID));
		
		if (!String.IsNullOrEmpty(userNetworkID))
		{
			_SetString(ParseKeys.FBUID, userNetworkID );
		}
    }

    public void TrackStartPlay (int eventIDToAdd, double value)
    {
        this._TrackEvent(45000, eventIDToAdd, InsightsGameplayDatasBuilder.Build(value));
    }

    public void TrackWinLevel (double value)
    {
        this._TrackEvent(46000, InsightsGameplayDatasBuilder.Build(value));
    }

    public void TrackLostLevel ()
    {
        this._TrackEvent(50000);
    }

    public void TrackReachLevel (int eventIDToAdd, double value)
    {
        this._TrackEvent(60000, eventIDToAdd, InsightsGameplayDatasBuilder.Build(value));
		
		// LEVEL is overwritten on every call, while LAST_LEVEL_3 keeps the date on which level 3
		// was first reached.
		_SetInteger(ParseKeys.LEVEL, eventIDToAdd);
		
		if(eventIDToAdd == 3 && !dataParse.ContainsKey (ParseKeys.LAST_LEVEL_3))
		{
			_SetDate(ParseKeys.LAST_LEVEL_3, DateUtils.TimeStamp());
		}
    }

    public void TrackEarn (int eventIDToAdd, double amount)
    {
        this._TrackEvent(70000, eventIDToAdd, InsightsEarnDatasBuilder.Build(amount));
    }

    public void TrackSpend (int eventIDToAdd, double amount)
    {
        this._TrackEvent(80000, eventIDToAdd, InsightsSpendDatasBuilder.Build(amount));
    }

    public void TrackBuy (int eventIDToAdd)
    {
        this._TrackEvent(90000, eventIDToAdd);
		
		// Only item 1 is stored, under the key "Item1" with the value 1, and only once.
		if (eventIDToAdd == 1 && !dataParse.ContainsKey(ParseKeys.ITEM + Convert.ToString(eventIDToAdd)))
		{
			_SetInteger(ParseKeys.ITEM + Convert.ToString(eventIDToAdd), 1);
		}
    }

    public void TrackCompleteMission (int eventIDToAdd)
    {
        this._TrackEvent(100000, eventIDToAdd);
    }

    public void TrackVirality (int eventIDToAdd, double number)
    {
        this._TrackEvent(110000, eventIDToAdd, InsightsViralityDatasBuilder.Build(number));
		
		// Only offsets 1, 3, 4 and 7 touch stored values; any other offset just sends the event.
		// Offset 7 records both a last date and a running total.
		if (eventIDToAdd == 1) // 111000
		{ 
			_SetInteger(ParseKeys.SHARE_LEVEL, (!dataParse.ContainsKey(ParseKeys.SHARE_LEVEL)) ? 1 : Convert.ToInt32(dataParse.GetNumber(ParseKeys.SHARE_LEVEL)) + 1); 
		} 
		else if (eventIDToAdd == 3) // 113000
		{
			_SetInteger(ParseKeys.ASK_BALLOON, (!dataParse.ContainsKey(ParseKeys.ASK_BALLOON)) ? 1 : Convert.ToInt32(dataParse.GetNumber(ParseKeys.ASK_BALLOON)) + 1); 
		}
		else if (eventIDToAdd == 4) // 114000
		{
			_SetInteger(ParseKeys.SHARE_LOTERIE, (!dataParse.ContainsKey(ParseKeys.SHARE_LOTERIE)) ? 1 : Convert.ToInt32(dataParse.GetNumber(ParseKeys.SHARE_LOTERIE)) + 1); 
		}
		else if (eventIDToAdd == 7) // 117000
		{
			// last
			_SetDate(ParseKeys.LAST_RECEIVED_BALLOON, DateUtils.TimeStamp());
			
			// total
			_SetInteger(ParseKeys.RECEIVED_BALLOON, (!dataParse.ContainsKey(ParseKeys.RECEIVED_BALLOON)) ? 1 : Convert.ToInt32(dataParse.GetNumber(ParseKeys.RECEIVED_BALLOON)) + 1); 
		}
    }

    public void TrackPayment (int eventIDToAdd, string amount, string amountEuro, string currency)
    {
        this._TrackEvent(120000, eventIDToAdd, InsightsPaymentDatasBuilder.Build(amount, amountEuro, currency));
		
		// Every payment stamps LAST_IAP and increments TOTAL_IAP, whatever the amount.
		_SetDate(ParseKeys.LAST_IAP, DateUtils.TimeStamp());
		_SetInteger(ParseKeys.TOTAL_IAP, (!dataParse.ContainsKey(ParseKeys.TOTAL_IAP)) ? 1 : Convert.ToInt32(dataParse.GetNumber(ParseKeys.TOTAL_IAP)) + 1);
    }

    public void TrackToken (string notificationToken)
    {
        this._TrackEvent(130000, InsightsTokenDatasBuilder.Build(notificationToken));
		
		// The count goes up only for non-empty tokens, although the event is sent for every call.
		if (!String.IsNullOrEmpty(notificationToken))
		{	
			_SetInteger(ParseKeys.NOTIFS, (!dataParse.ContainsKey(ParseKeys.NOTIFS)) ? 1 : Convert.ToInt32(dataParse.GetNumber(ParseKeys.NOTIFS)) + 1);
		}
    }

    public void TrackJailbroken (string notificationToken)
    {
        this._TrackEvent(140000);
    }

    public void TrackNavigation (int eventIDToAdd)
    {
        this._TrackEvent(150000, eventIDToAdd);
    }

    public void TrackGameplay (int eventIDToAdd, double value)
    {
        this._TrackEvent(160000, eventIDToAdd, InsightsGameplayDatasBuilder.Build(value));
    }

    public void TrackAction (int eventIDToAdd)
    {
        this._TrackEvent(170000, eventIDToAdd);
    }

    public void TrackPush (int eventIDToAdd)
    {
        this._TrackEvent(180000, eventIDToAdd);
		
		// Offset 103 stamps LAST_RATE and increments RATE_GAME; every other offset only sends the
		// event.
		if(eventIDToAdd == 103) // 183000
		{
			// last
			_SetDate(ParseKeys.LAST_RATE, DateUtils.TimeStamp());
			
			// total
			_SetInteger(ParseKeys.RATE_GAME, (!dataParse.ContainsKey(ParseKeys.RATE_GAME)) ? 1 : Convert.ToInt32(dataParse.GetNumber(ParseKeys.RATE_GAME)) + 1);
		}
    }

    public void TrackSpecialPurchase (int eventIDToAdd)
    {
        this._TrackEvent(190000, eventIDToAdd);
    }

    public void TrackError (int eventIDToAdd, string message)
    {
        this._TrackEvent(200000, eventIDToAdd, InsightsErrorDatasBuilder.Build(message));
    }

    public void TrackLoading (int eventIDToAdd)
    {
        this._TrackEvent(210000, eventIDToAdd);
    }

    // You can also fire event manually

    public void TrackEvent (int eventID, JSONObject data = null, int timestamp = -1)
    {
        // Sends eventID exactly as given, without the base-plus-offset rule.
        this._TrackEvent(eventID, data, timestamp);
    }

    private void _TrackEvent (int eventID, int eventIDToAdd, JSONObject data = null, int timestamp = -1)
    {
        // TrackReachLevel(3) sends 60000 + 3 = 60003. An offset at least as large as the base is
        // taken as the full id, so TrackFTU(30005) sends 30005 rather than 60005.
        int n_eventID = eventID + eventIDToAdd;    
		if(eventIDToAdd >= eventID)
			n_eventID = eventIDToAdd;    	
		_TrackEvent (n_eventID, data, timestamp);
    }
    
    private void _TrackEvent (int eventID, JSONObject data = null, int timestamp = -1)
    {
		// data is serialised only for this message, which _Log drops unless debug is set.
		_Log("_TrackEvent -> eventID = " + eventID + ((data == null) ? String.Empty : (" data = " + data.ToString())));
        ServiceLocator.Instance.Insights.TrackEvent(eventID, data, timestamp);
    }
	
	/*
	 * notification methods (TACT)
	 */
	private void _SetString(string paramName, string paramValue)
	{
		_Log ("_SetString -> paramName = " + paramName + " - paramValue = " + paramValue);
        // Each setter pushes to the notification service first, then records the same value
        // locally and saves the whole local object.
        ServiceLocator.Instance.Notification.SetString(paramName, paramValue);
		
		dataParse.Add (paramName, paramValue);
		storageParse.Save(dataParse);
	}
	
	private void _SetInteger(string paramName, int paramValue)
	{
		_Log ("_SetInteger -> paramName = " + paramName + " - paramValue = " + paramValue);
        ServiceLocator.Instance.Notification.SetInteger(paramName, paramValue);
		
		dataParse.Add (paramName, paramValue);
		storageParse.Save(dataParse);
	}
	
	private void _SetDate(string paramName, double paramTimestamp)
	{
		_Log ("_SetDate -> paramName = " + paramName + " - paramTimestamp = " + paramTimestamp);
        ServiceLocator.Instance.Notification.SetDate(paramName, paramTimestamp);
		
		dataParse.Add (paramName, paramTimestamp);
		storageParse.Save(dataParse);
	}
	
	private void _SubscribeChannel(string paramName)
	{
		_Log ("_SubscribeChannel -> paramName = " + paramName);
        // The service subscription is requested before the duplicate check, so it is sent on every
        // call, even for a channel already listed.
        ServiceLocator.Instance.Notification.SubscribeChannel(paramName);
		
		if (dataParse.ContainsKey(ParseKeys.CHANNELS))
		{
			// Channels are kept as one string joined by " - ". With "a - b" stored, subscribing
			// "b" returns here, while subscribing "c" stores "a - b - c".
			if (Array.IndexOf(dataParse.GetString (ParseKeys.CHANNELS).Split(" - "), paramName) >= 0)
				return;
			paramName = dataParse.GetString (ParseKeys.CHANNELS) + " - " + paramName;
		}

		// The first channel is stored alone, with no separator.
		dataParse.Add (ParseKeys.CHANNELS, paramName);
		storageParse.Save(dataParse);	
	}
	
	private void _SendNotificationWhereStringParamEqualsTo(string paramName, string paramValue, string paramMessage, string paramUtm)
	{
		_Log ("_SubscribeChannel -> paramName = " + paramName + " - paramValue = " + paramValue + " - paramMessage = " + paramMessage + " - paramUtm = " + paramUtm);
        ServiceLocator.Instance.Notification.SendNotificationWhereStringParamEqualsTo(paramName, paramValue, paramMessage, paramUtm);
	}
	
	private void _Save()
	{
		_Log ("_Save");
		ServiceLocator.Instance.Notification.Save();
	}
	private void _Log(object message)
	{
		// Messages are printed only when debug is true, which the constructor sets to false.
		if(debug)
		{
			UnityEngine.Debug.Log("Tracker :: " + message);
		}
	}
}
