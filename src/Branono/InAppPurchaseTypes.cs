/*
 * Plain data for a store transaction, a product and a pack; IsValid and Consumable both default to
 * false.
 */
namespace Branono {
	public class InAppPurchaseTransaction {
		public string TransactionId { get; set; }
		public string ProductId { get; set; }
		public bool IsValid { get; set; }
	}
	
	public class InAppPurchaseProduct {
		public string ProductIdentifier { get; set; }
	}
	
	public class InAppPack {
		public bool Consumable { get; set; }
	}
}
