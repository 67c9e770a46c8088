/*
 * Plays races in level 4 through host commands and checks the start sequence, the horses' speeds,
 * the timing bar's scoring, the place markers, the payout of bets and of racing mode, and the
 * gizmo lines. Ahead moves chosen horses forward before they start so that the finish order is
 * fixed; wait counts 30 frames a second, and the horses begin to run about five seconds after
 * Racebtn.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : Play {
	static Transform Horse(int n) => Find("Rider_" + n).transform;
	static float Speed(int n) => Find("Rider_" + n).GetComponent<WayPoint>().patrolSpeed;

	/// <summary>Puts these horses ahead of the rest, 20 apart, so the finish order is known.</summary>
	static void Ahead(params int[] horses) {
		// Ahead(5, 2) moves Rider_5 to z 1300 and Rider_2 to 1280, both short of the counter at
		// 1350, so Rider_5 reaches every trigger first.
		for (int i = 0; i < horses.Length; i++) Horse(horses[i]).position += new Vector3(0, 0, 1300 - 20 * i);
	}

	[Fact]
	public void StartSequenceFollowsThePickedHorse() {
		// After one next the picked horse is Rider_2, which the camera rig is parented to.
		Run("racemode", "next", "Racebtn");
		Assert.Same(Horse(2), Find("CameraStuff").transform.parent);
		Assert.Null(Find("Camera1"));
		Assert.Null(Find("Dialog"));
		Assert.Null(Find("TapHorse"));
		Run("wait 2");
		Assert.True(Find("HorsePlay").audio.isPlaying);
		Assert.False(Find("HorsePlaySound").audio.isPlaying);
		Run("wait 1");
		Assert.True(Find("HorsePlaySound").audio.isPlaying);
		var turned = Find("Rotate").transform.eulerAngles.z;
		Run("wait 4");
		Assert.True(Find("run").audio.isPlaying);
		Assert.NotNull(Find("Camera1"));
		Assert.NotNull(Find("TapHorse"));
		Assert.NotNull(Find("runbtn"));
		Assert.Equal(720, Find("Rotate1").transform.eulerAngles.z - turned, 0);
	}

	[Fact]
	public void HorsesRunAfterFiveSecondsAndOnlyOthersChangeSpeed() {
		Run("racemode", "Racebtn", "wait 4.9");
		Assert.Equal(0, Horse(3).position.z);
		Run("wait 7");
		Assert.Equal("run", Find("Rider_3").GetComponent<Animation>().playing);
		// About 6.9 to 7 seconds of running at 90 to 99 a second puts horse 3 between 621 and 693.
		Assert.InRange(Horse(3).position.z, 90 * 6.9f, 99 * 7f);
		Assert.Equal(94, Speed(1));
		Assert.All(Enumerable.Range(2, 7), n => Assert.InRange(Speed(n), 90, 99));
	}

	[Fact]
	public void TimingBarScoresTheTapsOnThePickedHorse() {
		Run("racemode", "Racebtn", "wait 7");
		Assert.Equal(113.73f, Find("TapHorse").transform.position.x, 2);
		Run("wait 0.6");
		Assert.Equal(116.48f, Find("TapHorse").transform.position.x, 0);
		// A tap at 0.7 s lowers the picked horse from 94 to 93 and sends the bar back to 113.73;
		// later taps take it back to 94 and then to 102.
		Run("wait 0.1", "SetValue");
		Assert.Equal(93, Speed(1));
		Assert.Equal(113.73f, Find("TapHorse").transform.position.x, 2);
		Run("wait 0.5");
		Assert.InRange(Find("Miss").transform.localScale.x, 0.3f, 0.7f);
		Run("SetValue");
		Assert.Equal(94, Speed(1));
		Run("wait 0.8", "SetValue", "wait 0.8", "SetValue", "wait 0.8", "SetValue");
		Assert.Equal(102, Speed(1));
		Run("wait 3");
		Assert.Equal(0, Find("Miss").transform.localScale.x);
		Assert.Equal(0, Find("Perfect").transform.localScale.x);
	}

	[Fact]
	public void PositionMarkersTakeTheSlotsInCrossingOrder() {
		Run("racemode", "Racebtn");
		var markers = Enumerable.Range(1, 8).Select(n => Find("Rider_" + n + "_pos").transform).ToArray();
		var counter = Find("PostionCounter").GetComponent<PostionCounter>();
		Ahead(5, 2);
		Run("wait 7");
		// The other six cross the counter together, before the fourth horse ends the race.
		foreach (var n in new[] { 1, 3, 4, 6, 7, 8 }) Horse(n).position += new Vector3(0, 0, 1330 - Horse(n).position.z);
		Run("wait 2");
		Assert.Equal(-0.428f, markers[4].localPosition.x, 3);
		Assert.Equal(0.136f, markers[1].localPosition.x, 3);
		Assert.Equal(0, counter.postionCount);
	}

	[Fact]
	public void BetsSettleAtTheFourthHorse() {
		// Ten is bet on win and Rider_1 is put ahead, so the bet pays $40 and the balance ends at
		// 130 from the seeded 100.
		Run("betmode", "thirdhelpbtn", "tenplus", "win", "Racebtn");
		Ahead(1);
		var printed = Run("wait 25");
		Assert.Same(Find("Rider_1"), Game.postion1);
		// Compared as text, so both sides are rounded to two decimals.
		Assert.Equal(new Vector3(171.5f, 253.44f).ToString(), Find("RRider_1").transform.position.ToString());
		Assert.False(Find("run").audio.isPlaying);
		Assert.Equal("$40", Shown("WinMoney"));
		Assert.Equal(130, PlayerPrefs.GetInt("Balacne"));
		Assert.NotNull(Find("RateUs"));
		Assert.Null(Find("Gamewin"));
		Assert.Contains("ads: interstitial 3", printed);
		Assert.Contains("ads: interstitial 2", Run("play"));
		Assert.Contains("level 1", Run("MainMenu"));

		Run("betmode", "thirdhelpbtn", "tenplus", "place", "Racebtn");
		// Rider_1 now finishes third, so the place bet loses $10 and the balance falls from 130 to
		// 120.
		Ahead(2, 3, 1);
		printed = Run("wait 25");
		Assert.Null(Find("windialog"));
		Assert.Equal("$10", Shown("LoseMoney"));
		Assert.Equal(120, PlayerPrefs.GetInt("Balacne"));
		Assert.Null(Find("RateUs"));
		Assert.Contains("ads: interstitial 4", printed);
	}

	[Fact]
	public void RacingPaysAFlatHundredForFirstPlaceOnly() {
		PlayerPrefsX.SetBool("cts_unlock_remove_ads", true);
		Run("racemode", "Racebtn");
		Ahead(1);
		var printed = Run("wait 25");
		Assert.Equal("$100", Shown("WinMoney"));
		Assert.Equal(200, PlayerPrefs.GetInt("Balacne"));
		Assert.DoesNotContain("ads: interstitial 3", printed);

		// With Rider_2 first, racing mode pays nothing and the balance stays at 200.
		Run("MainMenu", "racemode", "Racebtn");
		Ahead(2);
		Run("wait 25");
		Assert.NotNull(Find("Losedialog"));
		Assert.Null(Find("LoseMoney"));
		Assert.Equal(200, PlayerPrefs.GetInt("Balacne"));
	}

	[Fact]
	public void GizmosDrawTheWaypointLines() {
		Run("racemode", "Racebtn");
		Assert.Contains("gizmos: line (9, 0, 0) to (9, 0, 700)", Run("gizmos"));
	}

	[Fact]
	public void AWholeGameSavesTheBalanceItComputed() {
		// No horse is moved ahead, so the winner is random and the checks branch on Game.postion1:
		// 130 after a win, 90 after losing the $10 bet.
		var screen = Run("betmode", "thirdhelpbtn", "tenplus", "win", "Racebtn", "wait 25", "look");
		bool won = Game.postion1.name == "Rider_1";
		Assert.Contains(won ? "WinMoney (0, 0, 0) \"$40\"" : "LoseMoney (0, 0, 0) \"$10\"", screen);
		Run("MainMenu", "betmode");
		Assert.Equal(won ? "130" : "90", Shown("Balance"));
	}
}
