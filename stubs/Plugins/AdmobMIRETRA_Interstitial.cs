// Stand-in for the AdMob interstitial plugin script (not AdMob): no ad network here; the ad that
// would show prints one line.
using UnityEngine;

public class AdmobMIRETRA_Interstitial : MonoBehaviour
{
	// Death counters that CharacterController.JimmyDie counts with.
	public static int admobInterstitial = 0;
	public static int revmobInterstitial = 0;

	public void showInterstitial() { Debug.Log("ad: AdMob interstitial"); }
}
