// Loads the example's course in a fresh world and plays it as a player does; the log is kept.
using System;
using System.IO;
using UnityEngine;
using TouchScript.Gestures;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable {
	readonly TextWriter _Out = Console.Out;
	protected readonly StringWriter Log = new StringWriter();
	protected CourseController Game { get { return CourseController.Instance; } }
	protected BallAttachmentController Rig { get { return BallAttachmentController.Instance; } }
	protected Transform Ball { get { return Rig._BallTransform; } }

	protected Play() {
		Console.SetOut(Log);
		Course.Load();
		Driver.Frame();
	}

	public void Dispose() { Console.SetOut(_Out); }

	protected static void Tap(string target, string message) { GameObject.Find(target).SendMessage(message); }
	protected static void Drag(float dx) { GameObject.Find("Course").GetComponent<DragGesture>().Drag(new Vector3(dx, 0, 0)); }

	/// <summary>Opens the level list, picks the slot and waits out the overview.</summary>
	protected void StartHole(int slot = 0) {
		Tap("Course", "PlayButtonPressed");
		Tap("Course", "Level" + slot + "Selected");
		Until(() => Game._CourseState == CourseState.WaitingToHit);
	}

	/// <summary>Runs frames until the condition holds (at most 60 s); returns the game time taken.</summary>
	protected static float Until(Func<bool> condition) {
		float start = Time.time;
		for (int i = 0; i < 3000 && !condition(); i++) Driver.Frame();
		Assert.True(condition(), "the game never got there");
		return Time.time - start;
	}

	protected void Shoot() {
		Tap("Course", "HitBallButton");
		Until(() => Game._CourseState != CourseState.BallMoving);
	}

	protected float Heading { get { Vector3 f = Rig._Transform.forward; return (float)Math.Atan2(f.x, f.z) * Mathf.Rad2Deg; } }

	protected static void Near(Vector3 expected, Vector3 actual, float within = 0.01f) {
		Assert.True(Vector3.Distance(expected, actual) < within, "expected " + expected + ", was " + actual);
	}
}
