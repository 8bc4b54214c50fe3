/*
 * Keys dispatched on the shared EventDispatcher when products load and when a purchase is
 * credited.
 */
namespace Branono {
	public enum ResponseEvent {
		PRODUCTS_LIST
	}
	
	public enum InAppPurchaseEvent {
		PRODUCT_BOUGHT
	}
}
