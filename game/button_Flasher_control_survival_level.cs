/*
 * Runs controller-driven selection for the survival scene. Indices 0 to 2 pick the three survival
 * stages, 3 goes to PlayMode and 4 to Menu, laid out as a top row of three over a bottom row of
 * two. Awake sets the same Stuff flags as button_Flasher_control and resets the shared selection
 * to 0. Update flashes the selected button, moves the index with sticks or d-pad under separate
 * cooldowns, and loads the chosen scene in the same frame as A or Select.
 */
using System;
using UnityEngine;

[Serializable]
public class button_Flasher_control_survival_level : MonoBehaviour
{
    private float flashcolor = 0.35f;
    private bool forward = true;
    
    public GUITexture[] storylevel_button = new GUITexture[8];
    public GUITexture[] megalevel_button = new GUITexture[8];
    /// <summary>
    /// Read on LoadSurvival; with the selection at 3 or 4, all three are grey.
    /// </summary>
    public GUITexture[] survivallevel_button = new GUITexture[3];
    
    public GameObject mogaManagerObject;
	public Moga_ControllerManager mogaManagerScript;
	public Moga_Input Input;
	public KeyCode dpad_left, dpad_right, dpad_up, dpad_down;
	public KeyCode aButtonKeyCode;
	public KeyCode bButtonKeyCode;
	public KeyCode SelectKeyCode;  
	
	/// <summary>
	/// The stick cooldown, refilled from button_repeat_time_max each time it runs out.
	/// </summary>
	public float button_repeat_time = 0.5f;           // when clicked, wait x seconds before letting button click again
	public float button_repeat_time_max = 0.5f;       // when clicked, take this delay
	public bool canpush = true;
	
	public float dpad_repeat_time = 0.5f;           // when clicked, wait x seconds before letting button click again
	public float dpad_repeat_time_max = 0.5f;       // when clicked, take this delay
	public bool canpush_dpad = true;
 
    public virtual void Awake ()
	{
		mogaManagerObject = GameObject.Find("MogaControllerManager");
		if (mogaManagerObject != null)
		{
			mogaManagerScript = mogaManagerObject.GetComponent(typeof(Moga_ControllerManager)) as Moga_ControllerManager;
			
			if (mogaManagerScript != null)
			{
				Input = (Moga_Input)GameObject.Find("MogaInput").GetComponent(typeof(Moga_Input));
				Moga_Input.RegisterMogaController();
				
				aButtonKeyCode = mogaManagerScript.p1ButtonA;
				bButtonKeyCode = mogaManagerScript.p1ButtonB;
				SelectKeyCode = mogaManagerScript.p1ButtonSelect;
				
				dpad_left = mogaManagerScript.p1ButtonDPadLeft;
		        dpad_right = mogaManagerScript.p1ButtonDPadRight;
		        dpad_up = mogaManagerScript.p1ButtonDPadUp;
		        dpad_down = mogaManagerScript.p1ButtonDPadDown;
				
				if(mogaManagerScript.isControllerConnected() == true )
					Stuff.MOGA_connected = true;			
				
				if(mogaManagerScript.isControllerMogaPro() == true)		// check if its a pro, some stuff changes
					Stuff.is_MOGA_Pro = true;
			}
		}
		
		// Each time this component wakes, the selection returns to the first survival stage.
		Stuff.loadlevels_MOGA_select = 0;
		canpush_dpad = true;
		canpush = true;
    }
 
    public virtual void Update ()
    {
		// Everything below needs a connected controller, as recorded in Awake.
		if(Stuff.MOGA_connected == true)
		{
		
			// Brightness swings between 0.4 and 0.9 twice a second, as in button_Flasher_control.
			flashcolor = Mathf.Lerp(0.4f, 0.9f, Mathf.PingPong(Time.time*4, 1));
		
			if(Application.loadedLevelName == "LoadLevel")
			{
				if(Stuff.loadlevels_MOGA_select <= 7)
				{
					// Button i is checked against level_unlocked[i+1]; a locked selected button is
					// skipped, not greyed.
					if(Stuff.level_unlocked[Stuff.loadlevels_MOGA_select+1] != "locked")
						storylevel_button[Stuff.loadlevels_MOGA_select].guiTexture.color = new Color(flashcolor, flashcolor, flashcolor, 1);
				}
				
				int counter=0;
				while(counter < 8)
				{
					if(counter != Stuff.loadlevels_MOGA_select)
						storylevel_button[counter].guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 1);
					
					counter++;	
				}
			}
			
			if(Application.loadedLevelName == "LoadLevel2")
			{
				if(Stuff.loadlevels_MOGA_select <= 7)
				{
					if(Stuff.level_B[Stuff.loadlevels_MOGA_select+1] != 0)
						megalevel_button[Stuff.loadlevels_MOGA_select].guiTexture.color = new Color(flashcolor, flashcolor, flashcolor, 1);
				}
				
				int counter=0;
				while(counter < 8)
				{
					if(counter != Stuff.loadlevels_MOGA_select)
						megalevel_button[counter].guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 1);
					
					counter++;	
				}
			}
			
			if(Application.loadedLevelName == "LoadSurvival")
			{
				// Only 0 to 2 are buttons here; the PlayMode and Menu choices have no flashing
				// texture.
				if(Stuff.loadlevels_MOGA_select <= 2)
					survivallevel_button[Stuff.loadlevels_MOGA_select].guiTexture.color = new Color(flashcolor, flashcolor, flashcolor, 1);
				
				int counter=0;
				while(counter < 3)
				{
					if(counter != Stuff.loadlevels_MOGA_select)
						survivallevel_button[counter].guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 1);
					
					counter++;	
				}
			}
			
			// A cooldown counts down while its gate is closed. At zero or below it reopens and
			// refills from the max.
			if(canpush == false)
				button_repeat_time -= Time.deltaTime;
			
			if(canpush_dpad == false)
				dpad_repeat_time -= Time.deltaTime;
			
			if(button_repeat_time <= 0)
			{
				canpush = true;
				button_repeat_time = button_repeat_time_max;
			}
			
			if(dpad_repeat_time <= 0)
			{
				canpush_dpad = true;
				dpad_repeat_time = dpad_repeat_time_max;
			}
			
			// The stick threshold here is 0.1, half of the level-select value, so a lighter push
			// moves the selection.
			if(Stuff.is_MOGA_Pro == true)
			{
				if((Moga_Input.GetAxis ("Horizontal") > 0.1f || 
				Moga_Input.GetAxis("LookHorizontal") > 0.1f) &&
				canpush == true)
				{
					canpush = false;
					
					// Right stops at 2, the end of the top row, and at 4, the end of the bottom
					// row; from 0, 1 or 3 it adds one.
					if(Stuff.loadlevels_MOGA_select==4)
					Stuff.loadlevels_MOGA_select=4;
					else if(Stuff.loadlevels_MOGA_select==2)
					Stuff.loadlevels_MOGA_select=2;
					else
					Stuff.loadlevels_MOGA_select += 1;
				}
				else if((Moga_Input.GetAxis ("Horizontal") < -0.1f || 
				Moga_Input.GetAxis("LookHorizontal") < -0.1f) &&
				canpush == true)
				{
					canpush = false;
				
					// Left stops at 0 and 3, the left end of each row, and otherwise subtracts
					// one.
					if(Stuff.loadlevels_MOGA_select<=0)
						Stuff.loadlevels_MOGA_select=0;
					else if(Stuff.loadlevels_MOGA_select==3)
						Stuff.loadlevels_MOGA_select=3;
					else
						Stuff.loadlevels_MOGA_select -= 1;
				}
				else if((Moga_Input.GetAxis ("Vertical") < -0.1f || 
				Moga_Input.GetAxis("LookVertical") < -0.1f) &&
				canpush == true)
				{
					canpush = false;
					
					// Negative vertical acts like d-pad down. 0 and 1 drop to 3 and 2 drops to 4;
					// bottom-row indices stay put, with no wrap.
					if(Stuff.loadlevels_MOGA_select == 0 ||
						Stuff.loadlevels_MOGA_select == 1)
						Stuff.loadlevels_MOGA_select = 3;
					else if(Stuff.loadlevels_MOGA_select == 2)
						Stuff.loadlevels_MOGA_select = 4;
				}
				else if((Moga_Input.GetAxis ("Vertical") > 0.1f || 
				Moga_Input.GetAxis("LookVertical") > 0.1f) &&
				canpush == true)
				{
					canpush = false;
					
					// Positive vertical returns to the top row: 3 to 0 and 4 to 2; top-row indices
					// stay put.
					if(Stuff.loadlevels_MOGA_select == 3)
						Stuff.loadlevels_MOGA_select = 0;
					else if(Stuff.loadlevels_MOGA_select == 4)
						Stuff.loadlevels_MOGA_select = 2;
				}
			}
			
			if(Moga_Input.GetKey(dpad_right) && canpush_dpad == true)
			{
				canpush_dpad = false;
				
				if(Stuff.loadlevels_MOGA_select==4)
				Stuff.loadlevels_MOGA_select=4;
				else if(Stuff.loadlevels_MOGA_select==2)
				Stuff.loadlevels_MOGA_select=2;
				else
				Stuff.loadlevels_MOGA_select += 1;
			}
			else if(Moga_Input.GetKey(dpad_left)  && canpush_dpad == true)
			{
				canpush_dpad = false;
				
				if(Stuff.loadlevels_MOGA_select<=0)
					Stuff.loadlevels_MOGA_select=0;
				else if(Stuff.loadlevels_MOGA_select==3)
					Stuff.loadlevels_MOGA_select=3;
				else
					Stuff.loadlevels_MOGA_select -= 1;
			}
			else if(Moga_Input.GetKey(dpad_down) && canpush_dpad == true)
			{
				canpush_dpad = false;
				
				if(Stuff.loadlevels_MOGA_select == 0 ||
					Stuff.loadlevels_MOGA_select == 1)
					Stuff.loadlevels_MOGA_select = 3;
				else if(Stuff.loadlevels_MOGA_select == 2)
					Stuff.loadlevels_MOGA_select = 4;
			}
			else if(Moga_Input.GetKey(dpad_up) && canpush_dpad == true)
			{
				canpush_dpad = false;
				
				if(Stuff.loadlevels_MOGA_select == 3)
					Stuff.loadlevels_MOGA_select = 0;
				else if(Stuff.loadlevels_MOGA_select == 4)
					Stuff.loadlevels_MOGA_select = 2;
			}
			else if(Moga_Input.GetKey(dpad_left) == false && 
						Moga_Input.GetKey(dpad_right) == false &&
						Moga_Input.GetKey(dpad_up) == false && 
						Moga_Input.GetKey(dpad_down) == false )
			{
				// Releasing all four d-pad keys reopens the d-pad gate at once, so separate taps
				// are not slowed by the cooldown.
				canpush_dpad = true;
				dpad_repeat_time = dpad_repeat_time_max;
			}
					
			if(Moga_Input.GetKeyDown(aButtonKeyCode) || Moga_Input.GetKeyDown(SelectKeyCode))
			{	
				// Loads in the same frame as the press; an index outside 0 to 4 falls through and
				// loads nothing.
				switch(Stuff.loadlevels_MOGA_select)
				{
					case 0:
						Application.LoadLevel("survival01");
					break;
					
					case 1:
						Application.LoadLevel("survival02");
					break;
					
					case 2:
						Application.LoadLevel("survival03");
					break;
					
					case 3:
					Application.LoadLevel("PlayMode");
					break;
					
					case 4:
					Application.LoadLevel("Menu");
					break;
				}
			}
			
			if(Moga_Input.GetKeyDown(bButtonKeyCode))
			{	
				// B goes back to PlayMode whatever the selection.
				Application.LoadLevel("PlayMode");
			}
		}
    }
}
