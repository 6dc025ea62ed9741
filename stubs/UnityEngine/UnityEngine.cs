// A plain stand-in for the Unity engine, which is not rebuilt, with a frame step for the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {

	public string name;

	/// <summary>
	/// Only null gives false here; in Unity a destroyed object also tests false, but here it stays
	/// true.
	/// </summary>
	public static implicit operator bool (Object exists) {
		return !ReferenceEquals (exists, null);
	}

	/// <summary>
	/// Removal happens at once here, while Unity destroys at the end of the frame.
	/// </summary>
	public static void Destroy (Object target) {
		if (target is GameObject)
			Engine.objects.Remove ((GameObject)target);
		else
			((Component)target).gameObject.components.Remove ((Component)target);
	}

	public static Object[] FindObjectsOfType (Type type) {
		return Engine.objects.Where (each => each.activeInHierarchy).SelectMany (each => each.components).Where (type.IsInstanceOfType).ToArray<Object> ();
	}
}

public class GameObject : Object {

	public string tag = "Untagged";
	public bool activeSelf = true;
	public List<Component> components = new List<Component> ();
	public Transform transform;

	public GameObject (string name) {
		this.name = name;
		transform = AddComponent<Transform> ();
		Engine.objects.Add (this);
	}

	public bool activeInHierarchy {
		get { return activeSelf && Engine.objects.Contains (this) && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
	}

	public GameObject gameObject { get { return this; } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
	public AudioSource audio { get { return GetComponent<AudioSource> (); } }
	public Collider collider { get { return GetComponent<Collider> (); } }
	public Renderer renderer { get { return GetComponent<Renderer> (); } }

	public static GameObject Find (string name) {
		return Engine.objects.Find (each => each.name == name && each.activeInHierarchy);
	}

	/// <summary>
	/// Only the flag changes: unlike Unity, no OnEnable or OnDisable is sent.
	/// </summary>
	public void SetActive (bool value) {
		activeSelf = value;
	}

	public T AddComponent<T> () where T : Component, new() {
		T component = new T ();
		component.gameObject = this;
		components.Add (component);
		if (component is MonoBehaviour)
			(component as MonoBehaviour).Message ("Awake");
		return component;
	}

	public T GetComponent<T> () {
		return components.OfType<T> ().FirstOrDefault ();
	}

	public void SendMessage (string methodName, object value = null) {
		if (activeInHierarchy)
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ())
				behaviour.Message (methodName, value);
	}
}

public class Component : Object {

	public GameObject gameObject;

	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } }
	public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	public AudioSource audio { get { return gameObject.audio; } }

	public T[] GetComponentsInChildren<T> (bool includeInactive) {
		List<T> found = new List<T> ();
		foreach (GameObject each in Engine.objects)
			for (Transform above = each.transform; above != null; above = above.parent)
				if (above == transform && (includeInactive || each.activeInHierarchy))
					found.AddRange (each.components.OfType<T> ());
		return found.ToArray ();
	}
}

public class Transform : Component {

	public Transform parent;
	public Vector3 localPosition;
	public Vector3 eulerAngles;

	public Vector3 position {
		// Parent positions are simply added, ignoring the rotation and scale that Unity applies.
		get { return parent == null ? localPosition : parent.position + localPosition; }
		set { localPosition = parent == null ? value : value - parent.position; }
	}
}

public class Behaviour : Component {

	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {

	internal bool started;

	public static void print (object message) {
		Console.WriteLine (message);
	}

	public void StartCoroutine (IEnumerator routine) {
		Run (routine, null);
	}

	public void StartCoroutine (string methodName, object value = null) {
		Message (methodName, value, methodName);
	}

	public void StopCoroutine (string methodName) {
		Engine.coroutines.RemoveAll (each => each.owner == this && each.name == methodName);
	}

	// By name, private methods included; one that returns IEnumerator runs as a coroutine.
	internal void Message (string methodName, object value = null, string coroutineName = null) {
		MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method != null)
			Run (method.Invoke (this, method.GetParameters ().Length == 0 ? null : new object[] { value }), coroutineName);
	}

	void Run (object routine, string name) {
		if (routine is IEnumerator) {
			Coroutine coroutine = new Coroutine { owner = this, name = name, routine = (IEnumerator)routine };
			Engine.coroutines.Add (coroutine);
			coroutine.Resume ();
		}
	}
}

public class Coroutine {

	internal MonoBehaviour owner;
	internal string name;
	internal IEnumerator routine;
	internal float resumeAt;

	internal void Resume () {
		if (routine.MoveNext ())
			resumeAt = Time.time + (routine.Current is WaitForSeconds ? ((WaitForSeconds)routine.Current).seconds : 0);
		else
			Engine.coroutines.Remove (this);
	}
}

public class WaitForSeconds {

	public float seconds;

	public WaitForSeconds (float seconds) {
		this.seconds = seconds;
	}
}

public class ExecuteInEditMode : Attribute {
}

// The host's hook: the scene and one frame.
public static class Engine {

	public static List<GameObject> objects = new List<GameObject> ();
	public static List<Coroutine> coroutines = new List<Coroutine> ();

	public static void Frame (float deltaTime) {
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		foreach (MonoBehaviour behaviour in Behaviours ())
			if (!behaviour.started) {
				behaviour.started = true;
				behaviour.Message ("Start");
			}
		Send ("Update");
		foreach (Coroutine coroutine in coroutines.ToArray ())
			if (coroutines.Contains (coroutine) && coroutine.resumeAt <= Time.time + 0.001f && coroutine.owner.gameObject.activeInHierarchy)
				coroutine.Resume ();
		Send ("OnGUI");
		foreach (GameObject each in objects)
			if (each.audio && each.audio.isPlaying)
				each.audio.timeSamples += (int)(44100 * each.audio.pitch * deltaTime);
		Input.keyPressed = null;
		Input.mouseDown = false;
	}

	static void Send (string methodName) {
		foreach (MonoBehaviour behaviour in Behaviours ())
			if (behaviour.started)
				behaviour.Message (methodName);
	}

	static List<MonoBehaviour> Behaviours () {
		return objects.Where (each => each.activeInHierarchy).SelectMany (each => each.components.OfType<MonoBehaviour> ()).ToList ();
	}
}

public static class Time {

	public static float time;
	public static float deltaTime;
}

public struct Vector3 {

	public float x, y, z;

	public Vector3 (float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 operator + (Vector3 left, Vector3 right) {
		return new Vector3 (left.x + right.x, left.y + right.y, left.z + right.z);
	}

	public static Vector3 operator - (Vector3 left, Vector3 right) {
		return new Vector3 (left.x - right.x, left.y - right.y, left.z - right.z);
	}

	public static Vector3 operator * (Vector3 vector, float scale) {
		return new Vector3 (vector.x * scale, vector.y * scale, vector.z * scale);
	}

	public static bool operator == (Vector3 left, Vector3 right) {
		return left.x == right.x && left.y == right.y && left.z == right.z;
	}

	public static bool operator != (Vector3 left, Vector3 right) {
		return !(left == right);
	}

	public override string ToString () {
		return "(" + x.ToString ("0.###") + ", " + y.ToString ("0.###") + ", " + z.ToString ("0.###") + ")";
	}
}

public class Rigidbody : Component {

	public bool isKinematic;
	public Vector3 velocity;

	/// <summary>
	/// Adds the raw vector to velocity, ignoring mass and time, and nothing here moves a rigidbody,
	/// unlike Unity's physics.
	/// </summary>
	public void AddForce (float x, float y, float z) {
		velocity = velocity + new Vector3 (x, y, z);
	}
}

public class Collider : Behaviour {
}

// Plays for ever once started, 44100 samples a second.
public class AudioSource : Behaviour {

	public bool isPlaying;
	public int timeSamples;
	public float volume = 1;
	public float pitch = 1;

	public void Play () {
		isPlaying = true;
	}
}

public class Camera : Behaviour {

	public float depth;

	public static Camera main {
		get { return Engine.objects.Where (each => each.tag == "MainCamera" && each.activeInHierarchy).Select (each => each.GetComponent<Camera> ()).FirstOrDefault (); }
	}

	public Ray ScreenPointToRay (Vector3 position) {
		// Screen x and y become world x and y unchanged, with none of Unity's camera projection.
		return new Ray { origin = new Vector3 (position.x, position.y, 0) };
	}
}

public class Texture : Object {
}

public class Material {

	public Texture mainTexture;

	public void SetTexture (string propertyName, Texture texture) {
		if (propertyName == "_MainTex")
			mainTexture = texture;
	}
}

public class Renderer : Component {

	public Material material = new Material ();
}

public struct Ray {

	public Vector3 origin;
}

public struct RaycastHit {

	public Transform transform;
}

public static class Physics {

	/// <summary>
	/// Ignores the ray's direction, unlike Unity: it hits the first listed active, enabled collider
	/// within 0.5 of the origin in x and y, not the nearest.
	/// </summary>
	public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
		hitInfo = new RaycastHit ();
		foreach (GameObject each in Engine.objects) {
			Vector3 offset = each.transform.position - ray.origin;
			if (each.activeInHierarchy && each.collider && each.collider.enabled && offset.x * offset.x + offset.y * offset.y <= 0.25f) {
				hitInfo.transform = each.transform;
				return true;
			}
		}
		return false;
	}
}

public static class Input {

	public static string keyHeld;
	public static string keyPressed;
	public static bool mouseDown;
	public static Vector3 mousePosition;
	public static Vector3 acceleration;

	public static bool GetKey (string name) {
		return name == keyHeld;
	}

	public static bool GetKeyDown (string name) {
		return name == keyPressed;
	}

	/// <summary>
	/// The button number is ignored.
	/// </summary>
	public static bool GetMouseButtonDown (int button) {
		return mouseDown;
	}
}

public static class Screen {

	public static int width = 800, height = 600;
}

public struct Rect {

	public float x, y, width, height;

	public Rect (float x, float y, float width, float height) {
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}
}

public static class GUI {

	public static bool Button (Rect position, string text) {
		float across = Input.mousePosition.x - position.x;
		float down = Screen.height - Input.mousePosition.y - position.y;
		return Input.mouseDown && across >= 0 && across <= position.width && down >= 0 && down <= position.height;
	}
}

public static class Application {

	public static string loadedLevelName;

	/// <summary>
	/// Only records the name for the host; nothing is loaded, unlike Unity.
	/// </summary>
	public static void LoadLevel (string name) {
		loadedLevelName = name;
	}
}
