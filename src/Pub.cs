/*
 * Holds ad-display settings and counts rewarded AdColony videos per day, persisted in the
 * "PubData" storage entry. The lazily built singleton loads stored overrides of its level
 * thresholds and daily caps when it is constructed. canShowPubReward checks that the user has no
 * in-app purchases, that the next level has reached startVideoANlevel, that today's video count is
 * under the cap, and that AdColony has a video ready. saveShowPubReward bumps that count and
 * stamps today's date, and the check compares against that date to reset the count on each new
 * day.
 */
using UnityEngine;
using Boomlagoon.JSON;
using System;
using Branono;
using Branono.Services;

public class Pub  {
    public static string DATA_NAME = "PubData";

	private static readonly object _mutex = new object();   
	private static volatile Pub _instance = null;
	
	public ICloudUserData UserData{ get; set; }
	
	public int startInterAtNlevel = 3;
	public int repeatInterAfterNgames = 4;
	public bool NPU = false;
	public int NPU_startAtNLevel = 8;
	public int NPU_repeatInterAfterNgames = 2;

	public int startBannerANlevel = 3;
	
	public int startVideoANlevel = 3;
	public int rewardperVideosWatched = 1;
	public int maxVideosWatchedPerDay = 5;
	public int NPU_maxVideosWatchedPerDay = 10;
	
	public bool neverShowInter = true;

	public int gameCount = 0;
	
	private IStorage storagePub;
	private JSONObject dataPub;
	
	public bool debug {get; set;}

	public static Pub Instance {
		get {
			if(_instance == null) {
				lock(_mutex) { 	
		           	if (_instance == null) {				
						_instance = new Pub();
					}
				}
			}
			return _instance;
		}
	}
	
	public Pub()
	{
		// Setting _instance here, before Load runs, lets Load's Instance reads resolve to this
		// object. When the object is being built by the Instance getter, the field would otherwise
		// still be null and the getter would start building another Pub.
		_instance = this;
		
		debug = false;
		
		storagePub = StorageFactory.createPersistentData(DATA_NAME, true); 
		dataPub = storagePub.Data as JSONObject;
		if (dataPub == null) {
			dataPub = new JSONObject ();
		}
				
		Load ();
	}
	
	public void Init()
	{
		AdColony.Configure("1.0", GetPubAppID(), new string[]{GetPubZoneID()});
	}
	
	/// <summary>
	/// Only keys present in storage override the field defaults, each rounded to int by
	/// Convert.ToInt32. For example, a stored startInterAtNlevel of 5 replaces the default 3, while
	/// fields with no key read here, such as startBannerANlevel and neverShowInter, keep their
	/// initial values.
	/// </summary>
	public void Load()
	{
		if ( dataPub.ContainsKey ("startInterAtNlevel") ) 
		{
			Instance.startInterAtNlevel = Convert.ToInt32(dataPub.GetNumber("startInterAtNlevel"));
		}
		
		if ( dataPub.ContainsKey ("startVideoANlevel") ) 
		{
			Instance.startVideoANlevel = Convert.ToInt32(dataPub.GetNumber("startVideoANlevel"));
		}

		if ( dataPub.ContainsKey ("NPU_startAtNLevel") ) 
		{
			Instance.NPU_startAtNLevel = Convert.ToInt32(dataPub.GetNumber("NPU_startAtNLevel"));
		}
		
		if ( dataPub.ContainsKey ("repeatInterAfterNgames") ) 
		{
			Instance.repeatInterAfterNgames = Convert.ToInt32(dataPub.GetNumber("repeatInterAfterNgames"));
		}
		
		if ( dataPub.ContainsKey ("maxVideosWatchedPerDay") ) 
		{
			Instance.maxVideosWatchedPerDay = Convert.ToInt32(dataPub.GetNumber("maxVideosWatchedPerDay"));
		}
		
		if ( dataPub.ContainsKey ("rewardperVideosWatched") ) 
		{
			Instance.rewardperVideosWatched = Convert.ToInt32(dataPub.GetNumber("rewardperVideosWatched"));
		}
		
		if ( dataPub.ContainsKey ("NPU_repeatInterAfterNgames") ) 
		{
			Instance.NPU_repeatInterAfterNgames = Convert.ToInt32(dataPub.GetNumber("NPU_repeatInterAfterNgames"));
		}

		if ( dataPub.ContainsKey ("NPU_maxVideosWatchedPerDay") ) 
		{
			Instance.NPU_maxVideosWatchedPerDay = Convert.ToInt32(dataPub.GetNumber("NPU_maxVideosWatchedPerDay"));
		}
	}
	
	/// <summary>
	/// Every call writes the whole dataPub object to storage, not just the changed key.
	/// </summary>
	public void Save(string key, JSONValue value)
	{
		dataPub.Add (key, value);
		storagePub.Save (dataPub);
	}
	
	// ADCOLONY
	public bool canShowPubReward()
	{	
		// The checks short-circuit, so _hasMaxPubRewardToday, which can reset and save the count,
		// runs only for users with no purchases whose next level has reached startVideoANlevel.
		if( _IsPU() || !_IsClientVideo() || _hasMaxPubRewardToday() )
		{		
			return false;	
		}	
		
		if( !AdColony.IsVideoAvailable(GetPubZoneID()) )
		{
			return false;	
		}
		
		return true;
	}
	
	public void saveShowPubReward()
	{
		DateTime today = DateUtils.UnixTimeStampToDateTime(DateUtils.TimeStamp());
		// The date is built as day/month/year with no zero padding, and it must match the string
		// built in _hasShowPubRewardToday exactly.
		string dateToSave = today.Day + "/" + today.Month + "/" + today.Year;
		
		// The count is worked out before the date is overwritten, because _hasShowPubRewardToday
		// reads the stored date. If the stored date is from an earlier day and the count is 5,
		// this saves 1; if the date is today and the count is 2, it saves 3.
		Save("adColony_count", (!_hasShowPubRewardToday()) ? 1 : Convert.ToInt32(dataPub.GetNumber("adColony_count")) + 1); 
		Save("adColony_date", dateToSave);
	}
	
	public string GetPubAppID() {
		return "YOUR_ADCOLONY_APP_ID";
	}
	
	public string GetPubZoneID() {
		return "YOUR_ADCOLONY_ZONE_ID";
	}
	// **************************************************
	// private
	// **************************************************
	private bool _IsPU()
	{
		if ( UserData == null ) 
		{
			return false;
		}
		
		// Any TotalIAP above zero counts as a purchasing user; a null UserData returns false.
		return (UserData as UserDataModel).MyUser.TotalIAP > 0;
	}
	
	private bool _IsNPU()
	{
		if( _IsPU() ) 
		{
			return false;
		}
		
		int levelId = Level.getNextLevel().Id;

		// Level ids of 0 or below never qualify. With NPU_startAtNLevel at 8, a user with no
		// purchases gets false at next level 7 and true at 8.
		return levelId > 0 && levelId >= Instance.NPU_startAtNLevel;
	}
	
	private bool _IsClientVInter()
	{
		int levelId = Level.getNextLevel().Id;

		return levelId > 0 && levelId >= Instance.startInterAtNlevel;
	}
	
	private bool _IsClientVideo()
	{
		int levelId = Level.getNextLevel().Id;

		return levelId > 0 && levelId >= Instance.startVideoANlevel;
	}
	
	private bool _hasMaxPubRewardToday()
	{
		// On the first check of a new day the stored count is reset to 0 and saved, so views from
		// earlier days do not count against today's cap.
		if( !_hasShowPubRewardToday() ) 
		{
			Save("adColony_count", 0);	
		}
		
		if( _IsNPU() )
		{		
    		// Users matching _IsNPU are held to NPU_maxVideosWatchedPerDay (default 10) and all
    		// others to maxVideosWatchedPerDay (default 5). With a cap of 5, a count of 5 already
    		// blocks further rewards.
    		return (dataPub.ContainsKey ("adColony_count") && Convert.ToInt32(dataPub.GetNumber("adColony_count")) >= NPU_maxVideosWatchedPerDay);
		}
		else
		{
    		return (dataPub.ContainsKey ("adColony_count") && Convert.ToInt32(dataPub.GetNumber("adColony_count")) >= maxVideosWatchedPerDay);
		}
	}
	
	private bool _hasShowPubRewardToday()
	{
		DateTime today = DateUtils.UnixTimeStampToDateTime(DateUtils.TimeStamp());
		string dateToCheck = today.Day + "/" + today.Month + "/" + today.Year;
		
		return (dataPub.ContainsKey ("adColony_date") && dataPub.GetString("adColony_date") == dateToCheck);
	}
	// **************************************************
}
