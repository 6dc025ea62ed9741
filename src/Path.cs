/*
 * After one second, iTween moves this object through the four Transforms in pathItems in a
 * five-second linear loop.
 */
using UnityEngine;
using System.Collections;

public class Path : MonoBehaviour {

	public Transform target;
	public Transform[] PathUpdate;
	
	/// <summary>
	/// Refilled from PathUpdate in Start and every Update; PathUpdate needs at least four entries
	/// or the indexing throws.
	/// </summary>
	Transform[] pathItems = new Transform[4];

	// Use this for initialization
	void Start () {
	
		pathItems[0] = PathUpdate[0];
		pathItems[1] = PathUpdate[1];
		pathItems[2] = PathUpdate[2];
		pathItems[3] = PathUpdate[3];
		StartCoroutine("MovePath");
	}

	IEnumerator MovePath()
	{
		yield return new WaitForSeconds(1);
		iTween.MoveTo(this.gameObject,iTween.Hash("time",5,"easetype","linear","path",pathItems,"looptype","loop"));
	}

	// Update is called once per frame
	void Update () {

		pathItems[0] = PathUpdate[0];
		pathItems[1] = PathUpdate[1];
		pathItems[2] = PathUpdate[2];
		pathItems[3] = PathUpdate[3];
	}
}
