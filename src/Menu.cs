/*
 * Draws a Calibrate button 20 pixels in from the bottom-right corner, even in edit mode.
 */
using UnityEngine;

using BitGymSDK;
using BitGymMotionSDK;

[ExecuteInEditMode]
public class Menu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnGUI() {
				if (GUI .Button (new Rect (Screen.width - 200, Screen.height - 80, 180, 60), "Calibrate")) {
					// Each cursor reruns CompensadorStart, which after 2.5 seconds resets its
					// position divisor from its last stored x.
					foreach (CursorMovement cursor in FindObjectsOfType (typeof (CursorMovement)))
						cursor.StartCoroutine ("CompensadorStart");
				}
		
		}
}
