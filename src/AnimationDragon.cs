/*
 * Loops a three-frame flight animation on this object's UISprite and reacts to trigger contacts. A
 * contact with anything not tagged "Win" stops the Camino and Murci tweens and plays the
 * dragondeath object's audio. Half a second later it restores their start positions and replays
 * some of the tweens. A "Win" contact loads WarriorNextofDrac after one second.
 */
using UnityEngine;
using System.Collections;

public class AnimationDragon : MonoBehaviour {
	
	/// <summary>
	/// Set on a counted hit and cleared at the end of Reset, so contacts during the half-second
	/// wait are ignored.
	/// </summary>
	bool key;
	public GameObject Camino;
	public GameObject Murci1;
	public GameObject Murci2;
	public GameObject Murci3;
	public GameObject audioDeath;
	public GameObject audioBat;
	Vector3 Murc1;
	Vector3 Murc2;
	Vector3 Murc3;
	Vector3 CaminoIni;

	public float tiempo = .3f;

	// Use this for initialization
	void Start () {
		audioDeath = GameObject.Find("dragondeath");
		audioBat = GameObject.Find("bat");
		Murc1 = Murci1.transform.localPosition;
		Murc2 = Murci2.transform.localPosition;
		Murc3 = Murci3.transform.localPosition;
		CaminoIni = Camino.transform.localPosition;

		StartCoroutine("AnimatioDago");
	}
	
	/// <summary>
	/// Shows each frame for tiempo seconds (0.9 s per cycle at the default 0.3), then starts itself
	/// again.
	/// </summary>
	IEnumerator AnimatioDago()
	{
		this.gameObject.GetComponent<UISprite>().spriteName = "frame1_volar";
		yield return new WaitForSeconds(tiempo);
		this.gameObject.GetComponent<UISprite>().spriteName = "frame2_volar";
		yield return new WaitForSeconds(tiempo);
		this.gameObject.GetComponent<UISprite>().spriteName = "frame3_volar";
		yield return new WaitForSeconds(tiempo);
		StartCoroutine("AnimatioDago");
	}

	void OnTriggerEnter(Collider col)
	{
		if(key == false && col.gameObject.transform.tag != "Win")
		{
			key = true;
			print("Tocado.");
			iTweenEvent.GetEvent(Camino, "MoveCamino").Stop();
			iTweenEvent.GetEvent(Camino, "MoveCamino2").Stop();
			iTweenEvent.GetEvent(Murci1, "M").Stop();
			iTweenEvent.GetEvent(Murci2, "M").Stop();
			iTweenEvent.GetEvent(Murci3, "M").Stop();
			iTweenEvent.GetEvent(Murci1, "C").Stop();
			iTweenEvent.GetEvent(Murci2, "C").Stop();
			iTweenEvent.GetEvent(Murci3, "C").Stop();
			audioDeath.audio.Play();
			StartCoroutine("Reset");

		}

		if(col.gameObject.transform.tag == "Win")
		{
			print("Win :)");
			StartCoroutine("Final");

		}


	}

	IEnumerator Final()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel("WarriorNextofDrac");
	}

	IEnumerator Reset()
	{

			yield return new WaitForSeconds(.5f);
			Murci1.transform.localPosition = Murc1;
			Murci2.transform.localPosition = Murc2;
			Murci3.transform.localPosition = Murc3;
			Camino.transform.localPosition = CaminoIni;
			iTweenEvent.GetEvent(Murci1, "M").Play();
			iTweenEvent.GetEvent(Murci2, "M").Play();
			iTweenEvent.GetEvent(Murci3, "M").Play();
			// Only MoveCamino2 and the "M" events are replayed; MoveCamino and the "C" events stay
			// stopped.
			iTweenEvent.GetEvent(Camino, "MoveCamino2").Play();
			key = false;
	
	}
}
