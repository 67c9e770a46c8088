/*
 * Runs the betting screen: the player picks one of eight riders, moves coins from the balance into
 * a stake, chooses win, place or show, and starts the race. Update redraws the balance, stake and
 * possible payout each frame, saves the balance to PlayerPrefs and shows the race button only
 * while a stake exists. Until the three help texts have been clicked through, IsfirstTimesel
 * blocks every betting and navigation button. Racebtn hands the horse index and stake to
 * GameManager, while backlevel refunds the stake before leaving.
 */
using UnityEngine;

public class SelectonScreen : MonoBehaviour {

	public GameObject[] Rider;
	public GameObject Race;
	public GameObject purchasemoney;
	public GameObject Helpscreen;
	public GameObject firsthelptext;
	public GameObject Secondhelptext;
	public GameObject thirdhelptext;
	public GameObject firsthelp;
	public GameObject Secondhelp;
	public GameObject thirdhelp;
	public GameObject racemodelemnet;
	public GameObject nextbtn;
	public GameObject backbtn;
	public bool once=true;
	/// <summary>
	/// Static and reset to 1 in Start; next and back keep it within 1 to 8.
	/// </summary>
	public static int hoursenum=1;
	// Use this for initialization
	void Start () {
		Time.timeScale=1;
	
		GameManager.Instance.HourseNumber=1;
		hoursenum=1;
		GameManager.Instance.BalanceAmount=PlayerPrefs.GetInt("Balacne",0);
		
		purchasemoney.SetActive(false);
		GameManager.Instance.BetAmount=0;
		// On a first visit the help sequence starts, and the first rider stays hidden until
		// thirdhelpbtn ends it.
		if(GameManager.Instance.IsfirstTimesel)
		{
		
			firsthelp.SetActive(true);
			firsthelptext.SetActive(true);
			Rider[0].SetActive(false);
		}
		if(!PlayerPrefsX.GetBool("cts_unlock_remove_ads")){
			ConsoliAds.Instance.ShowInterstitial(1);
		}
		ConsoliAds.Instance.LogScreen("Selection Screen");
	}
	void Update() 
	{
		// An empty balance brings up the purchase panel, which Buy hides again after a top-up.
		if(GameManager.Instance.BalanceAmount == 0)
		{
			purchasemoney.SetActive(true);
		}
		GameObject.Find("Balance").GetComponent<tk2dTextMesh>().text=""+GameManager.Instance.BalanceAmount;
		GameObject.Find("BetAmount").GetComponent<tk2dTextMesh>().text=""+GameManager.Instance.BetAmount;
		// Because the balance is saved every frame, a staked amount is already missing from the
		// stored balance until Clear or backlevel returns it.
		PlayerPrefs.SetInt("Balacne",GameManager.Instance.BalanceAmount);

		// Payout is stake times 4 for win, 3 for place and 2 for show; a stake of 15 on place
		// gives 45. It is recomputed every frame, also when the whole balance is staked.
		if(GameManager.Instance.winselect)
		{
			GameObject.Find("PossibleAmountwin").GetComponent<tk2dTextMesh>().text=""+GameManager.Instance.BetAmount*4;
			GameManager.Instance.winamount=GameManager.Instance.BetAmount*4;
		}else
		if(GameManager.Instance.placeselect)
		{
			GameObject.Find("PossibleAmountwin").GetComponent<tk2dTextMesh>().text=""+GameManager.Instance.BetAmount*3;
			GameManager.Instance.winamount=GameManager.Instance.BetAmount*3;
		}
		else
		if(GameManager.Instance.showselect)
		{
			GameObject.Find("PossibleAmountwin").GetComponent<tk2dTextMesh>().text=""+GameManager.Instance.BetAmount*2;
			GameManager.Instance.winamount=GameManager.Instance.BetAmount*2;
		}
		
		// The race button is shown only while some stake is placed.
		if(GameManager.Instance.BetAmount>0)
		{
			Debug.Log("inside the bet race");
			Race.SetActive(true);
		}
		else
		{
			Race.SetActive(false);
		}
	}
	//Next Button
	void next()
	{
		// Uses the same stepping as the other selection screen but with no lock check; all eight
		// Rider entries are needed.
		if(!GameManager.Instance.IsfirstTimesel)
		{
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
	
			for(int i=1;i<9 ;i++)
			{
			
				if(i == hoursenum)
				{
			
					Rider[i-1].SetActive(true);
				}
				else
				{
			
					Rider[i-1].SetActive(false);
				}
			}
		}
		}
	}
	
	//Back Button
	void back()
	{
		if(!GameManager.Instance.IsfirstTimesel)
		{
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
				}
				else
				{
			
					Rider[i-1].SetActive(false);
				}
			}
		}
		}
	}
	void oneplus()
	{
		if(!GameManager.Instance.IsfirstTimesel)
		{
			// Moves one coin from balance to stake and is refused at zero, so balance plus stake
			// stays constant.
			if(GameManager.Instance.BalanceAmount>=1)
			{
			GameManager.Instance.BetAmount+=1;
			GameManager.Instance.BalanceAmount-=1;
			}
		}
	}
	void tenplus()
	{
		if(!GameManager.Instance.IsfirstTimesel)
		{
			if(GameManager.Instance.BalanceAmount>=10)
			{
			GameManager.Instance.BetAmount+=10;
			GameManager.Instance.BalanceAmount-=10;
			}
		}
	}
	/// <summary>
	/// Adds a fixed 20, not the whole balance. Example: balance 25 gives stake 20 and balance 5; a
	/// second Max is refused.
	/// </summary>
	void Max()
	{
		if(!GameManager.Instance.IsfirstTimesel)
		{
			
			if(GameManager.Instance.BalanceAmount>=20)
			{
			GameManager.Instance.BetAmount+=20;
			GameManager.Instance.BalanceAmount-=20;
			}
		}
		
	}
	
	void Clear()
	{
		if(!GameManager.Instance.IsfirstTimesel)
		{
			// The condition holds for any non-negative balance, and the whole stake goes back.
			// Example: stake 30 and balance 70 become stake 0 and balance 100.
			if(GameManager.Instance.BalanceAmount>=0)
			{
			
			GameManager.Instance.BalanceAmount+=GameManager.Instance.BetAmount;
			GameManager.Instance.BetAmount=0;
			}
		}
	}
	
	void win()
	{
		if(!GameManager.Instance.IsfirstTimesel)
		{
		// The three flags are kept mutually exclusive so that Update picks a single multiplier; if
		// none is set, winamount keeps its old value.
		GameManager.Instance.winselect=true;
		GameManager.Instance.placeselect=false;
		GameManager.Instance.showselect=false;
		}
	}
	void place()
	{
		if(!GameManager.Instance.IsfirstTimesel)
		{
		GameManager.Instance.winselect=false;
		GameManager.Instance.placeselect=true;
		GameManager.Instance.showselect=false;
		}
	}
	void Show()
	{
		if(!GameManager.Instance.IsfirstTimesel)
		{
		GameManager.Instance.winselect=false;
		GameManager.Instance.placeselect=false;
		GameManager.Instance.showselect=true;
		}
	}
	void Racebtn()
	{
		if(!GameManager.Instance.IsfirstTimesel)
				{
		GameManager.Instance.HourseNumber=hoursenum;
		Debug.Log("hOURSE NUM"+GameManager.Instance.HourseNumber);
		// The stake is recorded as the possible loss before the race scene loads; it has already
		// been taken out of the balance.
		GameManager.Instance.loseamount=GameManager.Instance.BetAmount;
		Application.LoadLevel(4);
		ConsoliAds.Instance.HideBanner();
		ConsoliAds.Instance.LogScreen("Playbtnpress");
			}
	}
	void Buy()
	{
		if(!GameManager.Instance.IsfirstTimesel)
				{
			purchasemoney.SetActive(false);
			// Top-ups are granted only at zero or below, adding 100 and saving at once.
			if(GameManager.Instance.BalanceAmount<=0)
			{
			GameManager.Instance.BalanceAmount+=100;
				ConsoliAds.Instance.ShowInterstitial(2);
			PlayerPrefs.SetInt("Balacne",GameManager.Instance.BalanceAmount);
				ConsoliAds.Instance.LogScreen("MoreCashbtnpress");
			}
		}
		
	}
	void backlevel()
	{
		if(!GameManager.Instance.IsfirstTimesel)
				{
		Debug.Log(""+GameManager.Instance.BetAmount);
		// Returns the unraced stake to the balance and saves it before leaving, so those coins are
		// not lost with the scene.
		GameManager.Instance.BalanceAmount +=GameManager.Instance.BetAmount;
		PlayerPrefs.SetInt("Balacne",GameManager.Instance.BalanceAmount);
		Application.LoadLevel(1);
			}
	}
	void OnApplicationPause(bool pauseStatus) {
		Debug.Log ("Game is exit from Selection  scene****************************************************************");
		ConsoliAds.Instance.LogEvent("ExitGame","Selection Screen","Game is Exit",0);
		ConsoliAds.Instance.LogScreen("Game is exit from selection screen");
	}
	/// <summary>
	/// Each help button advances the texts in order: first, second, third. The third button also
	/// clears the first-visit flag and shows the first rider, which unlocks the rest of the screen.
	/// </summary>
	void Firsthelpbtn()
	{
		firsthelptext.SetActive(false);
		Secondhelptext.SetActive(true);
		thirdhelptext.SetActive(false);
	}
	void Secondhelpbtn()
	{
		firsthelptext.SetActive(false);
		Secondhelptext.SetActive(false);
		thirdhelptext.SetActive(true);
	}
	void thirdhelpbtn()
	{
		{
			firsthelptext.SetActive(false);
			Secondhelptext.SetActive(false);
			thirdhelptext.SetActive(false);
			GameManager.Instance.IsfirstTimesel=false;
			Rider[0].SetActive(true);
		}
	}
}
