/*
 * Drives the level 1 menu through host commands and checks what it prints, shows and stores in
 * PlayerPrefs: the prefs seeded on a first launch, the start count and ads, the rating and exit
 * dialogs that block other buttons, the mode buttons that load levels 2 and 3, and the pages the
 * links open. Each test begins from Play's constructor with a new prefs file and level 1 already
 * loaded.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void FirstLaunchSeedsThePrefsOnce() {
		Assert.Equal(100, PlayerPrefs.GetInt("Balacne"));
		Assert.Equal("false", PlayerPrefs.GetString("secondhorse"));
		Assert.Equal("false", PlayerPrefs.GetString("eight"));
		Assert.False(PlayerPrefsX.GetBool("cts_unlock_remove_ads", true));
		PlayerPrefs.SetInt("Balacne", 40);
		// Start rereads the same file, so the seeding does not run again and the 40 survives.
		Host.Start();
		Assert.Equal(40, PlayerPrefs.GetInt("Balacne"));
	}

	[Fact]
	public void MenuStartPlaysShowsSlotZeroAndCountsStarts() {
		Assert.True(Find("MMsound").audio.isPlaying);
		Assert.Null(Find("RateUs"));
		Assert.Equal(1, PlayerPrefs.GetInt("rating_dialog"));
		Assert.Contains("ads: screen MainMenuScreen", Run());
		Host.Start();
		Assert.Contains("ads: interstitial 0", Run());
		Assert.Equal(2, PlayerPrefs.GetInt("rating_dialog"));
	}

	[Fact]
	public void RatingPopupAfterRacingBlocksTheMenu() {
		// One trip to level 3 and back is enough for the menu to show RateUs, and while it is up
		// HelpBtnUp opens nothing.
		Run("racemode", "backlevel", "HelpBtnUp");
		Assert.NotNull(Find("RateUs"));
		Assert.Null(Find("HelpScreen"));
		Run("Nobtnpress", "HelpBtnUp");
		Assert.NotNull(Find("HelpScreen"));
	}

	[Fact]
	public void ExitDialogBlocksTheMenuUntilNo() {
		Run("key Escape", "HelpBtnUp", "RaceBtnUp");
		Assert.NotNull(Find("ExitDialog"));
		Assert.Null(Find("Horse"));
		Assert.Null(Find("HelpScreen"));
		Assert.Null(Find("ModeButtons"));
		Run("NoButtonUp", "HelpBtnUp");
		Assert.Null(Find("ExitDialog"));
		Assert.NotNull(Find("HelpScreen"));
		Run("HideHelpScreen", "RaceBtnUp");
		Assert.NotNull(Find("ModeButtons"));
		// wait 1 runs 30 frames, long enough for both panels to reach x -8.
		Run("HideModeScreen", "HideUpdateScreen", "wait 1");
		Assert.Equal(-8, Find("ModeSelect").transform.localPosition.x);
		Assert.Equal(-8, Find("NewUpdate").transform.localPosition.x);
		Run("key Escape", "YesButtonUp");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ModeButtonsLoadTheirLevel() {
		Assert.Contains("level 2", Run("betmode"));
		Assert.False(Game.isracingmood);
		Assert.True(Game.IsfirstTimesel);
		Host.Start();
		Assert.Contains("level 3", Run("racemode"));
		Assert.True(Game.isracingmood);
	}

	[Fact]
	public void LinksOpenTheirPages() {
		var printed = Run("MoreFun", "RateUsBtn", "SendEmail");
		Assert.Contains("open URL: http://www.amazon.com/", printed);
		Assert.Contains("open URL: https://play.google.com/store/apps/details?id=com.example.horseracing", printed);
		Assert.Contains("open URL: mailto:support@example.com?subject=Feeback&body=", printed);
		Assert.NotEqual("", PlayerPrefs.GetString("RatingDate"));
	}

	[Fact]
	public void PauseLogsTheExitScreen() {
		Assert.Contains("ads: screen Game is exit from mainMenu", Run("pause"));
	}
}
