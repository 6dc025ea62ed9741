using UnityEngine;
using System.Collections;

public class CursorMovement : MonoBehaviour, IBGBodyReadingListener {

	public int player;
    Vector3 startPosition;
	private Transform cameraTransform;
    private float x;
    private bool key;
    private int Compensador = 10000;

	// Use this for initialization
	void Start () {
		//create a custom listener for player readings
		BGMotionManager.GetInstance().AddBodyReadingListener(this);
        startPosition = transform.position;

        key = false;
	}
	
	// Update is called once per frame
	void Update () {
        // key makes the calibration coroutine start only once.
        if (key == false)
        {
            key = true;
            StartCoroutine("CompensadorStart");
        }
	}

    IEnumerator CompensadorStart()
    {
        yield return new WaitForSeconds(2.5f);
        // Chosen once from the latest x after 2.5 s: readings above 1 are divided by 10000, e.g. x
        // 5000 gives 0.75 after the 1.5 scale.
        if (x > 1)
            Compensador = 10000;
        else
            Compensador = 1;
    }

	public  void HandleReading (BGBodyReading reading){
		//always make sure to check for the correct player
		if(player == reading.GetPlayer()){
            x = reading.GetX();
            transform.position = new Vector3((reading.GetX() / Compensador) * 1.5f, -0.75f, 0);
		}
	}
	
	public void SetCameraTransform(Transform newCameraTransform) {
		cameraTransform = newCameraTransform;
	}



}
