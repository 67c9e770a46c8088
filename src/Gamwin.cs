/*
 * Runs one race scene. The Start coroutine hides the result dialogs, attaches the camera rig to
 * the selected rider, registers the tap-bar widgets in GameManager and plays a timed intro before
 * enabling play. In racing mode the player times taps against a sweeping bar, and SetValue reads
 * the bar's x position to raise or lower the rider's patrolSpeed, while iTween callbacks pop
 * feedback labels in and out. A finish-line trigger records the first three horses into
 * GameManager. On the fourth horse it settles the result through gamewin or gameover, which update
 * and save the balance.
 */
using UnityEngine;
using System.Collections;

public class Gamwin : MonoBehaviour {
	//instance Variable
	int postionCount; // user build variable defination and keep track to positions
	public GameObject FinalCam; // variable to load the camera
	public GameObject windialog; // variable to load the windialog object
	public GameObject Losedialog; // variable to load the losedialog object
	public GameObject Dialog; //variable to load the dialog object
	public GameObject Camera1; //this variable is for controll/lock the camera
	public GameObject Camera2; //this variable is for controll/lock the camera
	public GameObject RateUs;
	public GameObject particalsystem; //variable to load  the particalsystem object
	public GameObject Winbar;
	public GameObject bar;
	/// <summary>
	/// Feedback icons registered in GameManager during Start and scaled in or out by SetValue and
	/// the moveup callbacks; postions is hidden when the race ends.
	/// </summary>
	public GameObject speedplus,speed,Slowdown,postions;
	public GameObject lose,lostmoney;
	public GameObject runbtn;
	/// <summary>
	/// Gate for OnTriggerEnter; it is cleared once the result is settled, so horses crossing the
	/// trigger later change nothing.
	/// </summary>
	public bool ischeck;
	// Use this for initialization

	IEnumerator Start () {
		//win dialog hide
		windialog.SetActive(false);
		//only lose deialog hide
		Losedialog.SetActive(false);
		//this is the dialogpopup it carry out either winobject,loseobject or both
		Dialog.SetActive(false);
		//hide the Camera1
		Camera1.SetActive(false);
	    ischeck = true;
		// Parents the camera rig under the rider chosen by GameManager.HourseNumber so the camera
		// follows that horse; for example, 3 finds "Rider_3".
		GameObject.Find("CameraStuff").transform.parent = GameObject.Find("Rider_"+GameManager.Instance.HourseNumber).transform;
		particalsystem.SetActive(false);
		//croses  reference is stored in the gamemanager object  

		GameManager.Instance.wibar = Winbar;
		// These assignments must come before the SetActive calls below, which reach the widgets
		// through GameManager; MoveBar and SetValue also read them from there.
		GameManager.Instance.SpeedUp = speed;
		GameManager.Instance.Speedupplus =speedplus;
		GameManager.Instance.slowdown = Slowdown;
        GameManager.Instance.horserunbtn = runbtn;
        GameManager.Instance.bar = bar;
		GameManager.Instance.wibar.SetActive(false);
		GameManager.Instance.horserunbtn.SetActive(false);
		GameManager.Instance.bar.SetActive(false);
		// The intro waits 2 s, then 1 s, then 4 s, so the run sound starts and Camera1 turns on 7
		// seconds of scaled time after Start.
		yield return new WaitForSeconds(2f);		
		GameObject.Find("HorsePlay").audio.Play();	
		yield return new WaitForSeconds(1f);
		GameObject.Find("HorsePlaySound").audio.Play();	
		yield return new WaitForSeconds(4f);
		GameObject.Find("run").audio.Play();
		Camera1.SetActive(true);
		// The tap bar and run button are shown only in racing mode; betting mode just watches the
		// race.
		if (GameManager.Instance.isracingmood)		{
			GameManager.Instance.wibar.SetActive(true);
            GameManager.Instance.horserunbtn.SetActive(true);
            GameManager.Instance.bar.SetActive(true);			
		}
		// Starts the first bar sweep; it runs in betting mode too, where the bar stays hidden.
		MoveBar();
		Debug.Log("win"+GameManager.Instance.winselect);
		Debug.Log("place"+GameManager.Instance.placeselect);
		Debug.Log("Show"+GameManager.Instance.showselect);
	}	

	void Update () {
		// Spins both objects 180 degrees per second about z; multiplying by deltaTime keeps the
		// rate independent of frame rate.
		GameObject.Find("Rotate1").transform.Rotate(new Vector3(0, 0, 180) * Time.deltaTime);		
		GameObject.Find("Rotate").transform.Rotate(new Vector3(0, 0, 180) * Time.deltaTime);
		
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Horse" && ischeck)
		{          				
				postionCount++;
				
				// Hides the tap controls as soon as any horse reaches the line, so taps stop
				// affecting speed.
				GameManager.Instance.wibar.SetActive(false);
				GameManager.Instance.bar.SetActive(false);
	            GameManager.Instance.horserunbtn.SetActive(false);					
                                 
               // Arrival order fills GameManager's three podium slots; entries A, B, C store A, B,
               // C in postion1 to postion3.
               if(postionCount == 1)
                   GameManager.Instance.postion1 = other.gameObject;

               if(postionCount == 2)
                   GameManager.Instance.postion2 = other.gameObject;

               if(postionCount == 3)
                   GameManager.Instance.postion3 = other.gameObject;

               // The fourth entry settles the race, and ischeck is cleared here so this block runs
               // once.
               if(postionCount > 3){
					GameObject.Find("run").audio.Stop();
					postions.SetActive(false);
					ischeck = false;
				  if(!GameManager.Instance.isracingmood)
					 	{//show the dialog popup for only showbeting not for racing mode
						    StartCoroutine(checkgamecondtion());	
						//for hourse	
						Destroy(GameObject.Find("Gamewin"));
						GameObject.Find("run").audio.Stop();
						//for winorloose or both
						Dialog.SetActive(true);
						// Moves the result marker named "R" plus each podium horse's name to three
						// fixed rows, with first place on top.
						GameObject.Find("R"+GameManager.Instance.postion1.name).transform.position = new Vector2(171.5f,253.44f);
						GameObject.Find("R"+GameManager.Instance.postion2.name).transform.position = new Vector2(171.5f,253.06f);
						GameObject.Find("R"+GameManager.Instance.postion3.name).transform.position = new Vector2(171.5f,252.6f);	
						//every third time the rateus popup is enabled
						if (GameManager.Instance.Showdialog%3 == 0)
						  { RateUs.SetActive(true);
						    GameManager.Instance.isenable = false;
						  }
						GameManager.Instance.Showdialog = GameManager.Instance.Showdialog+1;
					    // Each selected bet type is checked on its own. With several flags set,
					    // gamewin or gameover runs once per flag, and each run updates the dialog
					    // and the balance.
					    if(GameManager.Instance.winselect)
					      {
							Debug.Log("hOURSE NUM"+GameManager.Instance.HourseNumber);
							// The horse matches when its name contains the selected number as
							// text; for example, HourseNumber 3 matches a name containing "3".
							if( GameManager.Instance.postion1.name.Contains(""+GameManager.Instance.HourseNumber))
							  {
							   	gamewin();
							  }
							else
							  {
								 Debug.Log("iNSID THE gAMEOVER");
							   	gameover();	
							  }
						   }
					    // A place bet wins on first or second.
					    if(GameManager.Instance.placeselect)
					       {
						      if( GameManager.Instance.postion1.name.Contains(""+GameManager.Instance.HourseNumber) || GameManager.Instance.postion2.name.Contains(""+GameManager.Instance.HourseNumber))
							  {
							      gamewin();
						       }
						       else
						       {
						 	       gameover();	
						       }
					       }
					    // A show bet wins on any of the first three.
					    if (GameManager.Instance.showselect)
					     {
						    if(GameManager.Instance.postion1.name.Contains(""+GameManager.Instance.HourseNumber) || GameManager.Instance.postion2.name.Contains(""+GameManager.Instance.HourseNumber) || GameManager.Instance.postion3.name.Contains(""+GameManager.Instance.HourseNumber))
							{
								    gamewin();
						    }
						   else
						    {
							   gameover();	
						    }
					     }
			   		}
				   else
				     {
						//for racing mode
						lostmoney.SetActive(false);
						// Racing mode hides the lost-money text and puts the lose label at a fixed
						// local offset, since gameover takes no stake in this mode.
						lose.transform.localPosition = new Vector2(0.9716644f,-0.02846068f);
						GameObject.Find("R"+GameManager.Instance.postion1.name).transform.position = new Vector2(171.5f,253.44f);
						GameObject.Find("R"+GameManager.Instance.postion2.name).transform.position = new Vector2(171.5f,253.06f);
						GameObject.Find("R"+GameManager.Instance.postion3.name).transform.position = new Vector2(171.5f,252.6f);
						//gamewin or gameover
						Debug.Log("hOURSE NUM"+GameManager.Instance.HourseNumber);
						// In racing mode only first place counts as a win.
						if( GameManager.Instance.postion1.name.Contains(""+GameManager.Instance.HourseNumber))
						{
							gamewin();
						}
						else
						{
							Debug.Log("iNSID THE gAMEOVER");
							gameover();	
						}
				     }
			    }			
		}
	}

	/// <summary>
	/// Shows the loss dialog. The balance is touched only in betting mode, and interstitial 4
	/// follows unless remove-ads is unlocked.
	/// </summary>
	void gameover(){
		//show the game losedialog popup
		Dialog.SetActive(true);
		windialog.SetActive(false);
		Losedialog.SetActive(true);		
		if (!GameManager.Instance.isracingmood) {
            Debug.Log("Game lost******************************************");
            GameManager.Instance.BalanceAmount =GameManager.Instance.BalanceAmount - GameManager.Instance.loseamount;
            GameObject.Find("LoseMoney").GetComponent<tk2dTextMesh>().text = "$" + GameManager.Instance.loseamount;
            GameManager.Instance.BalanceAmount = PlayerPrefs.GetInt("Balacne", 0);
            PlayerPrefs.SetInt("Balacne", GameManager.Instance.BalanceAmount);
		} 
		if(!PlayerPrefsX.GetBool("cts_unlock_remove_ads") ){
			ConsoliAds.Instance.ShowInterstitial(4);}
	}
	/// <summary>
	/// Hides the tap controls, plays the particle effect and shows the win dialog. Betting mode
	/// adds winamount, and racing mode adds a flat 100, so a balance of 250 becomes 350. The new
	/// balance is saved under "Balacne", then interstitial 3 runs unless ads were removed.
	/// </summary>
	void gamewin(){
		GameManager.Instance.wibar.SetActive(false);
		GameManager.Instance.bar.SetActive(false);
		GameManager.Instance.horserunbtn.SetActive(false);
		particalsystem.SetActive(true);
		//show the game winnoe popup
		Dialog.SetActive(true);
		windialog.SetActive(true);
		Losedialog.SetActive(false);
		
		if (!GameManager.Instance.isracingmood) {
			GameObject.Find("WinMoney").GetComponent<tk2dTextMesh>().text = "$" + GameManager.Instance.winamount;
			GameManager.Instance.BalanceAmount = GameManager.Instance.BalanceAmount + GameManager.Instance.winamount;
		}
		else
        {
			GameManager.Instance.BalanceAmount = GameManager.Instance.BalanceAmount +100 ;
			GameObject.Find("WinMoney").GetComponent<tk2dTextMesh>().text ="$"+ 100;
			Debug.Log("Wining amount is *********************************************"+GameManager.Instance.BalanceAmount);
		}
		PlayerPrefs.SetInt("Balacne", GameManager.Instance.BalanceAmount);
		Debug.Log("Game win******************************************");
		//show the game win ads
		if(!PlayerPrefsX.GetBool("cts_unlock_remove_ads") ){
			ConsoliAds.Instance.ShowInterstitial(3);}
	}
	void play(){
		//show the gamereplay ads
		ConsoliAds.Instance.ShowInterstitial(2);
	}
	void MainMenu(){
		//show the mainmenu scene
		Application.LoadLevel(1);
	}
	/// <summary>
	/// Started only from the betting-mode result path; it sets the time scale to 1 after a 0.1 s
	/// delay.
	/// </summary>
	IEnumerator checkgamecondtion()
	{
		yield return new WaitForSeconds(0.1f);

		
		Debug.Log("inside the particalsystem*************************************************");
		Time.timeScale = 1f ;
		

	}

	void MoveBar ()
	{
		// Slides the bar linearly to x 116.48 over 0.6 s, then calls shakeeffect on this object
		// through oncompletetarget.
		iTween.MoveTo(GameManager.Instance.wibar,iTween.Hash("x",116.48f,"easeType",iTween.EaseType.linear,"onComplete","shakeeffect","oncompletetarget",gameObject,"time",0.6));
	}

	/// <summary>
	/// Judges a tap by the bar's current x. The range (113.6, 114.5) is yellow and adds 1 to
	/// patrolSpeed, (114.9, 115.7) is green and adds 4 while speed is below 100, and (115.87,
	/// 116.72) is red and subtracts 1. The bands don't overlap, so at most one applies, and a tap
	/// in a gap such as x 114.7 changes nothing. For example, x 115.2 is green: a speed of 96
	/// becomes 100, but 100 stays 100.
	/// </summary>
	void SetValue ()
	{
		Debug.Log("inside the horse number**************Rider_"+GameManager.Instance.HourseNumber);
		if(GameManager.Instance.wibar.transform.position.x > 113.6f)
		{
			if(GameManager.Instance.wibar.transform.position.x < 114.5f)
				{
					Debug.Log("inside the yellow");
					iTween.ScaleTo(GameManager.Instance.SpeedUp,iTween.Hash("y",0.5,"x",0.4 ,"onComplete", "moveuphyellow","oncompletetarget", gameObject));
					iTween.ScaleTo(GameObject.Find("Good"),iTween.Hash("y",1,"x",1 ,"onComplete", "moveuphyellow","oncompletetarget", gameObject));
					GameObject.Find("Rider_"+GameManager.Instance.HourseNumber).GetComponent<WayPoint>().patrolSpeed ++;
					// Each hit restarts the sweep from the left.
					StartCoroutine(stopAndResetItween());
				}
		}
		if(GameManager.Instance.wibar.transform.position.x > 115.87f)
		{
			if(GameManager.Instance.wibar.transform.position.x < 116.72f)
				{
					GameObject.Find("Rider_"+GameManager.Instance.HourseNumber).GetComponent<WayPoint>().patrolSpeed --;
					Debug.Log("inside the red");
					iTween.ScaleTo(GameObject.Find("Miss"),iTween.Hash("y",1,"x",1 ,"onComplete", "moveupred","oncompletetarget", gameObject));
					iTween.ScaleTo(GameManager.Instance.slowdown,iTween.Hash("y",0.5,"x",0.4 ,"onComplete", "moveupred","oncompletetarget", gameObject));
					StartCoroutine(stopAndResetItween());
				}
		}
		if(GameManager.Instance.wibar.transform.position.x > 114.9f)
		{
			if(GameManager.Instance.wibar.transform.position.x < 115.7f)
				{
					if(  GameObject.Find("Rider_"+GameManager.Instance.HourseNumber).GetComponent<WayPoint>().patrolSpeed < 100)
					  {
						GameObject.Find("Rider_"+GameManager.Instance.HourseNumber).GetComponent<WayPoint>().patrolSpeed +=4;
					  }
					Debug.Log("inside the green");
					iTween.ScaleTo(GameObject.Find("Perfect"),iTween.Hash("y",1,"x",1 ,"onComplete", "moveupspeed","oncompletetarget", gameObject));
					iTween.ScaleTo(GameManager.Instance.Speedupplus,iTween.Hash("y",0.5,"x",0.4 ,"onComplete", "moveupspeed","oncompletetarget", gameObject));
					StartCoroutine(stopAndResetItween());
				}
		}
	}
	/// <summary>
	/// Stops any running tween on TapHorse, snaps it back to the start of the sweep, waits 0.5 s
	/// and starts the same 0.6 s sweep again, which ends in shakeeffect.
	/// </summary>
	IEnumerator stopAndResetItween()
	{
		iTween.Stop(GameObject.Find("TapHorse"));
		GameObject.Find("TapHorse").transform.position = new Vector2(113.73f,219.58f);
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(GameObject.Find("TapHorse"),iTween.Hash("x",116.48f,"easeType",iTween.EaseType.linear,"onComplete","shakeeffect","oncompletetarget",gameObject,"time",0.6));	
	}

	/// <summary>
	/// Completion callback for the green pop-in; it shrinks the label and icon back to zero scale.
	/// </summary>
	void moveupspeed ()
	{
	
		iTween.ScaleTo(GameObject.Find("Perfect"),iTween.Hash("y",0,"x",0 ,"onComplete", "","oncompletetarget", gameObject));
		iTween.ScaleTo(GameManager.Instance.Speedupplus,iTween.Hash("y",0,"x",0 ,"onComplete", "","oncompletetarget", gameObject));
	}

	/// <summary>
	/// The same shrink for the red feedback.
	/// </summary>
	void moveupred ()
	{
		iTween.ScaleTo(GameObject.Find("Miss"),iTween.Hash("y",0,"x",0 ,"onComplete", "","oncompletetarget", gameObject));
		iTween.ScaleTo(GameManager.Instance.slowdown,iTween.Hash("y",0,"x",0 ,"onComplete", "","oncompletetarget", gameObject));
	}
	/// <summary>
	/// The same shrink for the yellow feedback.
	/// </summary>
	void moveuphyellow ()
	{
		iTween.ScaleTo(GameObject.Find("Good"),iTween.Hash("y",0,"x",0 ,"onComplete", "","oncompletetarget", gameObject));
		iTween.ScaleTo(GameManager.Instance.SpeedUp,iTween.Hash("y",0,"x",0 ,"onComplete", "","oncompletetarget", gameObject));
	}

	/// <summary>
	/// Shakes TapHorse by 0.1 on x in a ping-pong loop over 0.3 s at the end of each sweep.
	/// </summary>
	void shakeeffect ()
	{
		iTween.ShakePosition(GameObject.Find("TapHorse"),iTween.Hash("x",0.1f,"easeType",iTween.EaseType.linear,"LoopType",iTween.LoopType.pingPong,"time",0.3));
	}
	
}
