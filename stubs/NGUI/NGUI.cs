// A stand-in for the NGUI library: only the members that the scripts read and write.
using UnityEngine;

public class UISprite : MonoBehaviour {

	public string spriteName;
}

public class UIDragObject : MonoBehaviour {

	public bool mPressed;
}
