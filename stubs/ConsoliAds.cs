// Stand-in for the ConsoliAds ad and analytics service: no ad is shown and nothing is sent, it
// prints what the service would show or log. The host sets supportEmail and bundleIdentifier.
using System;

public class ConsoliAds {
	public static ConsoliAds Instance = new ConsoliAds();
	public string supportEmail;
	public string bundleIdentifier;

	public void ShowInterstitial(int slot) { Console.WriteLine("ads: interstitial " + slot); }
	public void HideBanner() { Console.WriteLine("ads: banner hidden"); }
	public void LogScreen(string name) { Console.WriteLine("ads: screen " + name); }
	public void LogEvent(string category, string action, string label, int value) { Console.WriteLine("ads: event " + category + ", " + action + ", " + label + ", " + value); }
}
