/*
 * Tests the stats screen against fake services and drawn GUI state, with each test building its
 * scene by hand and running frames through Engine. The first test seeds owned weapons and bonus
 * items in Stuff and checks how stat_updater_Script lights their tiles. It also checks that the
 * coin count waits for the tapjoycoins_updated flag and then clears that flag. The second test
 * checks that each info-text script fills in its GUIText from Stuff and device values, and that
 * stats_script draws one box.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StatsTests : ScreenTest
{
	/// <summary>
	/// Box colours are white or black and rectangle colours are lit or grey, for items shown on and
	/// off.
	/// </summary>
	static readonly Color white = new Color(1, 1, 1, 1), black = new Color(0, 0, 0, 1), lit = new Color(0.7f, 0.7f, 1, 1), grey = new Color(0.3f, 0.3f, 0.3f, 0.65f);

	/// <summary>
	/// Builds one item in its off state: the rectangle sits at z 0 and the text is grey, so any lit
	/// state has to come from the script.
	/// </summary>
	static void Item(string box, string rect, string text)
	{
		Add<GUITexture>(box);
		Add<GUITexture>(rect).transform.position = new Vector3(0.2f, 0.3f, 0);
		Text(text).font.material.color = Color.grey;
	}

	static void Shows(string box, string rect, string text, bool on)
	{
		Assert.Equal(on ? white : black, GameObject.Find(box).guiTexture.color);
		Assert.Equal(on ? lit : grey, GameObject.Find(rect).guiTexture.color);
		// A lit rectangle is moved forward to z -1; StoreTests reads that same depth as ARMED.
		Assert.Equal(on ? -1 : 0, GameObject.Find(rect).transform.position.z);
		Assert.Equal(on ? Color.white : Color.grey, GameObject.Find(text).guiText.font.material.color);
	}

	[Fact]
	public void ArmedAndBoughtLightUpAndCoinsArriveLater()
	{
		for (int i = 1; i <= 12; i++) Item("weapon" + i + "_box", "weapon" + i + "_rectangle", "Text_weapon_" + i);
		Item("triplejump_box", "triplejump_rectangle", "triplejump_text");
		Item("healthup_box", "healthup_rectangle", "healthup_text");
		Text("Text_score");
		Text("Text_Coins");
		Stuff.weapon_id[3] = Stuff.weapon_id[9] = "armed";
		Stuff.new_weapon_id[1] = "armed";
		Stuff.bonus_items[2] = "bought";
		Stuff.total_kills = 42;
		Add<stat_updater_Script>("stats");
		Engine.Frame();
		// One frame makes exactly one purchased-items request.
		Assert.Equal(new[] { "getPurchasedItems" }, TapjoyAndroid.calls);
		for (int i = 1; i <= 12; i++) Shows("weapon" + i + "_box", "weapon" + i + "_rectangle", "Text_weapon_" + i, i == 3 || i == 9 || i == 11);
		Shows("triplejump_box", "triplejump_rectangle", "triplejump_text", false);
		Shows("healthup_box", "healthup_rectangle", "healthup_text", true);
		Assert.Equal("Total Score = 42", GameObject.Find("Text_score").guiText.text);
		// Until the coins flag is set, the coin text keeps its waiting message.
		Assert.Equal("Gold Coins:  waiting for server...", GameObject.Find("Text_Coins").guiText.text);
		Stuff.coins = 7;
		Stuff.tapjoycoins_updated = true;
		Engine.Frame();
		Assert.Equal("Gold Coins: 7", GameObject.Find("Text_Coins").guiText.text);
		// The screen consumes the flag, so the next update waits for a new one.
		Assert.False(Stuff.tapjoycoins_updated);
		Assert.Equal("", log.ToString());
	}

	[Fact]
	public void InfoTextsFillIn()
	{
		Stuff.version_current = "1.2";
		Stuff.version_www = "1.3";
		Stuff.star_link = "link";
		Stuff.chartboost_string = "cb";
		Stuff.new_weapon_ammo = new[] { 3, 4, 5 };
		Text("UDID").gameObject.AddComponent<uniqueID>();
		Text("version").gameObject.AddComponent<version_script>();
		Text("www").gameObject.AddComponent<www_text_script>();
		Text("link").gameObject.AddComponent<linkbutton_debug>();
		Text("chartboost").gameObject.AddComponent<text_chartboost>();
		Text("ammo").gameObject.AddComponent<text_check_new_ammo>();
		Text("info").gameObject.AddComponent<info_description_script>();
		Text("count", "9").gameObject.AddComponent<count>();
		Add<stats_script>("stats");
		Engine.Frame();
		var shown = GUIText.Visible();
		Assert.Equal(new[] { "UDID: UDID = " + SystemInfo.deviceUniqueIdentifier, "version: v1.2", "www: 1.3", "link: link", "chartboost: Chartboost:   cb", "ammo: 3, 4, 5" }, shown.Take(6));
		Assert.StartsWith("info: If your weapons are missing", shown[6]);
		Assert.Equal("count: 0", shown[7]);
		Assert.Equal("Magnum Bullet", GUI.drawn.Single(c => c.kind == "Box").text);
	}
}
