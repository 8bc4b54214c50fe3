/*
 * Callbacks through which the store reports each result: products loaded or not, a purchase made
 * and then validated or rejected, and a transaction consumed or not. In the stub, every answer
 * reaches the delegate before the request method returns, and a failed purchase carries no
 * transaction.
 */
using System.Collections.Generic;

namespace Branono {
	public interface IInAppPurchaseGetProductsDelegate {
		void ProductsLoadSucceeded(List<InAppPurchaseProduct> productsList);
		void ProductsLoadFailed();
	}
	
	public interface IInAppPurchaseBuyProductDelegate {
		void PurchaseSucceeded(InAppPurchaseTransaction transaction);
		void PurchaseFailed();
		void PurchaseValidationSucceeded(InAppPurchaseTransaction transaction);
		void PurchaseValidationFailed(InAppPurchaseTransaction transaction);
	}
	
	public interface IInAppPurchaseConsumeProductDelegate {
		void ConsumeSucceeded(InAppPurchaseTransaction transaction);
		void ConsumeFailed(InAppPurchaseTransaction transaction);
	}
	
	// what the store answers
	public interface IInAppPurchaseServiceDelegate : IInAppPurchaseGetProductsDelegate, IInAppPurchaseBuyProductDelegate, IInAppPurchaseConsumeProductDelegate {
	}
}
