/*
 * Half a second after the object leaves every camera's view, resets it. InGame3Tractor restores
 * its local start, and InGame2ALast moves its grandparent to this object's starting world
 * position. Otherwise it sets local (0,0,-1).
 */
using UnityEngine;
using System.Collections;

public class WhenObjectInvisible : MonoBehaviour {

	public bool InGame3Tractor;
	public bool InGame2ALast;
	Vector3 PositionInicial;
	Vector3 PositionInicialInGame2A12;
	// Use this for initialization
	void Start () {

		PositionInicial = this.gameObject.transform.localPosition;
		PositionInicialInGame2A12 = this.gameObject.transform.position;
	}

	IEnumerator OnBecameInvisible () {

		yield return new WaitForSeconds(.5f);

		if(InGame3Tractor)
		{
			this.gameObject.transform.localPosition = PositionInicial;
		}
		else if(InGame2ALast)
		{
			this.gameObject.transform.parent.transform.parent.transform.position = PositionInicialInGame2A12;

		}
		else
		{
		this.gameObject.transform.localPosition = new Vector3(0,0,-1);
		}
		
		yield return new WaitForSeconds(.5f);
	}
}
