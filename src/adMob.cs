using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;


public class adMob : MonoBehaviour {
	// InterstitialAd 객체 변수 추가
	private InterstitialAd interstitial;
	// Use this for initialization
	void Start () {
		//배너 or 전면
		string unit = "xxxxxxxxxxxxxx";
		//전면 초기화
		interstitial = new InterstitialAd (unit);
		//전면 광고 요청
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
		//배너 초기화
		string unit2 = "xxxxxxxxxxxxxxxxx";
		// The banner is kept only in a local, so this class cannot hide or remove it later.
		BannerView bannerView = new BannerView (unit2, AdSize.Banner, AdPosition.Bottom);
		
		//광고 요청
		AdRequest request1 = new AdRequest.Builder().Build();
		
		//배너 요청
		bannerView.LoadAd (request1);
		
	}
	
	//호출
	public void CallInterstitial(){
		//광고가 로딩된 상태라면
		if(interstitial.IsLoaded()) {
			//광고 표시
			interstitial.Show();
		}
	}

	/// <summary>
	/// Replaces the stored interstitial with a fresh one, so CallInterstitial shows nothing until
	/// this new ad has loaded.
	/// </summary>
	public void CallAD() {
		//배너 or 전면
		string unit = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		//전면 초기화
		interstitial = new InterstitialAd (unit);
		//전면 광고 요청
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

}
