/*
 * Receives store callbacks for buying, consuming and listing products, and moves each purchase
 * through validation to crediting. PurchaseSucceeded asks for validation. Both validation outcomes
 * reach PurchaseValidationDone, which sends consumable packs to Consume and credits
 * non-consumables straight away; ConsumeSucceeded later credits the consumables. Both paths then
 * close the pending transaction. Crediting is a PRODUCT_BOUGHT event on the injected context
 * dispatcher, and a loaded product list is copied into the shared products model and announced on
 * that same dispatcher.
 */
using System;
using Branono;
using System.Collections.Generic;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.api;
using UnityEngine;

public class InAppPurchaseServiceDelegate : IInAppPurchaseGetProductsDelegate, IInAppPurchaseBuyProductDelegate, IInAppPurchaseConsumeProductDelegate, IInAppPurchaseServiceDelegate {
	[Inject]
	public IInAppProductsModel InAppProductsModel { get; set; }
	
	[Inject]
	public IInAppPacksModel InAppPacksModel { get; set; }

	[Inject]
	public IInAppPurchaseService InAppPurchaseService { get; set; }
		
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher { get; set; }
    // ---------------------------------------------------------- BUY
    public void PurchaseSucceeded(InAppPurchaseTransaction transaction) {
		Debug.Log("InAppPurchaseServiceDelegate :: PurchaseSucceeded");
		
		//Before calling ClosePendingTransaction or ConsumeProduct you need to validate your purchase (recommended) at least once with a call to ValidatePurchase
        InAppPurchaseService.ValidatePurchase(transaction.TransactionId);
    }

    public void PurchaseValidationSucceeded(InAppPurchaseTransaction transaction) {
		Debug.Log("InAppPurchaseServiceDelegate :: PurchaseValidationSucceeded");
		
		PurchaseValidationDone(transaction);
    }

    /// <summary>
    /// A failed validation still goes on to PurchaseValidationDone, so the transaction is consumed
    /// or closed as usual; whether goods are handed out is left to the IsValid check in
    /// CreditPurchasedGoods.
    /// </summary>
    public void PurchaseValidationFailed(InAppPurchaseTransaction transaction) {
		Debug.Log("InAppPurchaseServiceDelegate :: PurchaseValidationFailed");
		
		PurchaseValidationDone(transaction);
    }

	private void PurchaseValidationDone(InAppPurchaseTransaction transaction) 
	{
		Debug.Log("InAppPurchaseServiceDelegate :: PurchaseValidationDone");	
		
		// The pack is looked up by the transaction's ProductId, and its Consumable flag picks one
		// of the two crediting paths.
		InAppPack pack = InAppPacksModel.GetPack(transaction.ProductId);
		
		if( pack.Consumable )
		{
			// Consumables are not credited here; crediting and closing wait for ConsumeSucceeded.
			InAppPurchaseService.Consume(transaction);
		} else {
		
			CreditPurchasedGoods(transaction);

			// Non-consumable purchases are credited once validated, then the pending transaction is closed.
			InAppPurchaseService.ClosePendingTransaction(transaction.TransactionId);
		}
	}
	
    public void PurchaseFailed() {
		Debug.Log("InAppPurchaseServiceDelegate :: PurchaseFailed");
    }
    
    // ---------------------------------------------------------- CONSUME
	public void ConsumeSucceeded(InAppPurchaseTransaction transaction) {
		Debug.Log("InAppPurchaseServiceDelegate :: ConsumeSucceeded");
		
		CreditPurchasedGoods(transaction);
		InAppPurchaseService.ClosePendingTransaction(transaction.TransactionId);
	}

	/// <summary>
	/// Only logs, so on this path the transaction is neither credited nor closed.
	/// </summary>
	public void ConsumeFailed(InAppPurchaseTransaction transaction) {
		Debug.Log("InAppPurchaseServiceDelegate :: ConsumeFailed");
	}
	
	// ---------------------------------------------------------- PRODUCTS LIST
	public void ProductsLoadSucceeded(List<InAppPurchaseProduct> productsList) {	
		// Both collections are emptied first so that a repeated load replaces the old entries
		// rather than appending to them, which keeps the list and the lookup in step.
		InAppProductsModel.ProductsList.Clear();
		InAppProductsModel.ProductsDict.Clear();
		
		foreach(InAppPurchaseProduct product in productsList)
		{
			InAppProductsModel.ProductsList.Add(product);
			InAppProductsModel.ProductsDict.Add(product.ProductIdentifier, product);
		}
		
		Debug.Log("Products Load Succeeded");
		
		// The model's own list is dispatched rather than a copy, so listeners hold the same
		// instance that the next load clears and refills.
		dispatcher.Dispatch(ResponseEvent.PRODUCTS_LIST, InAppProductsModel.ProductsList);
		
		Debug.Log("Products List Dispatched");
	}

	public void ProductsLoadFailed() {	
		Debug.Log("InAppPurchaseServiceDelegate :: ProductsLoadFailed");
	}
	
	public void CreditPurchasedGoods(InAppPurchaseTransaction transaction) {
		Debug.Log("InAppPurchaseServiceDelegate :: CreditPurchasedGoods -> ProductId = " + transaction.ProductId + " / IsValid = " + transaction.IsValid);
		
		// An invalid transaction is logged but produces no event, so nothing is granted for it.
		if(transaction.IsValid) {
			Debug.Log("Transaction valid and goods credited : " + transaction.ProductId);
			dispatcher.Dispatch(InAppPurchaseEvent.PRODUCT_BOUGHT, transaction.ProductId);
		}
	}
}
