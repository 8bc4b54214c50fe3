/*
 * Requests sent to the store. All of them return void, so the results come back through the
 * delegate callbacks.
 */
using System.Collections.Generic;

namespace Branono {
	public interface IInAppPurchaseService {
		void GetProducts(List<string> productIds);
		void ValidatePurchase(string transactionId);
		void Consume(InAppPurchaseTransaction transaction);
		void ClosePendingTransaction(string transactionId);
	}
}
