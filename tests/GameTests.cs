/*
 * Drives Program through the same text commands the console host reads, and checks what they print
 * or the state they leave. The constructor sends Console output to a buffer, rebuilds the scene
 * and runs five frames, so each test starts after every Start has run. Run feeds lines, then
 * returns and clears whatever they printed, and Expect needs its text only somewhere in that.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static: one class, run in turn.
public class GameTests {

	StringWriter output = new StringWriter ();

	public GameTests () {
		Console.SetOut (output);
		Program.Build ();
		Run ("wait 0.1");
	}

	string Run (params string[] lines) {
		foreach (string line in lines)
			Program.Run (line);
		string printed = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return printed;
	}

	void Expect (string expected, params string[] lines) {
		Assert.Contains (expected, Run (lines));
	}

	[Fact]
	public void DragonSpriteCycles () {
		// 0.3 s is 15 frames between looks at the sprite.
		Assert.Matches ("frame1.*\n.*frame2.*\n.*frame3.*\n.*frame1", Run ("show Dragon", "wait 0.3", "show Dragon", "wait 0.3", "show Dragon", "wait 0.3", "show Dragon"));
	}

	[Fact]
	public void DragonHitFreezesThenResets () {
		Assert.Matches ("^Tocado.\ndragondeath.*audio True", Run ("wait 1", "send Dragon OnTriggerEnter Bat1", "send Dragon OnTriggerEnter Bat2", "show dragondeath"));
		// Equal output before and after 0.4 s means Bat1 has not moved.
		Assert.Equal (Run ("show Bat1"), Run ("wait 0.4", "show Bat1"));
		// Bat1 is back at its start, and its x tween then covers 14 units in 5 s, 0.28 per 0.1 s,
		// so 4 becomes 3.72.
		Expect ("(4, 1, 0)", "wait 0.1", "show Bat1");
		Expect ("(3.72, 1, 0)", "wait 0.1", "show Bat1");
	}

	[Fact]
	public void DragonAtGoalWins () {
		Assert.Equal ("Win :)\n", Run ("send Dragon OnTriggerEnter Goal", "wait 0.9"));
		Assert.Equal ("level WarriorNextofDrac\n", Run ("wait 0.2"));
	}

	[Fact]
	public void BallIsPushed () {
		Expect ("velocity (5, 4, 0)", "tilt 1", "wait 0.1", "tilt 0", "key b", "wait 0.06", "key -", "send Ball OnClick", "show Ball");
	}

	[Fact]
	public void CursorFollowsItsPlayerAndCalibrates () {
		Expect ("(0.75, -0.75, 0)", "reading 1 5000", "reading 2 0", "show Cursor");
		Expect ("(0.6, -0.75, 0)", "reading 1 0.4", "wait 2.5", "reading 1 0.4", "show Cursor");
	}

	[Fact]
	public void CalibrateButtonCalibratesAgain () {
		Expect ("(7500, -0.75, 0)", "reading 1 0.4", "wait 2.5", "reading 1 5000", "click 500 50", "wait 2.6", "reading 1 5000", "show Cursor");
		Expect ("(0.75, -0.75, 0)", "click 690 50", "wait 2.6", "reading 1 5000", "show Cursor");
	}

	[Fact]
	public void ClickHitsZoneAndOpensPuzzle () {
		// No collider lies within 0.5 of (400, 400), so only the second click prints.
		Assert.Equal ("En zona 01\n", Run ("click 400 400", "click 100 100"));
		Expect ("Puzz1\nPuzzle1 position (0, 0, 0) rotation 0 active True", "click 200 100", "show Puzzle1");
	}

	[Fact]
	public void MusicLoops () {
		Run ("wait 2.5");
		// Unwrapped, 130 frames of 882 samples would reach 114660, past loopEnd's 88200.
		Assert.InRange (Program.Named ("MusicLoop").audio.timeSamples, 44100, 88200);
	}

	[Fact]
	public void WrongOrDraggedPieceGoesHome () {
		// Piece2 carries the tag Pieza2, while Slot1 expects Pieza1.
		Expect ("Mal.\nPiece2 position (1, 10, 0)", "click 200 100", "wait 0.1", "send Slot1 OnTriggerEnter Piece2", "show Piece2");
		Expect ("(2, 7, 0) rotation 0 active True collider True", "wait 1.5", "show Piece2");
		// After the drag, Piece3 is back at its start, (3, 7).
		Expect ("(3, 7, 0)", "drag Piece3 4 4", "wait 1.5", "show Piece3");
	}

	[Fact]
	public void RightPieceStays () {
		Expect ("Bien\nCont:1\n", "click 200 100", "wait 0.1", "send Slot1 OnTriggerEnter Piece1");
		Assert.Matches ("Piece1 position \\(1, 10, 0.*collider False.*\nSlot1.*collider False audio True", Run ("wait 3", "show Piece1", "show Slot1"));
		Expect ("(2, 10,", "drag Piece2 4 4", "wait 0.7", "send Slot2 OnTriggerEnter Piece2", "wait 3", "show Piece2");
	}

	[Fact]
	public void NinePiecesFinishThePuzzle () {
		Run ("click 200 100", "wait 0.1");
		// Each piece goes to the slot whose Tag it carries.
		for (int number = 1; number <= 9; number++)
			Run ("send Slot" + number + " OnTriggerEnter Piece" + number);
		Expect ("Fin", "wait 0.1");
		Assert.Matches ("Atril.*False\nMusicFinal1.*True.*\nMusicFinal2.*True.*\nMusic .*False.*\nPrincipal.*puentelevantado_02", Run ("wait 1", "show Atril", "show MusicFinal1", "show MusicFinal2", "show Music", "show Principal"));
		Assert.Matches ("volume 0 .*\nMusic .*True.*\nPuzzle1 gone", Run ("wait 1", "show MusicLoop", "wait 1", "show Music", "show Puzzle1"));
	}

	[Fact]
	public void PieceRotatesAndWraps () {
		Expect ("Rotate:1\nPiece1 position (1, 7, 0) rotation 90 ", "click 200 100", "wait 0.1", "send Piece1 Rotation", "wait 0.6", "show Piece1");
		Expect ("Rotate:2\nRotate:3\nRotate:0\n", "send Piece1 Rotation", "wait 0.6", "send Piece1 Rotation", "wait 0.6", "send Piece1 Rotation");
	}

	[Fact]
	public void ToGameLoadsWarrior () {
		Assert.Equal ("level Warrior\n", Run ("send ToGame Fin"));
	}

	[Fact]
	public void CheatLeavesOnlyGoalAndDragon () {
		// The t press is seen for one frame only.
		Assert.Matches ("^Bat1.*collider False\nHidden.*collider False\nGoal.*collider True\nDragon.*collider True", Run ("press t", "show Bat1", "show Hidden", "show Goal", "show Dragon"));
	}

	[Fact]
	public void ObjectsOffScreenArePutBack () {
		// The drag moves Tractor off its start at (40, 0), so its return can be seen.
		Run ("drag Tractor 1 1", "send Tractor OnBecameInvisible", "send Last OnBecameInvisible", "send Other OnBecameInvisible");
		Assert.Matches ("^Tractor position \\(40, 0, 0.*\nGrand position \\(52, 2, 0.*\nOther position \\(0, 0, -1", Run ("wait 0.6", "show Tractor", "show Grand", "show Other"));
	}

	[Fact]
	public void ZoomSetsCameraDepth () {
		// The object's name has a space, and show takes the rest of the line.
		Expect ("depth 0.37", "wait 3", "show Main Camera");
	}

	[Fact]
	public void MoverFollowsThePathAsItsPointsMove () {
		Transform mover = Program.Named ("Mover").transform;
		Run ("wait 3.4");
		Assert.InRange (mover.position.y, 21, 22);
		// Point3 moves up by 6, and one frame later the mover already follows it.
		Run ("drag Point3 6 29", "wait 0.02");
		Assert.InRange (mover.position.y, 23, 25);
		Run ("wait 3");
		Assert.InRange (mover.position.y, 20, 21);
	}

	[Fact]
	public void DirectorTurnsObjectsOffAndOn () {
		Director director = Program.Named ("Director").GetComponent<Director> ();
		director.SetEnabledState (Program.Named ("Dragon"), false);
		Expect ("frame1_volar", "wait 1", "show Dragon");
		director.SetEnabledState (Program.Named ("Dragon"), true);
		Expect ("frame2_volar", "wait 0.1", "show Dragon");
	}
}
