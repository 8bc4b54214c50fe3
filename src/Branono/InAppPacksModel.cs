/*
 * Reads the pack list once, in the constructor, and serves it by product id. ProductIds returns a
 * fresh copy of the ids, which GameContext hands to the store's GetProducts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Branono {
	public interface IInAppPacksModel {
		List<string> ProductIds { get; }
		InAppPack GetPack(string productId);
	}
	
	// the packs of InAppPacks.json, beside the build: each product id, and whether that pack is consumable
	public class InAppPacksModel : IInAppPacksModel {
		
		private Dictionary<string, InAppPack> packs = new Dictionary<string, InAppPack>();
		
		public InAppPacksModel() {
			string path = Path.Combine(AppContext.BaseDirectory, "InAppPacks.json");
			// A missing file, or JSON that is not a single object of booleans, throws here, and
			// that makes GameContext's constructor fail.
			foreach (KeyValuePair<string, bool> pack in JsonSerializer.Deserialize<Dictionary<string, bool>>(File.ReadAllText(path))) {
				packs.Add(pack.Key, new InAppPack { Consumable = pack.Value });
			}
		}
		
		public List<string> ProductIds {
			get {
				return new List<string>(packs.Keys);
			}
		}
		
		public InAppPack GetPack(string productId) {
			// An id that is not in the file throws KeyNotFoundException.
			return packs[productId];
		}
	}
}
