/*
 * Builds a six-button main menu at startup and lets the player drive it two ways: touch handlers
 * on each UIButton, or a selection cursor worked by a Moga controller. Start looks up the
 * MogaControllerManager object, copies its key codes and sets the shared Stuff flags. It then
 * creates the buttons and stores them in the buttons array in a fixed order that Update's switch
 * relies on. Update runs its controller logic only while Stuff.MOGA_connected is true and
 * Stuff.exit is false, and SaveExit sets Stuff.exit. The animateButton coroutine pulses whichever
 * button is selected.
 */
using UnityEngine;
using System.Collections;

public class menubuttons : MonoBehaviour {

	/// <summary>
	/// Index order matches button_select_moga and the switch in Update: 0 Play, 1 Store, 2 Stats, 3
	/// Options, 4 More Games, 5 Save/Exit.
	/// </summary>
	public UIObject[] buttons = new UIObject[6];
	
	/// <summary>
	/// Start overwrites these with the manager's p1 bindings when the manager component is found;
	/// otherwise they keep their inspector values.
	/// </summary>
	public KeyCode aButtonKeyCode;
	public KeyCode bButtonKeyCode;
	public KeyCode SelectKeyCode;
	public KeyCode dpad_left;
	public KeyCode dpad_right;
	
	public GameObject mogaManagerObject;
	public Moga_ControllerManager mogaManagerScript;
	/// <summary>
	/// Index into buttons of the controller-selected entry; navigation wraps it within 0..5 at both
	/// ends.
	/// </summary>
	public int button_select_moga = 0;
	/// <summary>
	/// Lets Update start the first pulse coroutine only once; SaveExit clears it.
	/// </summary>
	public bool coroutine_started = false;
	
	/// <summary>
	/// Stick debounce. After a stick step, canpush stays false until button_repeat_time counts down
	/// from its max to zero, so with 0.5 a held stick steps about twice a second.
	/// </summary>
	public float button_repeat_time = 0.5f;
	public float button_repeat_time_max = 0.5f;
	public bool canpush = true;
	/// <summary>
	/// D-pad debounce. It uses the same countdown as the stick, but Update also resets it as soon
	/// as both d-pad keys are released.
	/// </summary>
	public float dpad_repeat_time = 0.5f;
	public float dpad_repeat_time_max = 0.5f;
	public bool canpush_dpad = true;
		
	// Use this for initialization
	void Start () {
		
		// Restores normal speed; WaitForSeconds in animateButton uses scaled time, so a
		// carried-over timeScale of 0 would stall the pulse.
		Time.timeScale = 1.0f;
		
		canpush = true;
		canpush_dpad = true;
		
		// If no object has this name, controller setup is skipped and the Stuff flags keep
		// whatever values they already had.
		mogaManagerObject = GameObject.Find("MogaControllerManager");
		
		if (mogaManagerObject != null)
		{
			mogaManagerScript = mogaManagerObject.GetComponent<Moga_ControllerManager>(); 
		    if (mogaManagerScript != null)
			{  
				Moga_Input.RegisterMogaController();
				
				aButtonKeyCode = mogaManagerScript.p1ButtonA;
				bButtonKeyCode = mogaManagerScript.p1ButtonB;
				SelectKeyCode = mogaManagerScript.p1ButtonSelect;
			    dpad_left = mogaManagerScript.p1ButtonDPadLeft;
			    dpad_right = mogaManagerScript.p1ButtonDPadRight;
			
				// Both flags are only set to true here; this method never sets them back to false.
				if (mogaManagerScript.isControllerConnected())
				{
			       Stuff.MOGA_connected = true;
				}
			
				if (mogaManagerScript.isControllerMogaPro())
				{
			       Stuff.is_MOGA_Pro = true;
				}
			}
		}
		
		// Picks one of two layouts. Below width 1 the buttons sit flush on the screen edges, with
		// More Games placed from the top right. Otherwise each button gets a 0.02 margin, and More
		// Games joins a wider left column (0.02 to 0.74 instead of 0 to 0.495).
		if (Screen.width < 1)
		{
		
		//UI Object
		UIButton PlayButton = UIButton.create("button_play.png","button_play.png",0,0);
		PlayButton.positionFromBottomLeft(0, 0);
		PlayButton.centerize();
		// The handler is hooked to onTouchDown, so it fires as the finger goes down rather than on
		// release.
		PlayButton.onTouchDown += onTouchUpInside_PlayButton;
		
		UIButton StoreButton = UIButton.create("button_store.png","button_store.png",0,0);
		StoreButton.positionFromBottomLeft(0, 0.165f);
		StoreButton.centerize();
		StoreButton.onTouchDown += onTouchUpInside_StoreButton;
		
		UIButton StatsButton = UIButton.create("button_stats.png","button_stats.png",0,0);
		StatsButton.positionFromBottomLeft(0, 0.33f);
		StatsButton.centerize();
		StatsButton.onTouchDown += onTouchUpInside_StatsButton;
		
		UIButton OptionsButton = UIButton.create("button_options.png","button_options.png",0,0);
		OptionsButton.positionFromBottomLeft(0, 0.495f);
		OptionsButton.centerize();
		OptionsButton.onTouchDown += onTouchUpInside_Options;
		
		UIButton MoreGamesButton = UIButton.create("button_moregames.png","button_moregames.png",0,0);
		MoreGamesButton.positionFromTopRight(0, 0.01f);
		MoreGamesButton.centerize();
		MoreGamesButton.onTouchDown += onTouchUpInside_moregames;
		
		UIButton SaveExitButton = UIButton.create("button_save-exit.png","button_save-exit.png",0,0);
		SaveExitButton.positionFromBottomRight(0, 0);
		SaveExitButton.centerize();
		SaveExitButton.onTouchDown += onTouchUpInside_SaveExit;
		
		// Array
		buttons[0] = PlayButton;
		buttons[1] = StoreButton;
		buttons[2] = StatsButton;
		buttons[3] = OptionsButton;
		buttons[4] = MoreGamesButton;
		buttons[5] = SaveExitButton;
		
		}
		else
		{
			
		//UI Object
		UIButton PlayButton = UIButton.create("button_play.png","button_play.png",0,0);
		PlayButton.positionFromBottomLeft(0.02f, 0.02f);
		PlayButton.centerize();
		PlayButton.onTouchDown += onTouchUpInside_PlayButton;
		
		UIButton StoreButton = UIButton.create("button_store.png","button_store.png",0,0);
		StoreButton.positionFromBottomLeft(0.02f, 0.195f);
		StoreButton.centerize();
		StoreButton.onTouchDown += onTouchUpInside_StoreButton;
		
		UIButton StatsButton = UIButton.create("button_stats.png","button_stats.png",0,0);
		StatsButton.positionFromBottomLeft(0.02f, 0.375f);
		StatsButton.centerize();
		StatsButton.onTouchDown += onTouchUpInside_StatsButton;
		
		UIButton OptionsButton = UIButton.create("button_options.png","button_options.png",0,0);
		OptionsButton.positionFromBottomLeft(0.02f, 0.555f);
		OptionsButton.centerize();
		OptionsButton.onTouchDown += onTouchUpInside_Options;
		
		UIButton MoreGamesButton = UIButton.create("button_moregames.png","button_moregames.png",0,0);
		MoreGamesButton.positionFromBottomLeft(0.02f, 0.74f);
		MoreGamesButton.centerize();
		MoreGamesButton.onTouchDown += onTouchUpInside_moregames;
		
		UIButton SaveExitButton = UIButton.create("button_save-exit.png","button_save-exit.png",0,0);
		SaveExitButton.positionFromBottomRight(0.02f, 0.02f);
		SaveExitButton.centerize();
		SaveExitButton.onTouchDown += onTouchUpInside_SaveExit;
		
		// Array
		buttons[0] = PlayButton;
		buttons[1] = StoreButton;
		buttons[2] = StatsButton;
		buttons[3] = OptionsButton;
		buttons[4] = MoreGamesButton;
		buttons[5] = SaveExitButton;
		
		}
		// On screens wider than 1600 pixels every button is drawn at 1.6x. animateButton and
		// Update use the same 1.6 base for that width.
		if (Screen.width > 1600)
		{
			for(int i = 0; i < buttons.Length; i++) 
			{
			  buttons[i].localScale = new Vector3(1.6f, 1.6f, 1);
			}
		}
	} 
	
	/// <summary>
	/// Endless pulse: it starts a 0.2 s autoreversing scale-up (1.6 to 2 on wide screens, 1 to 1.25
	/// otherwise) and repeats every 0.4 s. It runs until StopAllCoroutines is called in Update or
	/// SaveExit.
	/// </summary>
	IEnumerator animateButton(UIObject sprite) 
	{
        while(true){
           if (Screen.width > 1600)
		   {
              UIAnimation ani = sprite.scaleFromTo(0.2f, new Vector3(1.6f, 1.6f, 1), new Vector3(2, 2, 1),
                Easing.Sinusoidal.easeOut);
              ani.autoreverse = true;
		   }
			else
			{
			  UIAnimation ani = sprite.scaleFromTo(0.2f, new Vector3(1f, 1f, 1), new Vector3(1.25f, 1.25f, 1),
                Easing.Sinusoidal.easeOut);
              ani.autoreverse = true;
			}
              yield return new WaitForSeconds(0.4f);
     	}
	}

	// Update is called once per frame
	void Update () {
	
		// Skips all controller handling when no controller was flagged or after SaveExit set
		// Stuff.exit; the touch buttons still work through their own events.
		if (Stuff.MOGA_connected == true && Stuff.exit == false)
		{
		
		// On wide screens, snaps every unselected button back to 1.6 each frame, so a button left
		// mid-pulse by StopAllCoroutines does not stay enlarged.
		if (Screen.width > 1600)
		{
			for(int i = 0; i < buttons.Length; i++) 
			{
			  if (i != button_select_moga)
			  {
			    buttons[i].localScale = new Vector3(1.6f, 1.6f, 1.6f);
			  }
			}
		}
		
		// Starts the first pulse on the current selection; after that, each navigation branch
		// starts the next pulse.
		if (coroutine_started == false)
		{
		coroutine_started = true;
		StartCoroutine(animateButton(buttons[button_select_moga])); 
		}
		
		// Countdowns run only while a push is locked. When one reaches zero it unlocks and reloads
		// its max, so 0.5 s at 60 fps unlocks after about 30 frames.
		if (canpush == false)
		{
           button_repeat_time = button_repeat_time - Time.deltaTime;
		}
		
		if (canpush_dpad == false)
		{
           dpad_repeat_time = dpad_repeat_time - Time.deltaTime;
		}
		
		if (button_repeat_time <= 0)
		{
           canpush = true;
		   button_repeat_time = button_repeat_time_max;
		}
		
		if (dpad_repeat_time <= 0)
		{
           canpush_dpad = true;
		   dpad_repeat_time = dpad_repeat_time_max;
		}
		
		
		// Stick navigation is read only on a Pro controller; either the Horizontal or the
		// LookHorizontal axis past 0.1 counts as a step.
		if (Stuff.is_MOGA_Pro == true)
		{
		if ((Moga_Input.GetAxis("Horizontal") > 0.1 || 
		     Moga_Input.GetAxis("LookHorizontal") > 0.1) && canpush == true)
		{
			canpush = false;
			button_select_moga = button_select_moga + 1;
			// Wraps past the last button back to 0, so 5 + 1 becomes 0.
			if (button_select_moga >= 6)
			{
			  button_select_moga = 0;
			}
			audio.Play();
			// Stops the old pulse before starting one on the new selection, so only one button
			// animates at a time.
			StopAllCoroutines();
            StartCoroutine(animateButton(buttons[button_select_moga])); 
		}
		else if ((Moga_Input.GetAxis("Horizontal") < -0.1 ||
		          Moga_Input.GetAxis("LookHorizontal") < -0.1) && canpush == true)
		{
			canpush = false;
			button_select_moga = button_select_moga - 1;
			// Wraps 0 - 1 around to 5.
			if (button_select_moga < 0)
			{
			  button_select_moga = 5;
			}
			audio.Play();
			StopAllCoroutines();
            StartCoroutine(animateButton(buttons[button_select_moga])); 
		}		
		}
		
		// D-pad right and left step the selection the same way as the stick, but use their own
		// debounce.
		if (Moga_Input.GetKey(dpad_right) == true && canpush_dpad == true)
		{
			canpush_dpad = false;
			button_select_moga = button_select_moga + 1;
			if (button_select_moga >= 6)
			{
			  button_select_moga = 0;
			}
			audio.Play();
			StopAllCoroutines();
            StartCoroutine(animateButton(buttons[button_select_moga])); 
		}
		else if (Moga_Input.GetKey(dpad_left) == true && canpush_dpad == true)
		{
			canpush_dpad = false;
			button_select_moga = button_select_moga - 1;
			if (button_select_moga < 0)
			{
			  button_select_moga = 5;
			}
			audio.Play();
			StopAllCoroutines();
            StartCoroutine(animateButton(buttons[button_select_moga])); 
		}
		else if (Moga_Input.GetKey(dpad_left) == false && 
		         Moga_Input.GetKey(dpad_right) == false)
		{
           // With neither d-pad key held, the lock is lifted at once and the timer reloaded, so
           // quick separate taps each step without waiting out the countdown.
           canpush_dpad = true;
		   dpad_repeat_time = dpad_repeat_time_max;
		}
		
		
		// B triggers Save/Exit whatever button is selected.
		if (Moga_Input.GetKeyDown(bButtonKeyCode))
		{
			audio.Play();
			SaveExit();
		}
		
		// A or Select runs the selected button's action directly, without the scale animation the
		// touch handlers play.
		if (Moga_Input.GetKeyDown(aButtonKeyCode) || 
		  Moga_Input.GetKeyDown(SelectKeyCode))
		{

			audio.Play();
			
			switch (button_select_moga)
			{
				case 0:
				PlayLoad();
				break;
				case 1:
				Store();
				break;
				case 2:
				StatsLoad();
				break;
				case 3:
				Options();
				break;
				case 4:
				MoreGames();
				break;
				case 5:
				SaveExit();
				break;
			}
		}
		
		}
	}
	
	// buttons
	
	public void onTouchUpInside_moregames (UIButton sender) 
	{
		// Each touch handler plays the click sound and runs a 0.15 s autoreversing scale to 1.4.
		// It calls the action only from onComplete, so the scene change waits for the animation.
		audio.Play();
    
		UIAnimation ani = sender.scaleFromTo(0.15f, new Vector3(1, 1, 1), new Vector3(1.4f, 1.4f, 1),
                Easing.Sinusoidal.easeOut);
                ani.autoreverse = true;
                ani.onComplete = delegate() {
					MoreGames();  
                };
	}
	
	public void onTouchUpInside_Movie (UIButton sender) 
	{
			audio.Play();
    
		UIAnimation ani = sender.scaleFromTo(0.15f, new Vector3(1, 1, 1), new Vector3(1.4f, 1.4f, 1),
                Easing.Sinusoidal.easeOut);
                ani.autoreverse = true;
                ani.onComplete = delegate() {
					Movie();  
                };
	}
	
	public void onTouchUpInside_Options (UIButton sender) 
	{
		audio.Play();
    
		UIAnimation ani = sender.scaleFromTo(0.15f, new Vector3(1, 1, 1), new Vector3(1.4f, 1.4f, 1),
                Easing.Sinusoidal.easeOut);
                ani.autoreverse = true;
                ani.onComplete = delegate() {
					Options();  
                };
	}
	
	public void onTouchUpInside_PlayButton (UIButton sender) 
	{
		audio.Play();
    
		UIAnimation ani = sender.scaleFromTo(0.15f, new Vector3(1, 1, 1), new Vector3(1.4f, 1.4f, 1),
                Easing.Sinusoidal.easeOut);
                ani.autoreverse = true;
                ani.onComplete = delegate() {
					PlayLoad();  
                };
	}
	
	public void onTouchUpInside_StatsButton (UIButton sender) 
	{
		audio.Play();
    
		UIAnimation ani = sender.scaleFromTo(0.15f, new Vector3(1, 1, 1), new Vector3(1.4f, 1.4f, 1),
                Easing.Sinusoidal.easeOut);
                ani.autoreverse = true;
                ani.onComplete = delegate() {
					StatsLoad();  
                };
	}

	public void onTouchUpInside_SaveExit (UIButton sender) 
	{   
		audio.Play();
    
		UIAnimation ani = sender.scaleFromTo(0.15f, new Vector3(1, 1, 1), new Vector3(1.4f, 1.4f, 1),
                Easing.Sinusoidal.easeOut);
                ani.autoreverse = true;
                ani.onComplete = delegate() {
					SaveExit();  
                };
	}
	
	public void onTouchUpInside_StoreButton (UIButton sender) 
	{   
		audio.Play();
    
		UIAnimation ani = sender.scaleFromTo(0.15f, new Vector3(1, 1, 1), new Vector3(1.4f, 1.4f, 1),
                Easing.Sinusoidal.easeOut);
                ani.autoreverse = true;
                ani.onComplete = delegate() {
					Store();  
                };
	}
	
	
	public void onTouchUpInside_facebook (UIButton sender) 
	{   
		audio.Play();
    
		UIAnimation ani = sender.scaleFromTo(0.15f, new Vector3(1, 1, 1), new Vector3(1.4f, 1.4f, 1),
                Easing.Sinusoidal.easeOut);
                ani.autoreverse = true;
                ani.onComplete = delegate() {
					facebook();  
                };
	}
	
	public void onTouchUpInside_rate (UIButton sender) 
	{   
		audio.Play();
		UIAnimation ani = sender.scaleFromTo(0.15f, new Vector3(1, 1, 1), new Vector3(1.4f, 1.4f, 1),
                Easing.Sinusoidal.easeOut);
                ani.autoreverse = true;
                ani.onComplete = delegate() {
					rate();  
                };
	}
	
	// menu buttons
	
	public void MoreGames()
	{
		// Opens an external page in the browser; unlike most of the other actions, it leaves
		// Stuff.exit unchanged.
		Application.OpenURL("https://games.example/developer");
	}
	
	public void Movie()
	{
        // Only clears Stuff.exit; no scene is loaded.
        Stuff.exit = false;
	}

	public void Options()
	{
        Stuff.exit = false;
        Application.LoadLevel("Options");
	}
	
	public void PlayLoad()
	{
        Stuff.exit = false;
		// Picks the scene from the connection flag and a first-play counter. Without a controller,
		// a first_play of 0 goes to Customize_firstplay and any other value to PlayMode. With a
		// controller, a MOGA_first_play of 0 stores PlayMode in MOGA_instruction_backscene and
		// loads the Pro or Pocket instructions; any other value goes to PlayMode.
		if (Stuff.first_play != 0 && Stuff.MOGA_connected == false)
		{
		  Application.LoadLevel("PlayMode");
		}
		else if (Stuff.first_play == 0 && Stuff.MOGA_connected == false)
		{
		  Application.LoadLevel("Customize_firstplay");
		}
		if (Stuff.MOGA_first_play != 0 && Stuff.MOGA_connected == true)
		{
		  Application.LoadLevel("PlayMode");
		}
		else if (Stuff.MOGA_first_play == 0 && Stuff.MOGA_connected == true)
		{
		  Stuff.MOGA_instruction_backscene = "PlayMode";
		  if (Stuff.is_MOGA_Pro == true)
		  {
		    Application.LoadLevel("moga_pro_instructions");
		  }
		  else
		  {
		    Application.LoadLevel("moga_pocket_instructions");
		  }
		}
	}
	
	public void StatsLoad()
	{
        Stuff.exit = false;
		// Requests the point balance from TapjoyAndroid before switching to the stats scene.
		TapjoyAndroid.getTapPoints();
        Application.LoadLevel("ShowStats");
	}
	
	public void facebook()
	{
		Stuff.exit = false;
	  Application.OpenURL("http://social.example/game/");
	}

	public void rate()
	{
		Stuff.exit = false;
		Application.OpenURL("https://games.example/app");
	}	
	
	public void SaveExit()
	{
		// Stops the pulse and clears coroutine_started so a later Update could start it again.
		// Setting Stuff.exit makes Update ignore all controller input until another action clears
		// the flag.
		StopAllCoroutines();
		coroutine_started = false;
		Stuff.exit = true;
	}

	public void Store()
	{
        Stuff.exit = false;
        Application.LoadLevel("WeaponStore");
	}

}
