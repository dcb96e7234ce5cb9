// Stand-in for the ad service: no ad is shown, the call is only logged.
using UnityEngine;

public class AdmobAds : MonoBehaviour {

	public void ShwInterstitial () {
		Debug.Log ("Ad stand-in: an interstitial would show here");
	}
}
