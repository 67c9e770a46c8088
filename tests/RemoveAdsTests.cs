/*
 * Checks that only a paid purchase sets cts_unlock_remove_ads, hiding the banner and stopping
 * interstitials after a restart, while restore sets the flag again.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;

public class RemoveAdsTests : Play {
	[Fact]
	public void OnlyAPaidPurchaseRemovesTheAds() {
		Assert.Contains("billing: unpaid, nothing bought", Run("RemoveAdsUp", "RestoreBtnUp"));
		Assert.False(PlayerPrefsX.GetBool("cts_unlock_remove_ads"));
		Host.Start();
		Assert.Contains("ads: interstitial 0", Run());
		try {
			StoreInventory.pays = true;
			Assert.Contains("ads: banner hidden", Run("RemoveAdsUp"));
			Assert.True(PlayerPrefsX.GetBool("cts_unlock_remove_ads"));
			Host.Start();
			Assert.DoesNotContain("ads: interstitial", Run());
			// Cleared by hand so that the restore tap has to set the flag again.
			PlayerPrefsX.SetBool("cts_unlock_remove_ads", false);
			Run("RestoreBtnUp");
			Assert.True(PlayerPrefsX.GetBool("cts_unlock_remove_ads"));
		}
		finally { StoreInventory.pays = false; }
	}
}
