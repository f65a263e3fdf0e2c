/*
 * Checks ad and controller-notice scripts against recording fakes. The ad classes log the calls
 * made to them and the content requester counts requests. The controller manager's connected and
 * pro flags are set directly. Owning weapon 9, done by copying weapon 0's id into slot 9, turns
 * ads off.
 */
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	/// <summary>
	/// The fakes keep static call logs and a static ready flag, so each test resets them first.
	/// </summary>
	public AdsTests() { TapjoyAndroid.calls.Clear(); AdMobAndroid.calls.Clear(); AdMobAndroid.interstitialReady = false; }

	[Fact]
	public void TapjoyInitsOnWakeThenShowsADisplayAdAtStart()
	{
		Engine.RegisterScene("Menu", () => Add<tapjoy_adbanner>("banner"));
		Engine.LoadScene("Menu");
		// Only init runs when the scene loads; the display-ad calls follow on the first frame.
		Assert.Equal(new[] { "init" }, TapjoyAndroid.calls);
		Engine.Frame();
		Assert.Equal(new[] { "init", "useScreenDensity", "getDisplayAd", "showDisplayAd" }, TapjoyAndroid.calls);
	}

	[Theory]
	[InlineData(false, false, 1)]
	[InlineData(true, false, 0)]
	[InlineData(false, true, 0)]
	public void AdMobRequestsInterstitial07sAfterStartUnlessReadyOrOwned(bool ready, bool weapon9, int requests)
	{
		AdMobAndroid.interstitialReady = ready;
		if (weapon9) Stuff.weapon_id[9] = Stuff.weapon_id[0];
		Add<cache_admob>("admob");
		// Nothing is requested at 0.68 s; by 0.72 s exactly one request has gone unless an
		// interstitial is already ready or weapon 9 is owned.
		Engine.Run(0.68f);
		Assert.Empty(AdMobAndroid.calls);
		Engine.Run(0.04f);
		Assert.Equal(requests, AdMobAndroid.calls.Count);
	}

	[Theory]
	[InlineData(false, 1)]
	[InlineData(true, 0)]
	public void LoadAdAsksPlayHavenUnlessWeapon9Owned(bool weapon9, int requests)
	{
		if (weapon9) Stuff.weapon_id[9] = Stuff.weapon_id[0];
		var requester = Add<PlayHavenContentRequester>("PlayHavenContentRequester");
		Add<load_ad>("ad");
		Engine.Frame();
		Assert.Equal(requests, requester.requests);
	}

	[Fact]
	public void ChartboostTextShowsTheString()
	{
		var text = Add<GUIText>("chartboost");
		text.gameObject.AddComponent<text_chartboost>();
		Stuff.chartboost_string = "12";
		Engine.Frame();
		Assert.Equal("Chartboost:   12", text.text);
	}
}

public class MogaNoticeTests : GameTest
{
	Moga_ControllerManager manager;
	GUIText notice;

	void Build(bool connected, bool pro)
	{
		manager = Add<Moga_ControllerManager>("MogaControllerManager");
		manager.connected = connected;
		manager.pro = pro;
		// The manager survives LoadScene; the notice object is expected to survive the load as
		// well.
		Object.DontDestroyOnLoad(manager.gameObject);
		notice = Add<GUIText>("notice");
		notice.text = "";
		notice.gameObject.AddComponent<MOGA_connection_check>();
		Engine.Frame();
	}

	[Fact]
	public void LostConnectionShowsNoticeFor4sThenClearsTheFlag()
	{
		Build(true, true);
		Assert.True(Stuff.MOGA_connected);
		Assert.True(Stuff.is_MOGA_Pro);
		Engine.LoadScene("Level");
		Assert.Contains(notice.gameObject, Engine.SceneObjects());
		notice.text = "x";
		// While connected, any notice text is cleared within a second.
		Engine.Run(1f);
		Assert.Equal("", notice.text);
		manager.connected = false;
		Engine.Run(1f);
		Assert.Equal("Lost MOGA Connection", notice.text);
		// The connected flag stays true through the notice's 4 seconds and clears together with
		// the text; reconnecting sets it again within a second.
		Engine.Run(3.96f);
		Assert.True(Stuff.MOGA_connected);
		Engine.Run(0.04f);
		Assert.Equal("", notice.text);
		Assert.False(Stuff.MOGA_connected);
		manager.connected = true;
		Engine.Run(1f);
		Assert.True(Stuff.MOGA_connected);
	}

	[Theory]
	[InlineData(true, false)]
	[InlineData(false, false)]
	public void WakeFlagsFollowTheControllerAndNoNoticeWithoutOne(bool connected, bool pro)
	{
		Build(connected, pro);
		Engine.Run(2f);
		Assert.Equal(connected, Stuff.MOGA_connected);
		Assert.Equal(pro, Stuff.is_MOGA_Pro);
		Assert.Equal("", notice.text);
	}
}
