using UnityEngine;

/// <summary>
/// The game's shared state: one instance that lives across level loads. IsfirstTimesel starts
/// true, so the first visit of the menu shows no rating popup.
/// </summary>
public class GameManager {
	public static GameManager Instance = new GameManager();
	public int HourseNumber, BalanceAmount, BetAmount, winamount, loseamount, Showdialog;
	public bool isracingmood, winselect, placeselect, showselect, isenable;
	public bool IsfirstTimesel = true;
	public GameObject wibar, SpeedUp, Speedupplus, slowdown, horserunbtn, bar, postion1, postion2, postion3;
}
