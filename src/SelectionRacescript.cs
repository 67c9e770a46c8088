/*
 * Runs a horse selection screen where eight riders are browsed one at a time and the higher ones
 * are bought with a saved balance. next and back step the static index hoursenum between 1 and 8,
 * show only the matching Rider entry and call checklock. checklock enables the race button when
 * that horse's PlayerPrefs key holds "true". Each purchase method checks the balance, deducts the
 * price, saves it under "Balacne", stores the unlock key and rechecks the lock. Racebtn copies the
 * chosen index into GameManager before loading the race scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelectionRacescript : MonoBehaviour {

	/// <summary>
	/// Indexed from zero while hoursenum counts from one, so horse n is Rider[n-1]; the loops in
	/// next and back need at least eight entries.
	/// </summary>
	public GameObject[] Rider;
	public GameObject purchasemoney;
	public GameObject nextbtn;
	public GameObject backbtn;
	public GameObject racebtnup;
	public GameObject notenooughmoney;
	public bool once=true;
	/// <summary>
	/// Static, so every instance shares it; Start resets it to 1 each time the scene loads.
	/// </summary>
	public static int hoursenum=1;
	// Use this for initialization
	void Start () {
		// Writes the second horse's unlock key on every load, so checklock(2) always finds it
		// unlocked on this screen.
		PlayerPrefs.SetString("secondhorse","true");
		Time.timeScale=1;
		GameManager.Instance.HourseNumber=1;
		hoursenum=1;
		// Reloads the persisted balance so the shared GameManager starts from what the purchase
		// methods last saved.
		GameManager.Instance.BalanceAmount=PlayerPrefs.GetInt("Balacne",0);
		
		purchasemoney.SetActive(false);
		GameManager.Instance.BetAmount=0;
		notenooughmoney.SetActive(false);
		if(!PlayerPrefsX.GetBool("cts_unlock_remove_ads")){
			ConsoliAds.Instance.ShowInterstitial(1);
		}
		ConsoliAds.Instance.LogScreen("Selection Screen");
	}
	void Update() 
	{
		// Finds the label by name every frame, so a scene object named Balance with a tk2dTextMesh
		// must exist.
		GameObject.Find("Balance").GetComponent<tk2dTextMesh>().text=""+GameManager.Instance.BalanceAmount;
		
	}
	//Next Button
	void next()
	{
		// At 8 nothing changes. Example: from 7 the index becomes 8, the next button hides, and
		// only Rider[7] stays active.
		if( hoursenum >= 1 && hoursenum < 8 )
		{
			
			hoursenum++;
			if(hoursenum == 8)
			{
				nextbtn.SetActive(false);
				
			}
			else{
				
				backbtn.SetActive(true);
				nextbtn.SetActive(true);
			}

			// Activates exactly one rider and runs checklock only for it, so the race button
			// reflects the horse on show.
			for(int i=1;i<9 ;i++)
			{
				
				if(i == hoursenum)
				{
					
					Rider[i-1].SetActive(true);
					checklock(hoursenum);
				}
				else
				{
					
					Rider[i-1].SetActive(false);
				}
			}
		}
	}
	
	//Back Button
	void back()
	{
		// From 2 the index drops to 1 and the back button hides; at 1 the call does nothing.
		if( hoursenum > 1 && hoursenum <= 8 )
		{
			hoursenum--;
			if(hoursenum == 1)
			{
				
				
				backbtn.SetActive(false);
				
			}
			else
			{
				backbtn.SetActive(true);
				nextbtn.SetActive(true);
			}
			for(int i=1;i<9 ;i++)
			{
				
				if(i == hoursenum)
				{
					
					Rider[i-1].SetActive(true);
					checklock(hoursenum);
				}
				else
				{
					
					Rider[i-1].SetActive(false);
				}
			}
		}
	}
	void Racebtn()
	{
		
		// Set before the scene change so the next scene can read the chosen horse from
		// GameManager.
		GameManager.Instance.HourseNumber=hoursenum;
		Application.LoadLevel(4);
		ConsoliAds.Instance.HideBanner();
		ConsoliAds.Instance.LogScreen("Playbtnpress");
	}
	void backlevel()
	{
		Application.LoadLevel(1);
	}
	/// <summary>
	/// Unity calls this both on pause and on resume, and pauseStatus is not checked, so both send
	/// the exit event.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		Debug.Log ("Game is exit from Selection  scene****************************************************************");
		ConsoliAds.Instance.LogEvent("ExitGame","Selection Screen","Game is Exit",0);
		ConsoliAds.Instance.LogScreen("Game is exit from selection screen");
	}
	/// <summary>
	/// Each index from 1 to 8 has its own PlayerPrefs key and its own buy object to destroy once
	/// unlocked; horse 1 needs no key. Any other value leaves the race button unchanged.
	/// </summary>
	void checklock(int i)
	{
		if(i==1)
		{
			racebtnup.SetActive(true);
		}
		if(i==2)
		{
			if(PlayerPrefs.GetString("secondhorse","")=="true")
			{
				racebtnup.SetActive(true);
				// Removes this horse's buy object so an unlocked horse no longer offers a
				// purchase; later branches do the same with their own names.
				Destroy(GameObject.Find("buysecondgame"));
				Debug.Log("inside the second purchase");
			}
			else
			{
				racebtnup.SetActive(false);
			}
		}
		if(i==3)
		{
			if(PlayerPrefs.GetString("thirdhorse","")=="true")
			{
				racebtnup.SetActive(true);
				Destroy(GameObject.Find("buythird"));
			}
			else
			{
				racebtnup.SetActive(false);
			}
		}
		if(i==4)
		{
			if(PlayerPrefs.GetString("forth","")=="true")
			{
				racebtnup.SetActive(true);
				Destroy(GameObject.Find("buyforth"));
			}
			else
			{
				racebtnup.SetActive(false);
			}
		}
		if(i==5)
		{
			if(PlayerPrefs.GetString("fifth","")=="true")
			{
				racebtnup.SetActive(true);
				Destroy(GameObject.Find("buyfifth"));
			}
			else
			{
				racebtnup.SetActive(false);
			}
		}
		if(i==6)
		{
			if(PlayerPrefs.GetString("sixth","")=="true")
			{
				racebtnup.SetActive(true);
				Destroy(GameObject.Find("buySixth"));
			}
			else
			{
				racebtnup.SetActive(false);
			}
		}
		if(i==7)
		{
			if(PlayerPrefs.GetString("seventh","")=="true")
			{
				racebtnup.SetActive(true);
				Destroy(GameObject.Find("buyseventh"));
			}
			else
			{
				racebtnup.SetActive(false);
			}
		}
		if(i==8)
		{
			if(PlayerPrefs.GetString("eight","")=="true")
			{
				racebtnup.SetActive(true);
				Destroy(GameObject.Find("buyeight"));
			}
			else
			{
				racebtnup.SetActive(false);
			}
		}

	}
	/// <summary>
	/// Horse n costs (n-1)*100, from 100 here up to 700 for the eighth. Example: a balance of 250
	/// buys this horse and leaves 150, which is saved at once.
	/// </summary>
	void secondpurchase()
	{
		if(GameManager.Instance.BalanceAmount>=100)
		{
			PlayerPrefs.SetString("secondhorse","true");
			GameManager.Instance.BalanceAmount=GameManager.Instance.BalanceAmount-100;
			PlayerPrefs.SetInt("Balacne",GameManager.Instance.BalanceAmount);
			checklock(2);
		}
		else
		{
			// A short balance changes nothing and only flashes the warning.
			StartCoroutine(notenoughmoney());
		}
	}
	void thirdpurchase()
	{
		if(GameManager.Instance.BalanceAmount>=200)
		{
			PlayerPrefs.SetString("thirdhorse","true");
			GameManager.Instance.BalanceAmount=GameManager.Instance.BalanceAmount-200;
			PlayerPrefs.SetInt("Balacne",GameManager.Instance.BalanceAmount);
			checklock(3);
		}
		else
		{
			StartCoroutine(notenoughmoney());
		}
	}
	void forthpurchase()
	{
		if(GameManager.Instance.BalanceAmount>=300)
		{
			PlayerPrefs.SetString("forth","true");
			GameManager.Instance.BalanceAmount=GameManager.Instance.BalanceAmount-300;
			PlayerPrefs.SetInt("Balacne",GameManager.Instance.BalanceAmount);
			checklock(4);
		}
		else
		{
			StartCoroutine(notenoughmoney());
		}
	}
	void fifthpurchase()
	{
		if(GameManager.Instance.BalanceAmount>=400)
		{
			PlayerPrefs.SetString("fifth","true");
			GameManager.Instance.BalanceAmount=GameManager.Instance.BalanceAmount-400;
			PlayerPrefs.SetInt("Balacne",GameManager.Instance.BalanceAmount);
			checklock(5);
		}
		else
		{
			StartCoroutine(notenoughmoney());
		}
	}
	void sixthpurchases()
	{
		if(GameManager.Instance.BalanceAmount>=500)
		{
			PlayerPrefs.SetString("sixth","true");
			GameManager.Instance.BalanceAmount=GameManager.Instance.BalanceAmount-500;
			PlayerPrefs.SetInt("Balacne",GameManager.Instance.BalanceAmount);
			checklock(6);
		}
		else
		{
			StartCoroutine(notenoughmoney());
		}
	}
	void seventhpurchase()
	{
		if(GameManager.Instance.BalanceAmount>=600)
		{
			PlayerPrefs.SetString("seventh","true");
			GameManager.Instance.BalanceAmount=GameManager.Instance.BalanceAmount-600;
			PlayerPrefs.SetInt("Balacne",GameManager.Instance.BalanceAmount);
			checklock(7);
		}
		else
		{
			StartCoroutine(notenoughmoney());
		}
	}
	void eightpurchase()
	{
		if(GameManager.Instance.BalanceAmount>=700)
		{
			PlayerPrefs.SetString("eight","true");
			GameManager.Instance.BalanceAmount=GameManager.Instance.BalanceAmount-700;
			PlayerPrefs.SetInt("Balacne",GameManager.Instance.BalanceAmount);
			checklock(8);
		}
		else
		{
			StartCoroutine(notenoughmoney());
		}
	}
	/// <summary>
	/// WaitForSeconds uses scaled time, which Start sets to 1, so the warning shows for one second;
	/// overlapping calls each hide it after their own delay.
	/// </summary>
	IEnumerator notenoughmoney()
	{
		notenooughmoney.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		notenooughmoney.SetActive(false);
	}
}
