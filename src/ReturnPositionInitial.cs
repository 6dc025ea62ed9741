/*
 * Sends a dragged object back to where it started. Every 0.7 s ReturnPosition checks that the
 * UIDragObject isn't pressed and the object has moved. It then shakes it, tweens it home over 0.4
 * s and snaps it there with the collider off. StopAnimation keeps key set, so the check no longer
 * fires.
 */
using UnityEngine;
using System.Collections;

public class ReturnPositionInitial : MonoBehaviour {

	bool key;
	string TagInitial;
	Vector3 PosInitial;

	void Awake()
	{
		PosInitial = this.gameObject.transform.localPosition;

		// Kinematic, so physics never moves the piece; only dragging and tweens do.
		if(this.gameObject.rigidbody)
		{
			this.gameObject.rigidbody.isKinematic = true;
		}
	}

	// Use this for initialization
	void Start ()
	{
		StartCoroutine("ReturnPosition");
		key = false;
		TagInitial = this.gameObject.transform.tag;
	}
	
	IEnumerator ReturnPosition()
	{
		if(this.gameObject.GetComponent<UIDragObject>().mPressed == false && this.gameObject.transform.localPosition != PosInitial && key == false)
		{
			key = true;

			StartCoroutine("ShakePositionAnimation");	
		}

		yield return new WaitForSeconds(.7f);
		StartCoroutine("ReturnPosition");
	}

	IEnumerator ShakePositionAnimation()
	{
		iTween.ShakePosition(this.gameObject, iTween.Hash("x", 0.05f, "time", .1f));
		iTween.MoveTo(this.gameObject, iTween.Hash("x", PosInitial.x, "y", PosInitial.y, "time", .4f, "islocal", true));
		yield return new WaitForSeconds(.01f);
		this.gameObject.collider.enabled = false;

		yield return new WaitForSeconds(.5f);

		// Snaps exactly home with z forced to 0, in case the tween stopped short.
		this.gameObject.transform.localPosition = new Vector3(PosInitial.x, PosInitial.y, 0);

		key = false;

		this.gameObject.collider.enabled = true;
	}

	void StopAnimation()
	{
		key = true;
		StopCoroutine("ShakePositionAnimation");
	}
}
