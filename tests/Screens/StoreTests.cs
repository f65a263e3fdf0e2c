/*
 * Tests the weapon store screens by building GUI objects and driving them with frames, taps,
 * clicks, controller presses and the Escape key. Most assertions read the ordered call lists that
 * the TapjoyAndroid and GoogleIAB fakes record, or the visible GUIText lines in "name: text" form.
 * Store() builds the button screen, and the other tests attach a single script each: description,
 * item info, service link or back-key handler. Ownership in Stuff decides which purchase buttons
 * still buy, and network reachability decides whether anything shows at all.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests : ScreenTest
{
	/// <summary>
	/// Store() creates each of these texts with its own name as its text.
	/// </summary>
	static readonly string[] storeTexts = { "GUI_Text", "Text_EarnGold", "Text_MegaPack", "Text_WeaponStore", "Text_UnlimtedAmmo" };

	static weaponstore_buttons Store()
	{
		foreach (string n in storeTexts) Text(n, n);
		weaponstore_buttons s = Add<weaponstore_buttons>("store");
		s.btnTexture1 = new Texture2D(8, 8) { name = "earn" };
		return s;
	}

	[Fact]
	public void FourButtonsAskTheServicesAndNothingBecomesOwned()
	{
		Store();
		// Three frames still give one init per service, so initialisation happens once.
		Engine.Frames(3);
		Assert.Equal(new[] { "init" }, TapjoyAndroid.calls);
		Assert.Equal(new[] { "init" }, GoogleIAB.calls);
		Assert.Equal(4, GUI.drawn.Count(c => c.kind == "Button"));
		Assert.Equal("earn", GUI.drawn.First(c => c.kind == "Button").text);
		// Buttons 0 to 3 map in order to offers, virtual goods, the weapons pack purchase and the
		// unlimited ammo purchase.
		for (int i = 0; i < 4; i++) ClickButton(i);
		Assert.Equal(new[] { "init", "showOffers", "showVirtualGoods" }, TapjoyAndroid.calls);
		Assert.Equal(new[] { "init", "purchaseProduct wpons_pack", "purchaseProduct unlm_ammo" }, GoogleIAB.calls);
		// Starting a purchase does not mark the item as owned.
		Assert.Equal("locked", Stuff.bonus_items[3]);
		Assert.Equal("locked", Stuff.new_bonus_items[1]);
		Assert.Equal("", log.ToString());
	}

	[Fact]
	public void OwnedItemsAreNotBoughtAgain()
	{
		// Both "bought" and "unerror" count as owned, so buttons 2 and 3 start no purchase.
		Stuff.bonus_items[3] = "bought";
		Stuff.new_bonus_items[1] = "unerror";
		Store();
		Engine.Frame();
		ClickButton(2);
		ClickButton(3);
		Assert.Equal(new[] { "init" }, GoogleIAB.calls);
	}

	[Fact]
	public void OfflineDrawsNoButtonsAndSaysSo()
	{
		// Offline, the store draws no buttons, skips the Tapjoy init and shows the connect message
		// instead.
		Application.internetReachability = NetworkReachability.NotReachable;
		Store();
		Engine.Frame();
		Assert.Empty(GUI.drawn);
		Assert.Empty(TapjoyAndroid.calls);
		Assert.Equal(new[] { "GUI_Text: Weapon Store not available.\nPlease connect to the internet\nto use these features." }, GUIText.Visible());
	}

	[Fact]
	public void ControllerMovesTheSelectionAndActs()
	{
		Moga_ControllerManager m = Controller();
		Store();
		Engine.Frame();
		// With four buttons the selection wraps: one left press gives 3, then two right presses
		// step through 0 to 1.
		Push(m.p1ButtonDPadLeft);
		Assert.Equal(3, Stuff.weaponstore_MOGA_select);
		Push(m.p1ButtonDPadRight);
		Push(m.p1ButtonDPadRight);
		Assert.Equal(1, Stuff.weaponstore_MOGA_select);
		// A on selection 1 opens virtual goods; moving to 2 and pressing Select buys the weapons
		// pack, so A and Select both activate.
		Push(m.p1ButtonA);
		Push(m.p1ButtonDPadRight);
		Push(m.p1ButtonSelect);
		Assert.Equal(new[] { "init", "showVirtualGoods" }, TapjoyAndroid.calls);
		Assert.Equal(new[] { "init", "purchaseProduct wpons_pack" }, GoogleIAB.calls);
	}

	// fonts of _Earn, _Store, _ammo, _pack by screen width ("-" the font it had)
	[Theory]
	[InlineData(500, "small small small small")]
	[InlineData(800, "- - med med")]
	[InlineData(1100, "- - - -")]
	[InlineData(1300, "bigger bigger bigger bigger")]
	[InlineData(1800, "hd hd hd hd")]
	public void DescriptionsPickTheirFontByWidth(int width, string fonts)
	{
		Screen.width = width;
		var texts = new[] { Text("earn"), Text("store"), Text("ammo"), Text("pack") };
		var e = texts[0].gameObject.AddComponent<weaponstore_descrip_Earn>();
		var s = texts[1].gameObject.AddComponent<weaponstore_descrip_Store>();
		var a = texts[2].gameObject.AddComponent<weaponstore_descrip_ammo>();
		var p = texts[3].gameObject.AddComponent<weaponstore_descrip_pack>();
		// The fake fonts differ only by name, and that name is what the assertion reads.
		Font F(string n) { return new Font { name = n }; }
		e.smallFont = s.smallFont = a.smallFont = p.smallFont = F("small");
		a.medFont = p.medFont = F("med");
		e.biggerFont = s.biggerFont = a.biggerFont = p.biggerFont = F("bigger");
		e.hdFont = s.hdFont = a.hdFont = p.hdFont = F("hd");
		// The ammo and pack scripts also need an owned text to write into.
		a.owned_text = p.owned_text = Text("owned");
		Engine.Frame();
		Assert.Equal(fonts, string.Join(" ", texts.Select(t => t.font.name == t.name ? "-" : t.font.name)));
		// Whatever font a script picks, every description still gets some text.
		Assert.All(texts, t => Assert.NotEqual("", t.text));
	}

	[Fact]
	public void DescriptionsShowOwnedOrNothingOffline()
	{
		Stuff.bonus_items[3] = "bought";
		Stuff.new_bonus_items[1] = "unerror";
		// Both texts start as "x" and are missing from the visible list afterwards.
		GUIText ammo = Text("ammo", "x"), pack = Text("pack", "x");
		ammo.gameObject.AddComponent<weaponstore_descrip_ammo>().owned_text = Text("ammo_owned");
		pack.gameObject.AddComponent<weaponstore_descrip_pack>().owned_text = Text("pack_owned");
		Text("desc").gameObject.AddComponent<weaponstore_description>();
		Engine.Frame();
		Assert.Equal(new[] { "ammo_owned: OWNED", "pack_owned: OWNED", "desc: Earn virtual Gold Coins \nby completing free offers \nand watching videos." }, GUIText.Visible());

		// Resets the scene so that the offline half starts empty.
		Engine.Reset();
		Application.internetReachability = NetworkReachability.NotReachable;
		Text("desc").gameObject.AddComponent<weaponstore_description>();
		Text("earn").gameObject.AddComponent<weaponstore_descrip_Earn>();
		Engine.Frame();
		Assert.Empty(GUIText.Visible());
	}

	[Theory]
	[InlineData(-1, "ARMED")]
	[InlineData(0, "LOCKED")]
	public void ItemTouchShowsItsInfo(float z, string status)
	{
		foreach (string n in new[] { "Info_title", "Info_description", "Info_status" }) Text(n);
		GUITexture item = Pad("rockets");
		// Depth -1 marks an armed item and depth 0 a locked one.
		item.transform.position = new Vector3(0.5f, 0.5f, z);
		item.gameObject.AddComponent<weaponStat>().buttonID = "Rockets";
		Engine.Frame();
		TapPad();
		Assert.Equal("Rockets", GameObject.Find("Info_title").guiText.text);
		Assert.StartsWith("Rockets coming out of a hand gun?", GameObject.Find("Info_description").guiText.text);
		Assert.Equal("Status: " + status + "   Damage: 60 + fireballs   Amount per clip: 25", GameObject.Find("Info_status").guiText.text);
	}

	[Fact]
	public void ServiceLinksAskOnATouchOnly()
	{
		Pad("offers").gameObject.AddComponent<offersScript>();
		Engine.Frame();
		// A tap away from the pad, even over two frames, must call nothing.
		Input.Tap(new Vector2(300, 100));
		Engine.Frames(2);
		Assert.Empty(TapjoyAndroid.calls);
		TapPad();
		Assert.Contains("showOffers", TapjoyAndroid.calls);
		Engine.Reset();
		// Clears the recorded calls so the second half counts only its own.
		TapjoyAndroid.calls.Clear();
		Pad("store").gameObject.AddComponent<storeScript>();
		Pad("goods").gameObject.AddComponent<virtualgoods_fromTapjoy>();
		Engine.Frame();
		TapPad();
		// Distinct is used because one tap on the overlapping pads can record a call more than
		// once.
		Assert.Equal(new[] { "showVirtualGoods", "getPurchasedItems" }, TapjoyAndroid.calls.Distinct());
	}

	[Fact]
	public void BackKeySavesEncryptedAndLoadsMenu()
	{
		Stuff.deviceID = "dev-7";
		Add<hardware_buttons_weaponstore>("back");
		Engine.Frame();
		Input.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
		// Before saving, the device ID is written into index 0 of the weapon and bonus arrays.
		Assert.Equal("dev-7", Stuff.weapon_id[0]);
		Assert.Equal("dev-7", Stuff.bonus_items[0]);
		Assert.True(EasySave.encryptionOn);
		// Each array is saved under its own key, with encryption on.
		Assert.Equal(Expected(Stuff.weapon_id), Saved("fsj2hkj34"));
		Assert.Equal(Expected(Stuff.bonus_items), Saved("gfdgjkl90fd"));
		Assert.Equal(Expected(Stuff.new_weapon_id), Saved("nw4rdyrt75r4"));
	}
}
