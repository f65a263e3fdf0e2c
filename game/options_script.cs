/*
 * Runs the options screen. OnGUI sliders edit volumes from 0 to 1, and Update copies them into
 * Stuff each frame as whole numbers from 0 to 100. When a MOGA controller is connected, Update
 * also moves a selection of four rows, steps the volumes, handles buttons and highlights rows.
 * Awake loads the saved volumes and the controller's key mapping. Leaving starts MainMenu, which
 * saves both volumes to PlayerPrefs, or GotoOptions, which opens the instructions scene for the
 * controller.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class options_script : MonoBehaviour
{
	/// <summary>
	/// Slider positions from 0 to 1, while Stuff holds the same values from 0 to 100.
	/// </summary>
	public float volume_fx;
	public float volume_music;
	
	public GUISkin customSkin;	
	
	public GUIText fx_text;
	public GUIText fx_title;
	public GUIText music_text;
	public GUIText music_title;
	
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
	/// Stick repeat delay in seconds: after a move, the stick is ignored until this reaches zero,
	/// then it resets to button_repeat_time_max.
	/// </summary>
	public float button_repeat_time = 0.5f;
	public float button_repeat_time_max = 0.5f;
	public bool canpush = true;
	
	/// <summary>
	/// The d-pad has its own delay and gate, so stick and d-pad each limit their own input.
	/// </summary>
	public float dpad_repeat_time = 0.5f;
	public float dpad_repeat_time_max = 0.5f;
	public bool canpush_dpad = true;
	
	void Awake()
	{
		fx_text = GameObject.Find("Text_volume_fx").guiText;
		fx_title = GameObject.Find("Text_volume_fx_title").guiText;
		music_text = GameObject.Find("Text_volume_music").guiText;
		music_title = GameObject.Find("Text_volume_music_title").guiText;
		
		// Stored volumes run from 0 to 100, so 80 becomes 0.8 for the slider.
		if(Stuff.volume_fx != null)
			volume_fx = Stuff.volume_fx/100;
		if(Stuff.volume_music != null)
			volume_music = Stuff.volume_music/100;
		
		mogaManagerObject = GameObject.Find("MogaControllerManager");
		
		if ( mogaManagerObject != null )
		{
			mogaManagerScript = mogaManagerObject.GetComponent<Moga_ControllerManager>();
			
			if ( mogaManagerScript != null )
			{
			
				Input = GameObject.Find("MogaInput").GetComponent<Moga_Input>();
				Moga_Input.RegisterMogaController();
				
				// The player-one mapping decides which keys the Moga_Input checks in Update
				// respond to.
				aButtonKeyCode = mogaManagerScript.p1ButtonA;
				bButtonKeyCode = mogaManagerScript.p1ButtonB;
				SelectKeyCode = mogaManagerScript.p1ButtonSelect;
				
				dpad_left= mogaManagerScript.p1ButtonDPadLeft;
				dpad_right= mogaManagerScript.p1ButtonDPadRight;
				dpad_up= mogaManagerScript.p1ButtonDPadUp;
				dpad_down= mogaManagerScript.p1ButtonDPadDown;
				
				// Update runs the controller logic only while MOGA_connected is true.
				if(mogaManagerScript.isControllerConnected())
					Stuff.MOGA_connected = true;
				
				if(mogaManagerScript.isControllerMogaPro())
					Stuff.is_MOGA_Pro = true;
			}
		}
		
		// Each visit starts on the sound-effects row with both repeat gates open.
		Stuff.options_MOGA_select = 0;
		canpush_dpad = true;
		canpush = true;
	}
	
	void OnGUI()
	{
		GUI.skin = customSkin;
	
	   	volume_fx = GUI.HorizontalSlider( new Rect (Screen.width/2.8f, Screen.height/5.5f, Screen.width/2.2f, Screen.height/10), volume_fx, 0.0f, 1.00f);
		volume_music = GUI.HorizontalSlider( new Rect (Screen.width/2.8f, Screen.height/2.7f, Screen.width/2.2f, Screen.height/10), volume_music, 0.0f, 1.00f);
	}
	
	void Update()
	{
		// Copied every frame and rounded, so slider drags and controller steps both reach Stuff
		// and the labels at once: 0.853 shows as 85.
		Stuff.volume_fx = Mathf.Round(volume_fx*100);
		Stuff.volume_music = Mathf.Round(volume_music*100);
		if(Stuff.volume_changed ==false)
			Stuff.volume_changed = true;
		
		fx_text.text = "" + Stuff.volume_fx;
		music_text.text = "" + Stuff.volume_music;
		
		if(Stuff.MOGA_connected)
		{
			// Holding a direction steps once every 0.5 s. A push closes its gate, the timer counts
			// down by frame time, and at zero the gate reopens and the timer resets.
			if(canpush == false)
				button_repeat_time-=Time.deltaTime;
			if(canpush_dpad == false)
				dpad_repeat_time-=Time.deltaTime;
			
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
			
			if(Stuff.is_MOGA_Pro)
			{
				// Either stick beyond ±0.1 moves the selection: negative lowers it, positive
				// raises it, and it wraps within 0–3, so 0 goes to 3.
				if((Moga_Input.GetAxis("Vertical") < -0.1f || Moga_Input.GetAxis("LookVertical") < -0.1f) && canpush == true)
				{
					canpush = false;
					Stuff.options_MOGA_select--;
					if(Stuff.options_MOGA_select < 0)
						Stuff.options_MOGA_select = 3;
				}
				else if((Moga_Input.GetAxis("Vertical") > 0.1f || Moga_Input.GetAxis("LookVertical") > 0.1f) && canpush == true)
				{
					canpush = false;
					Stuff.options_MOGA_select++;
					if(Stuff.options_MOGA_select >= 4)										
						Stuff.options_MOGA_select = 0;
				}
			}
			
			// The d-pad works on any controller, but the sticks above work only on the Pro.
			if(Moga_Input.GetKey(dpad_down) && canpush_dpad == true)
			{
				canpush_dpad = false;
				Stuff.options_MOGA_select++;
				if(Stuff.options_MOGA_select >= 4)										
					Stuff.options_MOGA_select = 0;
			}
			else if(Moga_Input.GetKey(dpad_up) && canpush_dpad == true)
			{
				canpush_dpad = false;			
				Stuff.options_MOGA_select--;
				if(Stuff.options_MOGA_select < 0)
					Stuff.options_MOGA_select = 3;
			}
			
			if(Stuff.is_MOGA_Pro)
			{
				if((Moga_Input.GetAxis("Horizontal") > 0.1f || Moga_Input.GetAxis("LookHorizontal") > 0.1f) && canpush == true)
				{
					canpush = false;
					// Steps the selected volume by 0.05 and holds it within 0–1, so 0.97 becomes
					// 1.02 and is held at 1. Rows 2 and 3 ignore left and right.
					if(Stuff.options_MOGA_select == 0)
					{
						volume_fx += 0.05f;
						if(volume_fx <= 1){} else
							volume_fx = 1;
					}
					if(Stuff.options_MOGA_select == 1)
					{
						volume_music += 0.05f;
						if(volume_music <= 1){} else
							volume_music = 1;
					}
				}
				else if((Moga_Input.GetAxis("Horizontal") < -0.1f || Moga_Input.GetAxis("LookHorizontal") < -0.1f) && canpush == true)
				{
					canpush = false;
					if(Stuff.options_MOGA_select == 0)
					{
						volume_fx -= 0.05f;
						if(volume_fx >= 0){} else
							volume_fx = 0;
					}
					if(Stuff.options_MOGA_select == 1)
					{
						volume_music -= 0.05f;
						if(volume_music >= 0){} else
							volume_music = 0;
					}
				}
			}
			
			if(Moga_Input.GetKey(dpad_right) && canpush_dpad == true)
			{
				canpush_dpad = false;
				if(Stuff.options_MOGA_select == 0)
				{
					volume_fx += 0.05f;
					if(volume_fx <= 1){} else
						volume_fx = 1;
				}
				if(Stuff.options_MOGA_select == 1)
				{
					volume_music += 0.05f;
					if(volume_music <= 1){} else
						volume_music = 1;
				}
			}
			else if(Moga_Input.GetKey(dpad_left) && canpush_dpad == true)
			{
				canpush_dpad = false;
				if(Stuff.options_MOGA_select == 0)
				{
					volume_fx -= 0.05f;
					if(volume_fx >= 0){} else
						volume_fx = 0;
				}
				if(Stuff.options_MOGA_select == 1)
				{
					volume_music -= 0.05f;
					if(volume_music >= 0){} else
						volume_music = 0;
				}
			}
			
			// A or Select starts GotoOptions on row 2 or MainMenu on row 3; rows 0 and 1 do
			// nothing.
			if(Moga_Input.GetKeyDown(aButtonKeyCode) || Moga_Input.GetKeyDown(SelectKeyCode))
			{		
				switch(Stuff.options_MOGA_select)
				{
					case 2: StartCoroutine("GotoOptions"); break;
					case 3: StartCoroutine("MainMenu"); break;
				}
			}
			if(Moga_Input.GetKeyDown(bButtonKeyCode))
			{
				// Stopping coroutines first keeps a pending GotoOptions from also loading its
				// scene.
				StopAllCoroutines();
				StartCoroutine("MainMenu");
			}
				
			// The selected volume row turns gold and the other grey, and on rows 2 and 3 both are
			// grey.
			switch(Stuff.options_MOGA_select)
			{
				case 0: 
					fx_text.material.color = new Color(1.0f, 0.9f, 0.5f, 1);
					fx_title.material.color = new Color(1.0f, 0.9f, 0.5f, 1);
					music_text.material.color = new Color(0.3f, 0.3f, 0.3f, 1);
					music_title.material.color = new Color(0.3f, 0.3f, 0.3f, 1);
					break;
				case 1:
					fx_text.material.color = new Color(0.3f, 0.3f, 0.3f, 1);
					fx_title.material.color = new Color(0.3f, 0.3f, 0.3f, 1);
					music_text.material.color = new Color(1.0f, 0.9f, 0.5f, 1);
					music_title.material.color = new Color(1.0f, 0.9f, 0.5f, 1);
					break;
				case 2: 
					fx_text.material.color = new Color(0.3f, 0.3f, 0.3f, 1);
					fx_title.material.color = new Color(0.3f, 0.3f, 0.3f, 1);
					music_text.material.color = new Color(0.3f, 0.3f, 0.3f, 1);
					music_title.material.color = new Color(0.3f, 0.3f, 0.3f, 1);
					break;
				case 3:
					fx_text.material.color = new Color(0.3f, 0.3f, 0.3f, 1);
					fx_title.material.color = new Color(0.3f, 0.3f, 0.3f, 1);
					music_text.material.color = new Color(0.3f, 0.3f, 0.3f, 1);
					music_title.material.color = new Color(0.3f, 0.3f, 0.3f, 1);
					break;
			}
		}
	}
	
	public IEnumerator MainMenu()
	{
		// Both volumes are saved from 0 to 100 before the short wait and the scene load.
		PlayerPrefs.SetFloat("volume_fx", Stuff.volume_fx);
		PlayerPrefs.SetFloat("volume_music", Stuff.volume_music);
		
		yield return new WaitForSeconds(0.2f);
		
		Application.LoadLevel ("Menu");
	}
	
	public IEnumerator GotoOptions()
	{		
		yield return new WaitForSeconds(0.3f);		

		// Sets Options as the return scene, then opens the Pro or pocket instructions for the
		// controller.
		Stuff.MOGA_instruction_backscene = "Options";
		if(mogaManagerScript.isControllerMogaPro())
			Application.LoadLevel("moga_pro_instructions");
		else
			Application.LoadLevel("moga_pocket_instructions");
	}
}
