/*
 * On a left click or touch, casts a ray from Camera.main through the pointer; a hit tagged
 * "Puzzle1" activates Puzzle1, while a "zona01" hit only prints.
 */
using UnityEngine;

public class MoveTouch : MonoBehaviour {

	public GameObject objecto;
	public Camera camera;
	public GameObject Puzzle1;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit = new RaycastHit();
			
			if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
			{

				if(hit.transform.tag == "zona01")
				{
					print("En zona 01");		
				}

				else if(hit.transform.tag == "Puzzle1")
				{
					Puzzle1.SetActive(true);
					print ("Puzz1");
				}
			}
		}
	}
}
