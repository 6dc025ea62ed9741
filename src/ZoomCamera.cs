/*
 * Three seconds after starting, sets depth 0.37 on the camera in main.
 */
using UnityEngine;
using System.Collections;

public class ZoomCamera : MonoBehaviour {

	public Camera main;
	// Use this for initialization
	IEnumerator Start () {

		yield return new WaitForSeconds(3f);
		main.depth = 0.37f;

	}
}
