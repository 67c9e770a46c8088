/*
 * Drives the betting and racing selection screens through named button taps and checks the state
 * they leave. Betting covers the tutorial lock, rider browsing, staking against the stored
 * balance, payouts, free coins and exits; racing covers horse ownership, buying and starting. Each
 * constructor opens its mode, and xUnit runs it before every test.
 */
using UnityEngine;
using Xunit;

public class BettingSelectionTests : Play {
	public BettingSelectionTests() { Run("betmode"); }

	[Fact]
	public void TutorialLocksTheControlsUntilItsLastStep() {
		Assert.NotNull(Find("firsthelptext"));
		Assert.Null(Find("Rider_1"));
		// Before the third help step these taps are ignored, so the stake stays 0 and the rider
		// stays first.
		Run("tenplus", "next");
		Assert.Equal(0, Game.BetAmount);
		Assert.Null(Find("Rider_2"));
		Run("Firsthelpbtn", "Secondhelpbtn");
		Assert.NotNull(Find("thirdhelptext"));
		Run("thirdhelpbtn", "tenplus");
		Assert.NotNull(Find("Rider_1"));
		Assert.Equal(10, Game.BetAmount);
	}

	[Fact]
	public void BrowseShowsOneRiderFromOneToEight() {
		Run("thirdhelpbtn", "back");
		Assert.NotNull(Find("Rider_1"));
		// Nine taps from rider 1 overshoot the seven steps to rider 8, so the extra taps show
		// browsing stops at the end.
		for (int i = 0; i < 9; i++) Run("next");
		Assert.NotNull(Find("Rider_8"));
		Assert.Null(Find("Rider_7"));
		Assert.Null(Find("nextbtn"));
		for (int i = 0; i < 9; i++) Run("back");
		Assert.NotNull(Find("Rider_1"));
		Assert.Null(Find("Rider_2"));
		Assert.Null(Find("backbtn"));
	}

	[Fact]
	public void StakeMovesCoinsOnlyWhileTheBalanceHoldsThem() {
		// These taps stake 92 of a starting 100, leaving 8, so stake plus balance stays 100.
		Run("thirdhelpbtn", "Max", "Max", "Max", "Max", "tenplus", "oneplus", "oneplus");
		Assert.Equal(92, Game.BetAmount);
		Assert.Equal("8", Shown("Balance"));
		Assert.Equal("92", Shown("BetAmount"));
		Assert.Equal(8, PlayerPrefs.GetInt("Balacne"));
		// Clear returns the whole stake: the stored balance is back to 100 and no race button
		// shows.
		Run("Max", "tenplus", "Clear");
		Assert.Equal(0, Game.BetAmount);
		Assert.Equal(100, PlayerPrefs.GetInt("Balacne"));
		Assert.Null(Find("Race"));
	}

	[Fact]
	public void BetTypePaysFourThreeOrTwoTimesTheWholeStake() {
		Run("thirdhelpbtn", "win");
		for (int i = 0; i < 10; i++) Run("tenplus");
		// A win bet on a 100 stake offers 4 × 100, while place pays 300 and show 200.
		Assert.Equal("400", Shown("PossibleAmountwin"));
		Run("place");
		Assert.Equal(300, Game.winamount);
		Run("Show");
		Assert.Equal("200", Shown("PossibleAmountwin"));
		Assert.NotNull(Find("Race"));
		Assert.Contains("level 4", Run("next", "Racebtn"));
		Assert.Equal(2, Game.HourseNumber);
		Assert.Equal(100, Game.loseamount);
	}

	[Fact]
	public void BrokePlayerGetsFreeCoinsOnlyThen() {
		Run("thirdhelpbtn", "Buy");
		// With 100 coins the free-coin button does nothing; it pays out only once all 100 are
		// staked.
		Assert.Equal(100, Game.BalanceAmount);
		for (int i = 0; i < 10; i++) Run("tenplus");
		Assert.NotNull(Find("purchasemoney"));
		Assert.Contains("ads: interstitial 2", Run("Buy"));
		Assert.Equal(100, PlayerPrefs.GetInt("Balacne"));
		Assert.Null(Find("purchasemoney"));
	}

	[Fact]
	public void BackRefundsTheStake() {
		Run("thirdhelpbtn", "Max");
		Assert.Contains("level 1", Run("backlevel"));
		Assert.Equal(100, PlayerPrefs.GetInt("Balacne"));
	}

	[Fact]
	public void PauseLogsTheExit() {
		var printed = Run("pause");
		Assert.Contains("ads: event ExitGame, Selection Screen, Game is Exit, 0", printed);
		Assert.Contains("ads: screen Game is exit from selection screen", printed);
	}
}

public class RacingSelectionTests : Play {
	public RacingSelectionTests() { Run("racemode"); }

	[Fact]
	public void OnlyAnOwnedHorseCanRace() {
		Assert.NotNull(Find("racebtnup"));
		Run("next");
		Assert.NotNull(Find("racebtnup"));
		Assert.Null(Find("buysecondgame"));
		Run("next");
		Assert.Null(Find("racebtnup"));
		Assert.NotNull(Find("buythird"));
		Run("back", "back");
		Assert.NotNull(Find("Rider_1"));
		Assert.NotNull(Find("racebtnup"));
	}

	[Fact]
	public void BuyingCostsAHundredTimesTheHorsesRank() {
		PlayerPrefs.SetInt("Balacne", 300);
		// Leaving and reentering the mode picks up the 300 balance; the third horse then costs
		// 200, leaving 100.
		Run("backlevel", "racemode", "next", "next", "thirdpurchase");
		Assert.Equal("true", PlayerPrefs.GetString("thirdhorse"));
		Assert.Equal(100, PlayerPrefs.GetInt("Balacne"));
		Assert.Equal("100", Shown("Balance"));
		Assert.NotNull(Find("racebtnup"));
		Assert.Null(Find("buythird"));
		Run("forthpurchase");
		Assert.NotNull(Find("notenooughmoney"));
		Assert.Equal("false", PlayerPrefs.GetString("forth"));
		Assert.Equal(100, Game.BalanceAmount);
		// The shortage message disappears within 1.1 seconds.
		Run("wait 1.1");
		Assert.Null(Find("notenooughmoney"));
	}

	[Fact]
	public void RaceTakesTheShownHorse() {
		Assert.Contains("level 4", Run("next", "Racebtn"));
		Assert.Equal(2, Game.HourseNumber);
		// After a restart, racing mode still returns to level 1 on backlevel.
		Host.Start();
		Assert.Contains("level 1", Run("racemode", "backlevel"));
	}
}
