/*
 * Holds the store's products both as a list and as a dictionary keyed by identifier, and both
 * start empty. Their setters are private, so other code can change what the collections contain
 * but cannot replace them.
 */
using System.Collections.Generic;

namespace Branono {
	public interface IInAppProductsModel {
		List<InAppPurchaseProduct> ProductsList { get; }
		Dictionary<string, InAppPurchaseProduct> ProductsDict { get; }
	}
	
	public class InAppProductsModel : IInAppProductsModel {
		public List<InAppPurchaseProduct> ProductsList { get; private set; }
		public Dictionary<string, InAppPurchaseProduct> ProductsDict { get; private set; }
		
		public InAppProductsModel() {
			ProductsList = new List<InAppPurchaseProduct>();
			ProductsDict = new Dictionary<string, InAppPurchaseProduct>();
		}
	}
}
