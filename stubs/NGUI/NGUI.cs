// Stand-in for the NGUI interface library: the widgets, buttons, click events and localization that the
// game calls. A plain replacement written for this project from its callers; it is not NGUI.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = new Color (1f, 1f, 1f, 1f);
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UISprite : UIWidget {
	public string spriteName = "";
}

public class UITexture : UIWidget { }

public class UIAtlas : MonoBehaviour { }

public class UISlider : MonoBehaviour {
	public float value;
}

public class UIButtonColor : MonoBehaviour {
	public enum State { Normal, Hover, Pressed, Disabled }
	internal State state;

	public void SetState (State state, bool immediate) { this.state = state; }
}

public class UIButton : UIButtonColor {
	public List<EventDelegate> onClick = new List<EventDelegate> ();

	void OnClick () {
		foreach (EventDelegate d in onClick.ToArray ()) d.callback ();
	}
}

public class EventDelegate {
	public delegate void Callback ();
	internal Callback callback;

	public static void Add (List<EventDelegate> list, Callback callback) { list.Add (new EventDelegate { callback = callback }); }
}

public class UIEventListener : MonoBehaviour {
	public delegate void VoidDelegate (GameObject go);
	public VoidDelegate onClick;

	void OnClick () {
		if (onClick != null) onClick (gameObject);
	}

	public static UIEventListener Get (GameObject go) { return go.GetComponent<UIEventListener> () ?? go.AddComponent<UIEventListener> (); }
}

public class UICamera : MonoBehaviour {
	/// <summary>A tap on the object: OnClick is sent unless its collider is switched off.</summary>
	public static void Click (GameObject go) {
		Collider c = go.GetComponent<Collider> ();
		if (c == null || c.enabled) go.SendMessage ("OnClick");
	}
}

/// <summary>Sets the label on its object to the text of key in Resources/Localization.txt (KEY,text lines).</summary>
public class UILocalize : MonoBehaviour {
	public delegate void PauseTextSet ();
	public static event PauseTextSet OnPauseTextSet;
	static Dictionary<string, string> texts;
	public string key;
	bool started;

	void Start () {
		started = true;
		OnLocalize ();
	}

	void OnEnable () {
		if (started) OnLocalize ();
	}

	public void OnLocalize () {
		if (string.IsNullOrEmpty (key)) return;
		if (texts == null) {
			texts = new Dictionary<string, string> ();
			TextAsset file = Resources.Load ("Localization") as TextAsset;
			foreach (string line in file == null ? new string[0] : file.text.Split ('\n')) {
				string[] pair = line.TrimEnd ('\r').Split (new[] { ',' }, 2);
				if (pair.Length == 2) texts [pair [0]] = pair [1];
			}
		}
		string value;
		GetComponent<UILabel> ().text = texts.TryGetValue (key, out value) ? value : key;
		if (OnPauseTextSet != null) OnPauseTextSet ();
	}
}
