/*
 * Drives the main menu. Start looks up the help, exit and rate dialogs by name and hides them,
 * counts launches in the "rating_dialog" pref, shows an interstitial unless ads were removed, and
 * hooks purchases to remove_ads. isMainMenuEnable acts as a single modal lock: buttons act only
 * while it is true, opening a dialog clears it, and each hide or cancel handler sets it back.
 * racemode and betmode set GameManager's mode flags and load the race scenes.
 */
using UnityEngine;
using System;
using Soomla.Store;
using Soomla;
public class MainMenuScript : MonoBehaviour {
	GameObject helpScreen;
	GameObject ExitDialog;

	
	bool isMainMenuEnable;
	private GameObject RateUs;
	private GameObject ModeSelect;
	public GameObject modeselect;
	public GameObject horse;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1f ;
		// GameObject.Find returns only active objects, so each dialog is looked up before it is
		// deactivated below.
		helpScreen = GameObject.Find("HelpScreen");
		ModeSelect =  GameObject.Find("ModeSelect");		
		helpScreen.SetActive(false);
		ExitDialog = GameObject.Find("ExitDialog");
		RateUs = GameObject.Find("RateUs");
		isMainMenuEnable = true;
		ExitDialog.SetActive(false);
		RateUs.SetActive(false);	
		GameObject.Find("MMsound").audio.Play();
		//this is for interstial ads code
		PlayerPrefs.SetInt("rating_dialog",PlayerPrefs.GetInt("rating_dialog",0)+1);
		// racemode sets IsfirstTimesel to false and betmode sets it to true, so after racemode the
		// menu opens with RateUs shown and the menu locked.
		if (!GameManager.Instance.IsfirstTimesel) {
			RateUs.SetActive(true);
			isMainMenuEnable = false;
			horse.SetActive(false);
        }	
		ConsoliAds.Instance.HideBanner();
		if(!PlayerPrefsX.GetBool("cts_unlock_remove_ads") ){
		ConsoliAds.Instance.ShowInterstitial(0);}
	   		ConsoliAds.Instance.LogScreen("MainMenuScreen");
		// Any completed purchase, whatever the item, triggers remove_ads.
		StoreEvents.OnItemPurchased += delegate { remove_ads(); };

	}
	
	// Update is called once per frame
	void Update () {
		// GetKey stays true while Escape is held, but clearing the flag makes the exit dialog open
		// only once.
		if(Input.GetKey(KeyCode.Escape) && isMainMenuEnable == true){
			horse.SetActive(false);
			ExitDialog.SetActive(true);
			horse.SetActive(false);			
			isMainMenuEnable = false;
		}
		
	}
	
	public void RaceBtnUp()
	{
		
		if(isMainMenuEnable == true){
			isMainMenuEnable = false;
			modeselect.SetActive(true);
		}
	}
	public void SelectMode(int mode){
		ConsoliAds.Instance.LogScreen("PlayButtonUp");
	}
	
	public void HelpBtnUp()
	{
		
		if(isMainMenuEnable == true){
			isMainMenuEnable = false;
			helpScreen.SetActive(true);
			horse.SetActive(false);
			ConsoliAds.Instance.LogScreen("HelpButtonUp");
		}
	}
	
	public void MoreFun()
	{
		if(isMainMenuEnable == true){
		        Application.OpenURL("http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Example%20Games&node=2350149011");
		        ConsoliAds.Instance.LogScreen("MoreFunButtonUp");

		}
	}
	
	public void HideHelpScreen()
	{
		isMainMenuEnable = true;
		helpScreen.SetActive(false);		
		horse.SetActive(true);
	}

	/// <summary>
	/// Slides the mode panel out in local space instead of deactivating it.
	/// </summary>
	public void HideModeScreen()
	{
		isMainMenuEnable = true;
		animateDialog(ModeSelect,new Vector3(-8,0,0));
	}
	public void YesButtonUp()
	{
		Application.Quit();
	}
	
	public void NoButtonUp()
	{
		horse.SetActive(true);
		ExitDialog.SetActive(false);
		horse.SetActive(true);
		isMainMenuEnable = true;
		
	}
	
	public void HideUpdateScreen()
	{
		animateDialog(GameObject.Find("NewUpdate"),new Vector3(-8,0,0));
		isMainMenuEnable = true;
	}
	
	public void SendEmail()
	{
		horse.SetActive(true);
		isMainMenuEnable = true;
		RateUs.SetActive(false);	
		string email = ConsoliAds.Instance.supportEmail;
		string subject = MyEscapeURL("Feeback");
		string body = MyEscapeURL("");
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
		ConsoliAds.Instance.LogScreen("LaterButtonUp");
	}
	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}
	
	/// <summary>
	/// Acts only while the menu is unlocked. RateUsBtndialog does the same without that check, so
	/// it works from the RateUs dialog, which keeps the menu locked.
	/// </summary>
	public void RateUsBtn()
	{		
		if(isMainMenuEnable == true){
			horse.SetActive(true);
			isMainMenuEnable = true;
			RateUs.SetActive(false);
			PlayerPrefs.SetString("RatingDate",DateTime.Now.ToString());
			Application.OpenURL("https://play.google.com/store/apps/details?id="+ConsoliAds.Instance.bundleIdentifier);
		}
		ConsoliAds.Instance.LogScreen("RateUsButtonUp");
	}
	public void RateUsBtndialog()
	{
		horse.SetActive(true);
		isMainMenuEnable = true;
		RateUs.SetActive(false);
		PlayerPrefs.SetString("RatingDate",DateTime.Now.ToString());
		Application.OpenURL("https://play.google.com/store/apps/details?id="+ConsoliAds.Instance.bundleIdentifier);
		ConsoliAds.Instance.LogScreen("RateUsButtonUp");
	}
	
	
	public void  RemoveAdsUp(){
		if(isMainMenuEnable == true){
				 // Buys the first entry in SoomlaCore.goods; the unlock itself happens in
				 // remove_ads through the purchase event.
				 StoreInventory.BuyItem(SoomlaCore.goods[0].ItemId) ;
			ConsoliAds.Instance.LogScreen("RemoveUsButtonUp");
		}
		
	}
	
	public void remove_ads(){
		
		// Runs only the first time, so repeated purchase events do nothing.
		if(!PlayerPrefsX.GetBool("cts_unlock_remove_ads") ){
			ConsoliAds.Instance.HideBanner();
			PlayerPrefsX.SetBool("cts_unlock_remove_ads", true);
		}
	}
	
	void animateDialog(GameObject gameObj,Vector3 points)
	{
		// Bounce-eases the object to a local position over 0.5 s.
		iTween.MoveTo(gameObj,iTween.Hash("position",points,"islocal",true,"easeType",iTween.EaseType.easeOutBounce,"time",0.5f));
		
	}
	public void RestoreBtnUp()
	{
		SoomlaStore.RestoreTransactions();
	}
	private void Nobtnpress	()
	{
		horse.SetActive(true);
		iTween.MoveTo(RateUs,iTween.Hash("x",10,"islocal",true,"easeType",iTween.EaseType.easeOutBounce,"time",0.5f));
		isMainMenuEnable = true;
	}
	 /// <summary>
	 /// Unity calls this on both pause and resume, so the log fires either way.
	 /// </summary>
	 void OnApplicationPause(bool pauseStatus){
		Debug.Log("Game is exit from MainMenu  scene****************************************************************");
		ConsoliAds.Instance.LogScreen("Game is exit from mainMenu");
	}

	/// <summary>
	/// racemode loads scene 3 in racing mode and betmode loads scene 2 in betting mode. The flags
	/// stay on GameManager for the race scene to read.
	/// </summary>
	void racemode(){
		GameManager.Instance.IsfirstTimesel = false;
		GameManager.Instance.isracingmood = true;
		Application.LoadLevel(3);

	}
	void betmode(){
		GameManager.Instance.IsfirstTimesel = true;
		GameManager.Instance.isracingmood = false;
		Application.LoadLevel(2);
	}



}
