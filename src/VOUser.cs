/*
 * Mutable profile record holding coins, notation and like states, a first-connection flag,
 * purchase figures and a registration timestamp.
 */
using Branono;

public class VOUser {

	protected bool firstConnect;
	protected int lastIAP;
	protected int totalIAP;
	protected int tsRegister;
	/// <summary>
	/// A new user starts with 40 coins, and UserDataModel keeps this value when storage holds no
	/// coin entry.
	/// </summary>
	protected int coinCount = 40;
	protected string notationState = string.Empty;
	protected string likeState = string.Empty;
	
	
	public VOUser() {
	 	// The registration time is stamped at construction and cast to int.
	 	tsRegister = (int)DateUtils.TimeStamp();
	}
	
	public int CoinCount {
		get {
			return coinCount;	
		}
		set {
			coinCount = value;	
		}
	}
	
	public string NotationState {
		get {
			return notationState;	
		}
		set {
			notationState = value;	
		}
	}
	
	public string LikeState {
		get {
			return likeState;	
		}
		set {
			likeState = value;	
		}
	}
	
	public bool FirstConnect {
		get {
			return firstConnect;	
		}
		set {
			firstConnect = value;	
		}
	}
	
	public int LastIAP {
		get {
			return lastIAP;	
		}
		set {
			lastIAP = value;	
		}
	}
	
	public int TotalIAP {
		get {
			return totalIAP;	
		}
		set {
			totalIAP = value;	
		}
	}
	
	public int TSRegister {
		get {
			return tsRegister;	
		}
		set {
			tsRegister = value;	
		}
	}
	
	public VOUser clone() {
		// The copy's own construction stamp is overwritten below, so the copy carries the source's
		// value for all seven fields.
		VOUser user = new VOUser();
		user.coinCount = coinCount;
		user.firstConnect = firstConnect;
		user.likeState = likeState;
		user.notationState = notationState;
		user.lastIAP = lastIAP;
		user.totalIAP = totalIAP;
		user.tsRegister = tsRegister;

		return user;
	}
}
