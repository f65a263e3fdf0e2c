/*
 * A touch button polled by PlayerAttack_mobile's weapon cycling: IsFingerFrameDown is true only in
 * the frame in which a touch begins on this object's GUITexture, so each tap counts once.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(GUITexture))]
public class Joystick : MonoBehaviour {
	virtual public bool IsFingerFrameDown() {
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position)) {
				return true;
			}
		}
		return false;
	}
}
