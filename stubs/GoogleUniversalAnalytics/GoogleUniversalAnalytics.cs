// Stand-in for the GoogleUniversalAnalytics tracker, a plain stand-in: a sent hit is written as
// one log line with its fields and kept as the last hit; nothing leaves the machine.
using System.Collections.Generic;
using UnityEngine;

public class GoogleUniversalAnalytics {
	public enum HitType { Event }

	public static GoogleUniversalAnalytics Instance = new GoogleUniversalAnalytics();

	public string lastHit;
	readonly List<string> _Fields = new List<string>();

	public void beginHit(HitType type) {
		_Fields.Clear();
		_Fields.Add("type=" + type);
	}

	public void addEventCategory(string category) { _Fields.Add("category=" + category); }
	public void addScreenName(string name) { _Fields.Add("screen=" + name); }
	public void addSessionControl(bool start) { _Fields.Add("session=" + (start ? "start" : "end")); }

	public void sendHit() {
		lastHit = string.Join(", ", _Fields);
		Debug.Log("Analytics hit: " + lastHit);
	}

	public void sendEventHit(string category, string action, string label, int value) {
		beginHit(HitType.Event);
		addEventCategory(category);
		_Fields.Add("action=" + action);
		_Fields.Add("label=" + label);
		_Fields.Add("value=" + value);
		sendHit();
	}
}
