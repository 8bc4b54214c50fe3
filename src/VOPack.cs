/*
 * Pairs a store pack definition with its matching store product.
 */
using UnityEngine;
using Boomlagoon.JSON;
using Branono;

public class VOPack {
	
	public InAppPack inAppPack;
	public InAppPurchaseProduct inAppProduct;
	
	public VOPack() {

	}
}
