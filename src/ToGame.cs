using UnityEngine;

public class ToGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// Loads the Warrior scene, which must be listed in the build settings.
	/// </summary>
	void Fin()
	{
		Application.LoadLevel("Warrior");
	}
}
