/*
 * Wires one EventDispatcher into the user-data model and into the purchase delegate, hands the
 * model to Pub's shared instance before Init, reads the packs file, then links the store stub and
 * the delegate in both directions. The final GetProducts call needs every link already set,
 * because the stub calls the delegate before it returns.
 */
using Branono;
using strange.extensions.dispatcher.eventdispatcher.impl;
using UnityEngine;

// What the scene's context does when the game starts: creates the classes and joins them as it would inject them.
public class GameContext {
	
	public EventDispatcher dispatcher;
	public UserDataModel userDataModel;
	public InAppPurchaseServiceStub inAppPurchaseService;
	public InAppPurchaseServiceDelegate inAppPurchaseServiceDelegate;
	
	public GameContext() {
		Debug.Log("GameContext :: GameContext");
		
		dispatcher = new EventDispatcher();
		
		userDataModel = new UserDataModel();
		userDataModel.dispatcher = dispatcher;
		
		Pub.Instance.UserData = userDataModel;
		Pub.Instance.Init();
		
		InAppPacksModel inAppPacksModel = new InAppPacksModel();
		inAppPurchaseService = new InAppPurchaseServiceStub();
		
		inAppPurchaseServiceDelegate = new InAppPurchaseServiceDelegate();
		inAppPurchaseServiceDelegate.InAppProductsModel = new InAppProductsModel();
		inAppPurchaseServiceDelegate.InAppPacksModel = inAppPacksModel;
		inAppPurchaseServiceDelegate.InAppPurchaseService = inAppPurchaseService;
		inAppPurchaseServiceDelegate.dispatcher = dispatcher;
		inAppPurchaseService.Delegate = inAppPurchaseServiceDelegate;
		
		inAppPurchaseService.GetProducts(inAppPacksModel.ProductIds);
	}
}
