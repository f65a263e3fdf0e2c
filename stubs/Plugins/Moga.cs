// Stand-in for the Moga controller plugin (Moga_ControllerManager, Moga_Input): the controller's buttons are joystick key codes read through the engine's Input, and the host says whether one is connected and whether it is a Pro.
using UnityEngine;

public class Moga_ControllerManager : MonoBehaviour
{
	public KeyCode p1ButtonA = KeyCode.JoystickButton0;
	public KeyCode p1ButtonB = KeyCode.JoystickButton1;
	public KeyCode p1ButtonL1 = KeyCode.JoystickButton4;
	public KeyCode p1ButtonR1 = KeyCode.JoystickButton5;
	public KeyCode p1ButtonSelect = KeyCode.JoystickButton6;
	public KeyCode p1ButtonDPadUp = KeyCode.JoystickButton10;
	public KeyCode p1ButtonDPadDown = KeyCode.JoystickButton11;
	public KeyCode p1ButtonDPadLeft = KeyCode.JoystickButton12;
	public KeyCode p1ButtonDPadRight = KeyCode.JoystickButton13;

	public bool connected;	// set by the host
	public bool pro;	// set by the host

	public bool isControllerConnected()
	{
		return connected;
	}

	public bool isControllerMogaPro()
	{
		return pro;
	}
}

public class Moga_Input : MonoBehaviour
{
	// Nothing to register: the controller is read through the engine's Input.
	public static void RegisterMogaController()
	{
	}

	public static float GetAxis(string name)
	{
		return Input.GetAxis(name);
	}

	public static bool GetKey(KeyCode key)
	{
		return Input.GetKey(key);
	}

	public static bool GetKeyDown(KeyCode key)
	{
		return Input.GetKeyDown(key);
	}

	public static bool GetKeyDown(string name)
	{
		return Input.GetKeyDown(name);
	}
}
