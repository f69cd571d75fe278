// Stand-in for the Google Analytics v3 plug-in: prints each hit instead of sending it.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
	public void LogScreen (string title) { print ("[analytics] screen: " + title); }

	public void LogEvent (EventHitBuilder builder) { print ("[analytics] event: " + builder.category + "/" + builder.action + "/" + builder.label); }
}

public class EventHitBuilder {
	internal string category, action, label;

	public EventHitBuilder SetEventCategory (string value) { category = value; return this; }
	public EventHitBuilder SetEventAction (string value) { action = value; return this; }
	public EventHitBuilder SetEventLabel (string value) { label = value; return this; }
}
