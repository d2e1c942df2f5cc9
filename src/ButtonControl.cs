/*
 * Keeps on-screen control state in static flags that any script can read without a reference; each
 * instance method sets one flag on press and clears it on release.
 */
using UnityEngine;

public class ButtonControl : MonoBehaviour {

	public static bool leftButtonState;
	public static bool rightButtonState;
	public static bool jumpButtonState = false;
	public static bool fireButtonState;
	/// <summary>
	/// Every press method raises this flag, and nothing in this class clears it, ButtonsInit
	/// included, so it records that some button was pressed.
	/// </summary>
	public static bool buttonsPressed;

	// Função que reinicia os controles
	public static void ButtonsInit() {
		rightButtonState = false;
		leftButtonState = false;
		jumpButtonState = false;
		fireButtonState = false;
	}

	public void PressJump() {
		jumpButtonState = true;
		buttonsPressed = true;
	}
	public void ReleaseJump() {
		jumpButtonState = false;
	}

	public void PressLeft() {
		leftButtonState = true;
		buttonsPressed = true;
	}
	public void ReleaseLeft() {
		leftButtonState = false;
	}

	public void PressRight() {
		rightButtonState = true;
		buttonsPressed = true;
	}
	public void ReleaseRight() {
		rightButtonState = false;
	}

	public void PressFire() {
		fireButtonState = true;
		buttonsPressed = true;
	}
	public void ReleaseFire() {
		fireButtonState = false;
	}

}
