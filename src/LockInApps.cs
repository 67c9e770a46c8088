using UnityEngine;

public class LockInApps : MonoBehaviour {
	//we are using demo app in this application which we lock all the features to new player
	// this is playerprefsX class to store the boolean value

	void Start () {
		// Runs on first launch only. The flag is set at once, so the starting balance of 100 and
		// the locked horses are written a single time.
		if(!PlayerPrefsX.GetBool("isFirstTime" , false)){
			PlayerPrefsX.SetBool("isFirstTime" , true) ;//true or false
		    //to unlock the ads(if remove ad is unlock then store the value in the playerprefs
		    PlayerPrefsX.SetBool("cts_unlock_remove_ads", false );
		    PlayerPrefs.SetInt("Balacne", 100);
			PlayerPrefs.SetString("secondhorse","false");
			PlayerPrefs.SetString ("thirdhorse","false");
			PlayerPrefs.SetString ("forth","false");
			PlayerPrefs.SetString ("fifth","false");
			PlayerPrefs.SetString ("sixth","false");
			PlayerPrefs.SetString ("seventh","false");
			PlayerPrefs.SetString ("eight","false");
				
		}
	}
}
