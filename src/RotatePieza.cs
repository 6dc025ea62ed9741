/*
 * Rotation starts a 90-degree local z tween, snaps to Rotate times 90 degrees, then counts Rotate
 * up, wrapping at 4.
 */
using UnityEngine;

public class RotatePieza : MonoBehaviour {

	public int Rotate;
	// Use this for initialization
	void Start () {

		Rotate = 0;
	
	}
	
	void Rotation () {
	
		iTween.RotateAdd(this.gameObject, iTween.Hash("z", 90, "islocal", true, "time", .5f));

		if(Rotate == 1)
		{
			
			this.gameObject.transform.eulerAngles = new Vector3(0,0,90);

		}
		else if(Rotate == 2)
		{
			this.gameObject.transform.eulerAngles = new Vector3(0,0,180);
		}
		else if(Rotate == 3)
		{

			this.gameObject.transform.eulerAngles = new Vector3(0,0,270);
		}
		else if(Rotate == 0)
		{
			this.gameObject.transform.eulerAngles = new Vector3(0,0,0);
		}

		// Example: at Rotate 3 it snaps to 270, then becomes 4 and wraps to 0.
		Rotate ++;
		if(Rotate == 4)
		{
			Rotate = 0;
		}



		print ("Rotate:" + Rotate);

	}
}
