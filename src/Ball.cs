using UnityEngine;

public class Ball : MonoBehaviour {

	public float force = 1f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Tilt pushes sideways every frame. Holding b or clicking also pushes up by force.
		rigidbody.AddForce(Input.acceleration.x , 0,0);

		if(Input.GetKey("b")){

			rigidbody.AddForce(Input.acceleration.x,force,0);
	
		}
	}

	void OnClick(){

		rigidbody.AddForce(0,force,0);
	}

}
