using UnityEngine;
using System.Collections;

/// <summary>
/// Shows one banner texture on AdvertTexture and keeps the store link that belongs to it; views and
/// clicks are reported to analytics.
/// </summary>
public class loadAd : MonoBehaviour {
	//Image object to store the Ad Advert
	public UITexture AdvertTexture;
	//Game Object to load ad
	private GameObject IASObject;
	//Stores link for WWW Application Manager
	private string StoreLink;
	//Global boolean to stop similar ads
	private bool IsReceivingAds;
	
	
	private void Start()
	{
		// Only requests a banner; Update shows it once MoreGamersListener holds a texture.
		MG.Utils.Singleton<MoreGamers>.Instance.banner(MG.Enums.BannerSize.Small_320x50_Mobile_Banner);//relay get new texture

		//Ad screen shown -> GUA code
		Analytics.gua.beginHit(GoogleUniversalAnalytics.HitType.Event);		
		Analytics.gua.addEventCategory("Internal Advertisement");
		Analytics.gua.addScreenName("AdShown");
		Analytics.gua.addSessionControl(false);
		Analytics.gua.sendHit ();
	}
	
	void Update () {
			// Comparing with the shown texture stops the reassignment every frame; texture and
			// link are copied together so a tap opens the banner on screen.
			if (MoreGamersListener.m_bannerTexture != null && MoreGamersListener.m_bannerTexture != AdvertTexture.mainTexture) {	//if a new banner differs from the one shown
				AdvertTexture.mainTexture = MoreGamersListener.m_bannerTexture;  //yes then start ad
				StoreLink = MoreGamersListener.m_URLToOpen;
			}
	}

	
	//the ad found in the GUI will show up when event IAS_OnAdReceived triggered
	private void IAS_OnAdReceived(object sender, MG.Events.EventBannerArgs e)
	{
		//If image width is 450 and ads are being received
		if (e.Image.width == 450 && IsReceivingAds) {
				//Set the image in the gui to the image stored
				AdvertTexture.GetComponent<UITexture>().mainTexture  = e.Image;
				//Also set the WWW store link
				StoreLink = e.ClickURL;
				//Only a case of getting one advert per launch of the application,
				//stops more being requested
				//Prevents internal loopings of adverts i.e. 
				//advert 1 leads to another advert
				IsReceivingAds = false;
				
				//Ad screen shown -> GUA code
				Analytics.gua.beginHit(GoogleUniversalAnalytics.HitType.Event);		
				Analytics.gua.addEventCategory("Internal Advertisement");
				Analytics.gua.addScreenName("AdShown");
				Analytics.gua.addSessionControl(false);
				Analytics.gua.sendHit ();
		}
	}
	
	void FixedUpdate () {
		if (StoreLink == null) {
		}
	}
	
	/// <summary>
	/// Does nothing until a store link has been copied, so early taps are ignored.
	/// </summary>
	public void visitStore() {
		//Null pattern - will check if store link has been found before opening
		if (StoreLink != null) {
			//opens the store link
			UnityEngine.Application.OpenURL(StoreLink);
			//restart requests for more adverts
			IsReceivingAds = true;
			
			//refresh adverts
			MG.Utils.Singleton<MoreGamers>.Instance.banner(MG.Enums.BannerSize.Small_320x50_Mobile_Banner);//relay get new texture
			
			//Advert clicked, send data to Google Analytics
			GoogleUniversalAnalytics.Instance.sendEventHit("In House Adverts", "Advert clicked by User", "URL: " + StoreLink, -1);
			
			
			//Ad clicked -> GUA code
			Analytics.gua.beginHit(GoogleUniversalAnalytics.HitType.Event);		
			Analytics.gua.addEventCategory("Internal Advertisement");
			Analytics.gua.addScreenName("AdClicked");
			Analytics.gua.addSessionControl(false);
			Analytics.gua.sendHit ();
		}
	}		
	
	//Random time for advert
	IEnumerator RandomTimeForAdvert(){
		// Waits a random 0.2 to 2 seconds, for example 1.3 s, before allowing and requesting the
		// next banner.
		yield return new WaitForSeconds(Random.Range(0.2F,2F));
		//Another ad is requested after a time period, not off previous actions
		IsReceivingAds = true;
		//do banner request
		MG.Utils.Singleton<MoreGamers>.Instance.banner(MG.Enums.BannerSize.Small_320x50_Mobile_Banner);//relay get new texture
	}
}
