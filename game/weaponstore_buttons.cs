/*
 * Drives the four-column store screen by touch through OnGUI and by an optional game controller
 * through Update. Awake records network reachability once, finds the controller manager if the
 * scene has one, and copies its button bindings. Update shows an offline message or runs the store
 * SDK setup once. With a controller connected, it moves the shared Stuff.weaponstore_MOGA_select
 * through 0 to 3, with wrap-around and repeat delays, and fires that column's action. OnGUI
 * highlights the selected column with the same index, and the same four actions are on the touch
 * buttons.
 */
using System;
using UnityEngine;

[Serializable]
public class weaponstore_buttons : MonoBehaviour
{
	public Texture btnTexture1;
	
	public Texture btnTexture2;
	
	public Texture btnTexture3;
	
	public Texture btnTexture4;
	
	/// <summary>
	/// Holds the text of Application.internetReachability, compared against "NotReachable". It is
	/// read once, so changes in reachability after Awake are not seen.
	/// </summary>
	public string network_on;
	
	public bool connected;
	
	/// <summary>
	/// When true, OnGUI draws none of the columns.
	/// </summary>
	public bool inapp_pushed;
	
	public GameObject mogaManagerObject;
	
	public Moga_ControllerManager mogaManagerScript;
	
	public Moga_Input Input;
	
	public KeyCode dpad_left;
	
	public KeyCode dpad_right;
	
	public KeyCode dpad_up;
	
	public KeyCode dpad_down;
	
	public KeyCode aButtonKeyCode;
	
	public KeyCode bButtonKeyCode;
	
	public KeyCode SelectKeyCode;
	
	/// <summary>
	/// Countdown for analog stick repeats. It only runs while canpush is false and is reset to
	/// button_repeat_time_max when it reaches zero, so at 0.5 seconds a held stick steps about
	/// twice a second.
	/// </summary>
	public float button_repeat_time = 0.5f;
	
	public float button_repeat_time_max = 0.5f;
	
	public bool canpush = true;
	
	/// <summary>
	/// Same countdown for the d-pad, but releasing every d-pad direction resets it at once, so
	/// quick taps are never delayed.
	/// </summary>
	public float dpad_repeat_time = 0.5f;
	
	public float dpad_repeat_time_max = 0.5f;
	
	public bool canpush_dpad = true;
	
	public weaponstore_buttons() {}
	
	public virtual void Awake()
	{
		// Converting the enum to a string lets Update and OnGUI compare against "NotReachable".
		network_on = string.Empty + Application.internetReachability;
		mogaManagerObject = GameObject.Find("MogaControllerManager");
		if (mogaManagerObject != null)
		{
			mogaManagerScript = mogaManagerObject.GetComponent(typeof(Moga_ControllerManager)) as Moga_ControllerManager;
			if (mogaManagerScript != null)
			{
				// This assumes an object named "MogaInput" exists whenever the manager script was
				// found.
				Input = GameObject.Find("MogaInput").GetComponent(typeof(Moga_Input)) as Moga_Input;
				Moga_Input.RegisterMogaController();
				aButtonKeyCode = mogaManagerScript.p1ButtonA;
				bButtonKeyCode = mogaManagerScript.p1ButtonB;
				SelectKeyCode = mogaManagerScript.p1ButtonSelect;
				dpad_left = mogaManagerScript.p1ButtonDPadLeft;
				dpad_right = mogaManagerScript.p1ButtonDPadRight;
				dpad_up = mogaManagerScript.p1ButtonDPadUp;
				dpad_down = mogaManagerScript.p1ButtonDPadDown;
				if (mogaManagerScript.isControllerConnected() == true)
				{
					Stuff.MOGA_connected = true;
				}
				if (mogaManagerScript.isControllerMogaPro() == true)
				{
					Stuff.is_MOGA_Pro = true;
				}
			}
		}
		// Each load of this screen starts the controller selection on the first column and re-arms
		// both repeat gates.
		Stuff.weaponstore_MOGA_select = 0;
		canpush_dpad = true;
		canpush = true;
	}
	
	public virtual void Update()
	{
		// While offline, the texts are blanked and the notice is written again on every frame.
		if (network_on == "NotReachable")
		{
			GameObject.Find("GUI_Text").guiText.text = "Weapon Store not available.\nPlease connect to the internet\nto use these features.";
			GameObject.Find("Text_EarnGold").guiText.text = string.Empty;
			GameObject.Find("Text_MegaPack").guiText.text = string.Empty;
			GameObject.Find("Text_WeaponStore").guiText.text = string.Empty;
			GameObject.Find("Text_UnlimtedAmmo").guiText.text = string.Empty;
		}
		else if (network_on != "NotReachable" && !connected)
		{
			// The connected flag makes this setup run once per scene load, on the first online
			// frame.
			string text = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
			GoogleIAB.init(text);
			TapjoyAndroid.init("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY", true);
			connected = true;
		}
		if (Stuff.MOGA_connected == true)
		{
			// Timers only count down while their gate is closed; an open gate keeps the timer at
			// its maximum.
			if (!(canpush))
			{
				button_repeat_time -= Time.deltaTime;
			}
			if (!(canpush_dpad))
			{
				dpad_repeat_time -= Time.deltaTime;
			}
			// A timer at or below zero opens its gate and refills, so the next push is allowed.
			if (!(button_repeat_time > 0))
			{
				canpush = true;
				button_repeat_time = button_repeat_time_max;
			}
			if (!(dpad_repeat_time > 0))
			{
				canpush_dpad = true;
				dpad_repeat_time = dpad_repeat_time_max;
			}
			if (Stuff.is_MOGA_Pro)
			{
				// The analog sticks are read only on the Pro controller. Either stick past 0.1
				// counts, and a right push is checked before a left one.
				if (Moga_Input.GetAxis("Horizontal") > 0.1f || Moga_Input.GetAxis("LookHorizontal") > 0.1f)
				{
					// A selection of 4 blocks all movement and activation; the shown code only
					// ever sets 0 to 3. Going right from 3 wraps to 0.
					if (canpush && Stuff.weaponstore_MOGA_select != 4)
					{
						canpush = false;
						Stuff.weaponstore_MOGA_select++;
						if (Stuff.weaponstore_MOGA_select >= 4)
						{
							Stuff.weaponstore_MOGA_select = 0;
						}
					}
				}
				else
				{
					if (Moga_Input.GetAxis("Horizontal") < -0.1f || Moga_Input.GetAxis("LookHorizontal") < -0.1f)
					{
						if (canpush && Stuff.weaponstore_MOGA_select != 4)
						{
							canpush = false;
							Stuff.weaponstore_MOGA_select--;
							if (Stuff.weaponstore_MOGA_select < 0)
							{
								Stuff.weaponstore_MOGA_select = 3;
							}
						}
					}
				}
			}
			// The d-pad works on every connected controller and shares the same selection. Going
			// left from 0 wraps to 3.
			if (Moga_Input.GetKey(dpad_right) && Stuff.weaponstore_MOGA_select != 4 && canpush_dpad == true)
			{
				canpush_dpad = false;
				Stuff.weaponstore_MOGA_select++;
				if (Stuff.weaponstore_MOGA_select >= 4)
				{
					Stuff.weaponstore_MOGA_select = 0;
				}
			}
			else
			{
				if (Moga_Input.GetKey(dpad_left) && Stuff.weaponstore_MOGA_select != 4 && canpush_dpad == true)
				{
					canpush_dpad = false;
					Stuff.weaponstore_MOGA_select--;
					if (Stuff.weaponstore_MOGA_select < 0)
					{
						Stuff.weaponstore_MOGA_select = 3;
					}
				}
				else
				{
					// Only when no d-pad direction is held is the gate reopened early, so holding
					// a direction repeats at the timer's pace.
					if (!Moga_Input.GetKey(dpad_left) && !Moga_Input.GetKey(dpad_right) && !Moga_Input.GetKey(dpad_up) && !Moga_Input.GetKey(dpad_down))
					{
						canpush_dpad = true;
						dpad_repeat_time = dpad_repeat_time_max;
					}
				}
			}
			// GetKeyDown fires once per press, so holding A or Select does not repeat a purchase
			// or offer.
			if (Moga_Input.GetKeyDown(aButtonKeyCode) || Moga_Input.GetKeyDown(SelectKeyCode))
			{
				if (Stuff.weaponstore_MOGA_select != 4)
				{
					// Indexes 0 to 3 match the four OnGUI columns from left to right and start the
					// same actions as the touch buttons.
					int num = Stuff.weaponstore_MOGA_select;
					if (num == 0)
					{
						TapjoyAndroid.showOffers();
					}
					else
					{
						if (num == 1)
						{
							TapjoyAndroid.showVirtualGoods();
						}
						else
						{
							if (num == 2)
							{
								// Index 3 of bonus_items set to "bought" suppresses the purchase,
								// so an owned pack is not bought again.
								if (Stuff.bonus_items[3] != "bought")
								{
									GoogleIAB.purchaseProduct("wpons_pack");
								}
							}
							else
							{
								if (num == 3)
								{
									// Only the value "unerror" in new_bonus_items[1] suppresses
									// this purchase.
									if (Stuff.new_bonus_items[1] != "unerror")
									{
										GoogleIAB.purchaseProduct("unlm_ammo");
									}
								}
							}
						}
					}
				}
			}
		}
	}
	
	public virtual void OnGUI()
	{
		if (network_on != "NotReachable" && !inapp_pushed)
		{
			// Each column is a quarter of the width, and integer division applies where both
			// operands are ints. On 1280 x 720 the columns start at x 0, 320, 640 and about 960,
			// at y 51, and each is about 533 pixels tall.
			GUI.BeginGroup(new Rect(0, UnityEngine.Screen.height / 14, UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 1.35f));
			// Without a controller, every column gets a box; with one, only the selected column
			// does, and that is the highlight.
			if (Stuff.MOGA_connected != true)
			{
				GUI.Box(new Rect(0, 0, UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 1.35f), string.Empty);
			}
			else
			{
				if (Stuff.MOGA_connected == true && Stuff.weaponstore_MOGA_select == 0)
				{
					GUI.Box(new Rect(0, 0, UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 1.35f), string.Empty);
				}
			}
			// The button is width / 5 on both sides, so it stays square, for example 256 x 256 on
			// a 1280 pixel screen, with its top at height / 11 inside the group.
			if (GUI.Button(new Rect(UnityEngine.Screen.width * 0.026f, UnityEngine.Screen.height / 11, UnityEngine.Screen.width / 5, UnityEngine.Screen.width / 5), btnTexture1))
			{
				TapjoyAndroid.showOffers();
			}
			GUI.EndGroup();
			GUI.BeginGroup(new Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 14, UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 1.35f));
			if (Stuff.MOGA_connected != true)
			{
				GUI.Box(new Rect(0, 0, UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 1.35f), string.Empty);
			}
			else
			{
				if (Stuff.MOGA_connected == true && Stuff.weaponstore_MOGA_select == 1)
				{
					GUI.Box(new Rect(0, 0, UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 1.35f), string.Empty);
				}
			}
			if (GUI.Button(new Rect(UnityEngine.Screen.width * 0.026f, UnityEngine.Screen.height / 11, UnityEngine.Screen.width / 5, UnityEngine.Screen.width / 5), btnTexture2))
			{
				TapjoyAndroid.showVirtualGoods();
			}
			GUI.EndGroup();
			GUI.BeginGroup(new Rect(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 14, UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 1.35f));
			if (Stuff.MOGA_connected != true)
			{
				GUI.Box(new Rect(0, 0, UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 1.35f), string.Empty);
			}
			else
			{
				if (Stuff.MOGA_connected == true && Stuff.weaponstore_MOGA_select == 2)
				{
					GUI.Box(new Rect(0, 0, UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 1.35f), string.Empty);
				}
			}
			if (GUI.Button(new Rect(UnityEngine.Screen.width * 0.026f, UnityEngine.Screen.height / 11, UnityEngine.Screen.width / 5, UnityEngine.Screen.width / 5), btnTexture3))
			{
				if (Stuff.bonus_items[3] != "bought")
				{
					GoogleIAB.purchaseProduct("wpons_pack");
				}
			}
			GUI.EndGroup();
			// Dividing by 1.3333 puts the last column at about three quarters of the width.
			GUI.BeginGroup(new Rect(UnityEngine.Screen.width / 1.3333f, UnityEngine.Screen.height / 14, UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 1.35f));
			if (Stuff.MOGA_connected != true)
			{
				GUI.Box(new Rect(0, 0, UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 1.35f), string.Empty);
			}
			else
			{
				if (Stuff.MOGA_connected == true && Stuff.weaponstore_MOGA_select == 3)
				{
					GUI.Box(new Rect(0, 0, UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 1.35f), string.Empty);
				}
			}
			if (GUI.Button(new Rect(UnityEngine.Screen.width * 0.026f, UnityEngine.Screen.height / 11, UnityEngine.Screen.width / 5, UnityEngine.Screen.width / 5), btnTexture4))
			{
				if (Stuff.new_bonus_items[1] != "unerror")
				{
					GoogleIAB.purchaseProduct("unlm_ammo");
				}
			}
			GUI.EndGroup();
		}
	}
	
	public virtual void Main()
	{
	}
}
