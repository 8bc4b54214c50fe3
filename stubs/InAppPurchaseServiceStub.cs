// Stand-in for the store's billing (not rebuilt here). It answers unpaid: a purchase validates only while Paid is set,
// which no start or setting does, only a test's own call.
using System.Collections.Generic;

namespace Branono {
	public class InAppPurchaseServiceStub : IInAppPurchaseService {
		
		public IInAppPurchaseServiceDelegate Delegate { get; set; }
		public bool Paid { get; set; }
		public Dictionary<string, InAppPurchaseTransaction> PendingTransactions = new Dictionary<string, InAppPurchaseTransaction>();
		public List<string> ConsumedProductIds = new List<string>();
		
		private List<string> productIds = new List<string>();
		private int transactionCount = 0;
		
		public void GetProducts(List<string> productIds) {
			if (productIds.Count == 0) {
				Delegate.ProductsLoadFailed();
				return;
			}
			
			this.productIds = new List<string>(productIds);
			List<InAppPurchaseProduct> products = new List<InAppPurchaseProduct>();
			foreach (string productId in productIds) {
				products.Add(new InAppPurchaseProduct { ProductIdentifier = productId });
			}
			Delegate.ProductsLoadSucceeded(products);
		}
		
		// the player's purchase
		public void BuyProduct(string productId) {
			if (!productIds.Contains(productId)) {
				Delegate.PurchaseFailed();
				return;
			}
			
			transactionCount++;
			InAppPurchaseTransaction transaction = new InAppPurchaseTransaction { TransactionId = "transaction" + transactionCount, ProductId = productId };
			PendingTransactions.Add(transaction.TransactionId, transaction);
			Delegate.PurchaseSucceeded(transaction);
		}
		
		public void ValidatePurchase(string transactionId) {
			InAppPurchaseTransaction transaction = PendingTransactions[transactionId];
			transaction.IsValid = Paid;
			if (Paid) {
				Delegate.PurchaseValidationSucceeded(transaction);
			} else {
				Delegate.PurchaseValidationFailed(transaction);
			}
		}
		
		public void Consume(InAppPurchaseTransaction transaction) {
			if (PendingTransactions.ContainsKey(transaction.TransactionId)) {
				ConsumedProductIds.Add(transaction.ProductId);
				Delegate.ConsumeSucceeded(transaction);
			} else {
				Delegate.ConsumeFailed(transaction);
			}
		}
		
		public void ClosePendingTransaction(string transactionId) {
			PendingTransactions.Remove(transactionId);
		}
	}
}
