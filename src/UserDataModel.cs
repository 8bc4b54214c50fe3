/*
 * Keeps the current user's profile in a VOUser and persists it to the UserData storage entry.
 * Construction loads the stored JSON, registers this model as the static userData of Balloon and
 * Level, and fills a default VOUser from the stored values. Save writes the profile fields back,
 * dispatches CloudEvent.PUSH and then hands over to the base class.
 */
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.api;
using Boomlagoon.JSON;
using Branono.Services;
using Branono;
using UnityEngine;

public class UserDataModel : CloudUserData {
	
	public const string LATER = "later";
	public const string NEVER = "never";
	public const string LIKE = "like";
	
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher { get; set; }
	
	private VOUser myUser;
	public UserDataModel() : base() {
		UserData = StorageFactory.createPersistentData(PersistentDataName.USER, false);
		UserData.Load();
		
		Debug.Log(string.Format("UserData Content: {0}", UserData.JsonData));
		
		Balloon.userData = this;
		Level.userData = this;	
		
		// myUser must exist before Init runs, because FromJson writes into it.
		myUser = new VOUser();
		Init();
	}
	
	private void Init() {
		Load();	
	}
	
	public override bool Save() {
    	JSONObject json = UserData.JsonData;
        if (json == null) {
        	json = new JSONObject();	
        }
		
		// The seven fields are written into the JSON object taken from storage, so any other keys
		// already in it are kept.
		json.Add("coin", myUser.CoinCount);	
		json.Add("notationState", myUser.NotationState);
		json.Add("likeState", myUser.LikeState);
		json.Add("firstConnect", myUser.FirstConnect);
		json.Add("lastIAP", myUser.LastIAP);
		json.Add("totalIAP", myUser.TotalIAP);
		json.Add("tsRegister", myUser.TSRegister);
        UserData.Save(json);		
		
		Debug.Log(string.Format("UserDataModel::Save: {0}", UserData.JsonData));
		
		// Uses the injected dispatcher, so Save depends on injection having happened first.
		dispatcher.Dispatch(CloudEvent.PUSH);
		
		return base.Save();
	}
	
	public override bool Load() {
		base.Load();
    	
		return FromJson(UserData.JsonData);
	}
	
    public bool FromJson(JSONObject json) {
		// Null or empty JSON returns false and leaves the VOUser defaults, such as 40 coins,
		// untouched.
		if (json == null || json.ToString() == "{}") {
			return false;	
		}
		
        if (json.ContainsKey("coin")) {
			// Numbers are read as double and cast to int, which drops any fractional part; keys
			// that are missing leave the current value.
			myUser.CoinCount = (int)json.GetNumber("coin");	
		}
				
		if (json.ContainsKey("notationState")) {
			myUser.NotationState = json.GetString("notationState");	
		}
				
		if (json.ContainsKey("likeState")) {
			myUser.LikeState = json.GetString("likeState");	
		}
				
		if (json.ContainsKey("firstConnect")) {
			myUser.FirstConnect = json.GetBoolean("firstConnect");	
		}
				
		if (json.ContainsKey("lastIAP")) {
			myUser.LastIAP = (int)json.GetNumber("lastIAP");	
		}
				
		if (json.ContainsKey("totalIAP")) {
			myUser.TotalIAP = (int)json.GetNumber("totalIAP");	
		}
				
		if (json.ContainsKey("tsRegister")) {
			myUser.TSRegister = (int)json.GetNumber("tsRegister");	
		}
		
		return true;
	}
	
	public VOUser MyUser {
		get {
			return myUser;	
		}
		set {
			myUser = value;	
		}
	}
}
