// The start: loads the course as the engine would, runs its first frame, then takes the player's
// taps as typed lines until the input ends (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using TouchScript.Gestures;

static class Program {
	static void Main() {
		Course.Load();
		Driver.Frame();
		Report();
		string line;
		while ((line = Console.ReadLine()) != null) {
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length != 2) continue;
			Console.WriteLine("> " + line);
			var target = GameObject.Find(words[words[0] == "show" ? 1 : 0]);
			if (words[0] == "wait") Driver.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			else if (words[0] == "drag") GameObject.Find("Course").GetComponent<DragGesture>().Drag(new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), 0, 0));
			else if (words[0] == "show" && target) Show(target);
			// A tap reaches only an object on screen, as a button's would.
			else if (target && target.activeInHierarchy) target.SendMessage(words[1]);
			else Console.WriteLine("no such object, or it is not showing");
			Report();
		}
	}

	static void Report() {
		var texts = new List<string>();
		foreach (var label in UnityEngine.Object.FindObjectsOfType<UILabel>())
			if (!string.IsNullOrEmpty(label.text)) texts.Add(label.text.Replace("\n", " "));
		var rig = BallAttachmentController.Instance;
		Vector3 f = rig._Transform.forward;
		Console.WriteLine(FormattableString.Invariant($"[{CourseController.Instance._CourseState}] {string.Join(" | ", texts)}"));
		Console.WriteLine(FormattableString.Invariant($"  ball {rig._BallTransform.position}, heading {Math.Atan2(f.x, f.z) * Mathf.Rad2Deg:F0}"));
	}

	static void Show(GameObject go) {
		var r = go.renderer;
		Console.WriteLine($"  {go.name}: position {go.transform.position}, rotation {go.transform.rotation}, active {go.activeInHierarchy}"
			+ (r ? $", renderer enabled {r.enabled}, colour {r.material.color}, offset {r.material.mainTextureOffset}" : ""));
	}
}
