// Stand-in for the offers and ad services (TapjoyAndroid, AdMobAndroid, PlayHavenContentRequester): each records what is asked of it for a host to read; there is no server, so no points, ads or content arrive.
using System.Collections.Generic;
using UnityEngine;

// calls holds the names of the methods called, in order; the host clears it.
public static class TapjoyAndroid
{
	public static List<string> calls = new List<string>();

	public static void init(string appId, string secretKey, bool debug) { calls.Add("init"); }
	public static void useScreenDensity(bool use) { calls.Add("useScreenDensity"); }
	public static void getDisplayAd() { calls.Add("getDisplayAd"); }
	public static void showDisplayAd(int x, int y) { calls.Add("showDisplayAd"); }
	public static void showOffers() { calls.Add("showOffers"); }
	public static void showVirtualGoods() { calls.Add("showVirtualGoods"); }
	public static void getPurchasedItems() { calls.Add("getPurchasedItems"); }
	public static void getTapPoints() { calls.Add("getTapPoints"); }
}

// calls holds "requestInterstital <unit id>" per request; interstitialReady is set by the host (nothing loads one).
public static class AdMobAndroid
{
	public static List<string> calls = new List<string>();
	public static bool interstitialReady;

	public static bool isInterstitalReady() { return interstitialReady; }
	public static void requestInterstital(string unitId) { calls.Add("requestInterstital " + unitId); }
}

// On the object of that name; requests counts the content asked for.
public class PlayHavenContentRequester : MonoBehaviour
{
	public int requests;

	public void RequestPlayHavenContent() { requests++; }
}
