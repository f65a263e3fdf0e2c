/*
 * Initializes TapjoyAndroid in Awake, which runs before Start, so the ad requested and shown at 0,
 * 0 in Start has a ready session.
 */
using UnityEngine;

public class tapjoy_adbanner : MonoBehaviour
{
	private void Awake ()
	{
		TapjoyAndroid.init ("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY", true);
	}

	private void Start ()
	{
		TapjoyAndroid.useScreenDensity (false);
		TapjoyAndroid.getDisplayAd ();
		TapjoyAndroid.showDisplayAd (0, 0);
	}
}
