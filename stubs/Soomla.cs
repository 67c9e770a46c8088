// Stand-in for the Soomla billing service: no store is reached. It answers unpaid, so nothing is
// bought or restored; only a test's own call sets StoreInventory.pays, and a paid purchase or its
// restore raises StoreEvents.OnItemPurchased.
using System;
using System.Collections.Generic;

namespace Soomla {
	public class VirtualGood {
		public string ItemId;
	}

	public static class SoomlaCore {
		public static VirtualGood[] goods = { new VirtualGood { ItemId = "remove_ads" } };
	}
}

namespace Soomla.Store {
	public static class StoreEvents {
		public static event Action<VirtualGood, string> OnItemPurchased;
		internal static void Purchased(string itemId) { OnItemPurchased?.Invoke(Array.Find(SoomlaCore.goods, g => g.ItemId == itemId), ""); }
	}

	public static class StoreInventory {
		public static bool pays;
		internal static List<string> bought = new List<string>();

		public static void BuyItem(string itemId) {
			if (!pays) { Console.WriteLine("billing: unpaid, nothing bought"); return; }
			bought.Add(itemId);
			StoreEvents.Purchased(itemId);
		}
	}

	public static class SoomlaStore {
		public static void RestoreTransactions() {
			if (!StoreInventory.pays) { Console.WriteLine("billing: unpaid, nothing restored"); return; }
			foreach (var itemId in StoreInventory.bought) StoreEvents.Purchased(itemId);
		}
	}
}
