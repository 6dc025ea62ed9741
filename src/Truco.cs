using UnityEngine;

public class Truco : MonoBehaviour {

	public GameObject ColliderWin;
	public GameObject ColliderDragon;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown("t"))
		{
			Truc();
		}
	}


	/// <summary>
	/// Turns off every child collider, inactive ones included, then re-enables only the win and
	/// dragon colliders.
	/// </summary>
	void Truc()
	{
		Collider[] enemies = this.GetComponentsInChildren<Collider>(true);
		foreach(Collider cols in enemies){
			cols.enabled = false;        
		}
		ColliderWin.collider.enabled = true;
		ColliderDragon.collider.enabled = true;
	}
}
