using UnityEngine;
using System.Collections;

public class PositionFixed : MonoBehaviour {

	public string Tag;
	bool key;
	static bool KeyFinal;
	public GameObject MusicLoop;
	public GameObject MusicFinal1;
	public GameObject MusicFinal2;
	public Camera MainCamera;
	public GameObject AtrilPu1;
	public GameObject Puzzle1;
	public GameObject Principal;
	public GameObject nen;
	public Texture puentelevantado_02; 
	
	public GameObject Music;

	void Awake()
	{

	}
	
	// Use this for initialization
	void Start () {
	
		key = false;
		// The piece count and KeyFinal are shared, so every slot resets them when it starts.
		GameManager.ContadorPiezas = 0;
		KeyFinal = false;

	}
	
	// Update is called once per frame
	void Update () {
	
		// Nine placed pieces finish the puzzle. KeyFinal stops Final from starting again, in any
		// slot, while the count stays at 9.
		if(GameManager.ContadorPiezas == 9 && !KeyFinal)
		{
			KeyFinal = true;
			print("Fin");
			StartCoroutine("Final");
		}


	}

	IEnumerator Final()
	{	

		yield return new WaitForSeconds(1);
		MainCamera.enabled = true;
		AtrilPu1.collider.enabled = false;
		MusicFinal1.audio.Play();
		MusicFinal2.audio.Play();
		iTween.AudioTo(MusicLoop, 0, 1, 1);
		Principal.renderer.material.SetTexture("_MainTex", puentelevantado_02);
		yield return new WaitForSeconds (2);
		if(nen != null)
			nen.SendMessage("AddZone03");
		Music.audio.Play();
		Destroy(Puzzle1);

	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == Tag && key == false)
		{

			print("Bien");

			col.gameObject.transform.localPosition = this.gameObject.transform.localPosition;

			StartCoroutine("Reposition",col.gameObject);

			GameManager.ContadorPiezas ++;

			print("Cont:" + GameManager.ContadorPiezas);

			// Disabling both colliders stops this slot and this piece from triggering, and
			// counting, a second time.
			this.gameObject.collider.enabled = false;

			col.gameObject.collider.enabled = false;

		    this.gameObject.audio.Play();

			col.gameObject.SendMessage("StopAnimation");
		}
		else
		{
			print("Mal.");

			col.gameObject.transform.localPosition = this.gameObject.transform.localPosition;

			StartCoroutine("Reposition",col.gameObject);


		}
	}

	/// <summary>
	/// Snaps the piece onto the slot again after half a second, so it ends there even if something
	/// was still moving it.
	/// </summary>
	IEnumerator Reposition(GameObject col)
	{
		yield return new WaitForSeconds(.5f);
		col.gameObject.transform.localPosition = this.gameObject.transform.localPosition;
	}
}
