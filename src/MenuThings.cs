/*
 * Click handlers for menu buttons: each records an analytics event and then opens an external web
 * or store page. The shared analytics hit is built in a fixed order (begun, given a category and
 * screen name, then sent) before the URL opens.
 */
using UnityEngine;

public class MenuThings : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void MoreGames(){

		Analytics.gua.beginHit(GoogleUniversalAnalytics.HitType.Event);
		Analytics.gua.addEventCategory("More Games");
		Analytics.gua.addScreenName("Clicked");
		Analytics.gua.addSessionControl(false);
		Analytics.gua.sendHit();
		Application.OpenURL("http://m.publisher.example");
	

	}
	public void MoreAps(){

		Analytics.gua.beginHit(GoogleUniversalAnalytics.HitType.Event);
		Analytics.gua.addEventCategory("More Apps");
		Analytics.gua.addScreenName("Clicked");
		Analytics.gua.addSessionControl(false);
		Analytics.gua.sendHit();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=PUBLISHER_ID");
	}

	public void moreGolf(){

		
		Analytics.gua.beginHit(GoogleUniversalAnalytics.HitType.Event);
		// Only the category identifies which button was pressed, because every handler uses the
		// same screen name.
		Analytics.gua.addEventCategory("Ultimate Golf");
		Analytics.gua.addScreenName("Clicked");
		Analytics.gua.addSessionControl(false);
		Analytics.gua.sendHit();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplepublisher.MiniGolfIslands");
	}

}
