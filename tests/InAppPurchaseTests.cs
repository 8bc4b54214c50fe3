/*
 * Drives purchases through a GameContext whose store is the stub. xUnit builds a new instance for
 * each test, so each test gets its own context, its own data folder and its own bought list, which
 * records every PRODUCT_BOUGHT dispatch. Products are already loaded from the packs file before a
 * test starts.
 */
using System.Collections.Generic;
using Branono;
using Xunit;

public class InAppPurchaseTests : StorageFolder {
	
	private GameContext context;
	private List<object> bought = new List<object>();
	
	public InAppPurchaseTests() {
		context = new GameContext();
		context.dispatcher.AddListener(InAppPurchaseEvent.PRODUCT_BOUGHT, productId => bought.Add(productId));
	}
	
	[Fact]
	public void TheStoresAnswerReplacesTheProductsAndIsDispatched() {
		object dispatched = null;
		context.dispatcher.AddListener(ResponseEvent.PRODUCTS_LIST, productsList => dispatched = productsList);
		
		// The assertions show that this one-id answer replaced the products loaded from the packs
		// file rather than adding to them.
		context.inAppPurchaseService.GetProducts(new List<string> { "remove_ads" });
		IInAppProductsModel products = context.inAppPurchaseServiceDelegate.InAppProductsModel;
		Assert.Equal("remove_ads", Assert.Single(products.ProductsList).ProductIdentifier);
		Assert.Equal("remove_ads", Assert.Single(products.ProductsDict).Key);
		Assert.Same(products.ProductsList, dispatched);
	}
	
	// the consumable pack is consumed before it is credited, the other is credited without: each once, then closed
	[Theory]
	[InlineData("coins_pack", 1)]
	[InlineData("remove_ads", 0)]
	public void APaidPackIsCreditedOnceAndClosed(string productId, int consumed) {
		// Paid must be set before buying, because every later step has already run by the time
		// BuyProduct returns.
		context.inAppPurchaseService.Paid = true;
		context.inAppPurchaseService.BuyProduct(productId);
		
		Assert.Equal(new object[] { productId }, bought);
		// Relies on the packs file marking coins_pack as consumable and remove_ads as not
		// consumable.
		Assert.Equal(consumed, context.inAppPurchaseService.ConsumedProductIds.Count);
		Assert.Empty(context.inAppPurchaseService.PendingTransactions);
	}
	
	[Fact]
	public void AnUnpaidPurchaseIsClosedAndNotCredited() {
		// Paid stays false, so the stub rejects the validation.
		context.inAppPurchaseService.BuyProduct("coins_pack");
		
		Assert.Empty(bought);
		Assert.Empty(context.inAppPurchaseService.PendingTransactions);
	}
	
	[Fact]
	public void VirtualGoodsTakeTheirTypeFromTheKey() {
		VirtualGoodData soft = VirtualGoodData.Create("credits", 5);
		Assert.Equal(VirtualGoodType.SOFT, soft.Type);
		Assert.Equal(5, soft.Amount);
		Assert.Equal(VirtualGoodType.HARD, VirtualGoodData.Create("bones", 1).Type);
		Assert.Equal(VirtualGoodType.UNKNOWN, VirtualGoodData.Create("gems", 1).Type);
	}
}
