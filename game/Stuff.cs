/*
 * The game's shared state: every script reads and writes these static fields. The values here are
 * the ones a fresh game starts with; levelInit, the menus and the saves change them.
 */
using UnityEngine;

public static class Stuff
{
	public static string myweapon = "";
	public static string lastlevel = "";
	public static string MOGA_instruction_backscene = "";
	public static string deviceID = SystemInfo.deviceUniqueIdentifier;
	public static string version_current = "";
	public static string version_www = "";
	public static string star_link = "";
	public static string chartboost_string = "";
	// Password of the encrypted saves; the released one is not in the code.
	public static string easysavePasswd = "stand-in password";

	public static bool MOGA_connected = false;
	public static bool is_MOGA_Pro = false;
	public static bool exit = false;
	public static bool kb_hit = false;
	public static bool level_goal = false;
	public static bool paused = false;
	public static bool player_spawned = false;
	public static bool tapjoycoins_updated = false;
	public static bool volume_changed = false;
	public static bool Xperia = false;
	public static bool XperiaKeyPad = false;
	public static bool ad_showing = false;
	public static bool volume_on = true;

	public static int first_play = 0;
	public static int MOGA_first_play = 0;
	public static int level_deaths = 0;
	public static int level_kills = 0;
	public static int bodycount = 0;
	public static int shots_fired = 0;
	public static int shots_hit = 0;
	public static int total_kills = 0;
	public static int time_survival = 0;
	public static int gold_deposited = 0;
	public static int level_awarded_gold = 0;
	public static int coins = 0;
	public static int loadlevels_MOGA_select = 0;
	public static int options_MOGA_select = 0;
	public static int weaponstore_MOGA_select = 0;
	public static int health = 100;
	public static int max_health = 100;
	// The star rating reads 2 lives left as none lost.
	public static int lives = 2;
	public static int max_lives = 2;
	// Jumps in a row, the first from the ground; Triple Jump makes it 3.
	public static int bought_multijump = 2;
	// Slots 10 to 12 are the new weapons.
	public static int max_weapon_id = 12;

	// A 0 to 100 scale.
	public static float volume_fx = 100;
	public static float volume_music = 100;

	// Story levels 1 to 8; the controller's level menu reads up to index 10.
	public static string[] level_unlocked = {"locked", "open", "locked", "locked", "locked", "locked", "locked", "locked", "locked", "locked", "locked"};
	// Mega levels: 0 locked, 5 open, 1 to 4 stars.
	public static int[] level_B = {0, 5, 0, 0, 0, 0, 0, 0, 0, 0, 0};
	// Slot 0 is the basic gun.
	public static string[] weapon_id = {"armed", "locked", "locked", "locked", "locked", "locked", "locked", "locked", "locked", "locked"};
	// Slot 0 is never spent; slots 1 to 9 hold weaponStat's clip sizes.
	public static int[] weapon_ammo = {100, 15, 20, 20, 20, 20, 50, 25, 25, 10};
	public static int[] max_weapon_ammo = {100, 15, 20, 20, 20, 20, 50, 25, 25, 10};
	public static string[] new_weapon_id = {"locked", "locked", "locked"};
	public static int[] new_weapon_ammo = {25, 25, 25};
	public static int[] max_new_weapon_ammo = {25, 25, 25};
	// 1 Triple Jump, 2 Health Power Up, 3 Weapons Pack: "locked", or "bought" once owned.
	public static string[] bonus_items = {"locked", "locked", "locked", "locked"};
	public static string[] new_bonus_items = {"locked", "locked"};
	public static int[] best_times = {0, 0, 0, 0};
}
