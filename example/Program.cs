// The host, in Unity's place: builds the scene, then runs one command a line.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Commands are read until ReadLine returns null at the end of input. The scene is built once,
/// before the first command.
/// </summary>
public static class Program {

	public static void Main () {
		Build ();
		string line;
		while ((line = Console.ReadLine ()) != null)
			Run (line);
	}

	/// <summary>
	/// Searches every object still in Engine.objects, inactive ones included, unlike
	/// GameObject.Find. Gives null when no object has the name, and the first match when several
	/// do.
	/// </summary>
	public static GameObject Named (string name) {
		return Engine.objects.Find (each => each.name == name);
	}

	/// <summary>
	/// The parent is set before localPosition, so x and y are relative to the parent. With a null
	/// parent the implicit bool is false and the object stays at the root.
	/// </summary>
	static GameObject Make (string name, float x = 0, float y = 0, GameObject parent = null) {
		GameObject made = new GameObject (name);
		if (parent)
			made.transform.parent = parent.transform;
		made.transform.localPosition = new Vector3 (x, y, 0);
		return made;
	}

	/// <summary>
	/// The Collider is what Physics.Raycast and Show's collider field look for, so objects made
	/// here can be hit by a click.
	/// </summary>
	static GameObject Solid (string name, float x, float y, GameObject parent, string tag = "Untagged") {
		GameObject made = Make (name, x, y, parent);
		made.tag = tag;
		made.AddComponent<Collider> ();
		return made;
	}

	/// <summary>
	/// values alternate key and value, which iTween.Hash pairs up: "x", -20, "time", 20 gives x =
	/// -20 and time = 20.
	/// </summary>
	static void Event (GameObject target, string tweenName, bool playAutomatically, params object[] values) {
		iTweenEvent tweenEvent = target.AddComponent<iTweenEvent> ();
		tweenEvent.tweenName = tweenName;
		tweenEvent.playAutomatically = playAutomatically;
		tweenEvent.values = iTween.Hash (values);
	}

	static GameObject Sound (string name) {
		GameObject made = Make (name);
		made.AddComponent<AudioSource> ();
		return made;
	}

	public static void Build () {
		// Clearing both lists first lets Build run again, as each test does, without objects or
		// coroutines left from the last scene.
		Engine.objects.Clear ();
		Engine.coroutines.Clear ();
		GameObject level = Make ("Level");
		Truco truco = level.AddComponent<Truco> ();
		// AddComponent sends Awake at once, so the dragon's fields set below are missing in Awake
		// and present only from Start, at the first frame.
		AnimationDragon dragon = Solid ("Dragon", 0, 0, level).AddComponent<AnimationDragon> ();
		dragon.Camino = Make ("Camino", 0, -2, level);
		// MoveCamino starts on the first frame, while MoveCamino2 waits for a call to Play.
		Event (dragon.Camino, "MoveCamino", true, "x", -20, "time", 20);
		Event (dragon.Camino, "MoveCamino2", false, "x", -20, "time", 20);
		dragon.Murci1 = Solid ("Bat1", 4, 1, level);
		dragon.Murci2 = Solid ("Bat2", 7, 1, level);
		dragon.Murci3 = Solid ("Bat3", 10, 1, level);
		// Each bat gets two looping tweens on separate axes: x toward -10 over 5 s, and y toward 2
		// over 1 s. A move leaves any axis it has no key for where it is.
		foreach (GameObject bat in new GameObject[] { dragon.Murci1, dragon.Murci2, dragon.Murci3 }) {
			Event (bat, "M", true, "x", -10, "time", 5, "looptype", "loop");
			Event (bat, "C", true, "y", 2, "time", 1, "looptype", "loop");
		}
		truco.ColliderDragon = dragon.gameObject;
		truco.ColliderDragon.AddComponent<UISprite> ();
		truco.ColliderWin = Solid ("Goal", 30, 0, level, "Win");
		Solid ("Hidden", 20, 0, level).SetActive (false);
		Sound ("dragondeath");
		Sound ("bat");
		Make ("Ball", 0, -5).AddComponent<Rigidbody> ().gameObject.AddComponent<Ball> ();
		GameObject cursor = Make ("Cursor");
		cursor.AddComponent<CursorMovement> ().player = 1;
		Make ("Director").AddComponent<Director> ().player1 = cursor;
		Make ("Menu").AddComponent<Menu> ();

		// The MainCamera tag is what Camera.main looks for.
		GameObject mainCamera = Make ("Main Camera");
		mainCamera.tag = "MainCamera";
		Camera camera = mainCamera.AddComponent<Camera> ();
		MoveTouch moveTouch = mainCamera.AddComponent<MoveTouch> ();
		// ScreenPointToRay keeps screen x and y as world x and y, and Raycast hits within 0.5, so
		// "click 100 100" lands on zona01 and "click 200 100" lands on Atril.
		Solid ("zona01", 100, 100, null, "zona01");
		GameObject atril = Solid ("Atril", 200, 100, null, "Puzzle1");
		// Puzzle1 starts inactive, and so do the slots and pieces under it, so their Start and
		// Update wait until it is activated.
		GameObject puzzle = Make ("Puzzle1");
		puzzle.SetActive (false);
		moveTouch.Puzzle1 = puzzle;
		GameObject musicLoop = Sound ("MusicLoop");
		// In samples at 44100 a second, loopStart and loopEnd are 1 s and 2 s in.
		musicLoop.audio.Play ();
		Music music = musicLoop.AddComponent<Music> ();
		music.loopStart = 44100;
		music.loopEnd = 88200;
		GameObject musicFinal1 = Sound ("MusicFinal1");
		GameObject musicFinal2 = Sound ("MusicFinal2");
		GameObject musicEnd = Sound ("Music");
		// Principal must exist before the loop, since each slot looks it up by name.
		Make ("Principal").AddComponent<Renderer> ();
		Texture bridge = new Texture { name = "puentelevantado_02" };
		// Piece n is tagged with slot n's Tag, "Pieza" plus n, which is how a piece matches its
		// slot. Slots sit at (n, 10) and pieces at (n, 7), all inside Puzzle1.
		for (int number = 1; number <= 9; number++) {
			GameObject slot = Solid ("Slot" + number, number, 10, puzzle);
			slot.AddComponent<AudioSource> ();
			PositionFixed fixedPosition = slot.AddComponent<PositionFixed> ();
			fixedPosition.Tag = "Pieza" + number;
			fixedPosition.MusicLoop = musicLoop;
			fixedPosition.MusicFinal1 = musicFinal1;
			fixedPosition.MusicFinal2 = musicFinal2;
			fixedPosition.Music = musicEnd;
			fixedPosition.MainCamera = camera;
			fixedPosition.AtrilPu1 = atril;
			fixedPosition.Puzzle1 = puzzle;
			fixedPosition.Principal = Named ("Principal");
			fixedPosition.puentelevantado_02 = bridge;
			GameObject piece = Solid ("Piece" + number, number, 7, puzzle, fixedPosition.Tag);
			piece.AddComponent<Rigidbody> ();
			piece.AddComponent<UIDragObject> ();
			piece.AddComponent<ReturnPositionInitial> ();
			piece.AddComponent<RotatePieza> ();
		}

		// The corners are (0, 20), (6, 20), (6, 23) and (0, 23). The array holds the Transforms
		// themselves, so a later drag of a point changes what Path reads.
		Make ("Mover", 0, 17).AddComponent<Path> ().PathUpdate = new Transform[] { Make ("Point1", 0, 20).transform, Make ("Point2", 6, 20).transform, Make ("Point3", 6, 23).transform, Make ("Point4", 0, 23).transform };
		Make ("ToGame").AddComponent<ToGame> ();
		Make ("Tractor", 40).AddComponent<WhenObjectInvisible> ().InGame3Tractor = true;
		// Make nests from the inside out: Grand at (50, 0), Mid at (1, 1) in it, and Last at (1,
		// 1) in Mid, so Last's world position is (52, 2).
		Make ("Last", 1, 1, Make ("Mid", 1, 1, Make ("Grand", 50))).AddComponent<WhenObjectInvisible> ().InGame2ALast = true;
		Make ("Other", 60).AddComponent<WhenObjectInvisible> ();
		Make ("Zoom").AddComponent<ZoomCamera> ().main = camera;
	}

	public static void Run (string line) {
		// Words are split on single spaces, and the first word picks the command.
		string[] words = line.Split (' ');
		// A wait runs round(seconds / 0.02) frames of 0.02 s each, so "wait 0.1" runs 5.
		if (words[0] == "wait")
			for (int frame = 0; frame < Math.Round (float.Parse (words[1]) / 0.02f); frame++)
				Engine.Frame (0.02f);
		if (words[0] == "key")
			Input.keyHeld = words[1] == "-" ? null : words[1];
		if (words[0] == "press")
			Input.keyPressed = words[1];
		if (words[0] == "tilt")
			Input.acceleration = new Vector3 (float.Parse (words[1]), 0, 0);
		if (words[0] == "click") {
			Input.mousePosition = new Vector3 (float.Parse (words[1]), float.Parse (words[2]), 0);
			Input.mouseDown = true;
		}
		// A press or click lasts exactly one frame, since Engine.Frame clears keyPressed and
		// mouseDown at its end.
		if (words[0] == "press" || words[0] == "click")
			Engine.Frame (0.02f);
		if (words[0] == "send")
			Named (words[1]).SendMessage (words[2], words.Length > 3 ? Named (words[3]).collider : null);
		if (words[0] == "drag")
			Named (words[1]).transform.localPosition = new Vector3 (float.Parse (words[2]), float.Parse (words[3]), 0);
		if (words[0] == "reading")
			BGMotionManager.GetInstance ().SendReading (new BGBodyReading { player = int.Parse (words[1]), x = float.Parse (words[2]) });
		if (words[0] == "show")
			Console.WriteLine (Show (line.Substring (5)));
		// Checked after every command and then cleared, so each LoadLevel prints once.
		if (Application.loadedLevelName != null) {
			Console.WriteLine ("level " + Application.loadedLevelName);
			Application.loadedLevelName = null;
		}
	}

	static string Show (string name) {
		GameObject shown = Named (name);
		// Destroyed objects have left Engine.objects, so they print as gone.
		if (!shown)
			return name + " gone";
		string text = name + " position " + shown.transform.position + " rotation " + shown.transform.eulerAngles.z + " active " + shown.activeInHierarchy;
		if (shown.collider)
			text += " collider " + shown.collider.enabled;
		foreach (UISprite sprite in shown.components.OfType<UISprite> ())
			text += " sprite " + sprite.spriteName;
		if (shown.audio)
			text += " audio " + shown.audio.isPlaying + " volume " + shown.audio.volume + " position " + shown.audio.timeSamples;
		foreach (Camera camera in shown.components.OfType<Camera> ())
			text += " camera " + camera.enabled + " depth " + camera.depth;
		if (shown.rigidbody)
			text += " velocity " + shown.rigidbody.velocity;
		if (shown.renderer && shown.renderer.material.mainTexture)
			text += " texture " + shown.renderer.material.mainTexture.name;
		return text;
	}
}
