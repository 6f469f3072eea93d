// The start of the game: does the engine player's part. It loads scene 0, runs the frames, turns typed
// lines into touches, taps and contacts, and prints the screen as text (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Each frame moves game time on by this much, so `wait 2` runs Math.Round(2 / 0.1) = 20
	/// frames.
	/// </summary>
	const float FrameLength = 0.1f;

	static void Main()
	{
		// Both must be set before the first load, since LoadScene calls buildScene and
		// Resources.Load finds only registered prefabs.
		Engine.buildScene = Scenes.Build;
		Resources.prefabs["housead"] = Scenes.HouseAd;
		Engine.LoadScene(0);
		// Runs scene 0's Start and any scene it loads at once before the first line is read, so
		// output begins "scene 0 loaded", "scene 1 loaded".
		Run(null);
		string line;
		// Reading stops at end of input or once a script calls Application.Quit.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			// Runs of spaces give no empty words, and a blank line gives none and is skipped.
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			// A missing word, a bad number or an unknown touch phase prints "cannot read" and the
			// player goes on; other exceptions end it.
			try { Command(words); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) { Console.WriteLine("cannot read: " + line); }
		}
	}

	/// <summary>
	/// Invariant culture so "0.5" reads the same on any machine's locale.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	// One frame, then more while a scene has just been loaded, so that the new scene has started.
	static void Run(Action events)
	{
		// Only the first frame gets the events; the follow-up frames see no input, since each
		// frame clears touches and mouseDown at its end.
		if (Engine.Frame(FrameLength, events)) while (!Engine.quit && Engine.Frame(FrameLength, null)) { }
	}

	static void Command(string[] w)
	{
		switch (w[0])
		{
			case "tap":
				// mouseDown lasts one frame, in which GetMouseButtonDown and GUI.RepeatButton see
				// it; the raycast then sends OnClick to every script on the nearest collider's
				// object.
				Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
				Input.mouseDown = true;
				Run(() => {
					RaycastHit hit;
					if (Physics.Raycast(new Camera().ScreenPointToRay(Input.mousePosition), out hit)) Engine.SendToObject(hit.transform.gameObject, "OnClick");
				});
				break;
			case "touch":
				// Words after "touch" come in triples of phase, x and y: "touch Began 120 184
				// Stationary 1150 100" has 7 words, giving touches with fingerId 0 and 1.
				if (w.Length % 3 != 1) throw new FormatException();
				Input.touches = Enumerable.Range(0, w.Length / 3).Select(i => new Touch {
					phase = Enum.Parse<TouchPhase>(w[3 * i + 1]), fingerId = i,
					position = new Vector2(Number(w[3 * i + 2]), Number(w[3 * i + 3])) }).ToArray();
				Run(null);
				break;
			case "enter":
				// Both are looked up among active objects only; the target then gets
				// OnTriggerEnter with the car's collider, as if the car had driven in.
				var target = GameObject.Find(w[1]);
				var car = GameObject.Find("RaceCarPlayer");
				if (!target || !car) { Console.WriteLine("nothing here is named " + w[1]); return; }
				Run(() => Engine.SendToObject(target, "OnTriggerEnter", car.collider));
				break;
			case "wait":
				// Seconds are rounded to frames ("wait 0.1" is one frame), and each of them may
				// run more frames when a scene loads.
				for (int n = (int)Math.Round(Number(w[1]) / FrameLength); n > 0 && !Engine.quit; n--) Run(null);
				break;
			case "screen":
				// int.Parse takes whole pixels only; "960.5" is refused as unreadable.
				Screen.width = int.Parse(w[1]);
				Screen.height = int.Parse(w[2]);
				break;
			case "look":
				Look();
				break;
			default:
				throw new FormatException();
		}
	}

	static void Look()
	{
		// Objects are listed in the order they were made, one line for each that has something to
		// show.
		var live = Engine.objects.Where(o => o.activeInHierarchy).ToList();
		Console.WriteLine("cameras: " + string.Join(" ", live.Where(o => o.camera && o.camera.enabled).Select(o => o.name)));
		foreach (var o in live)
		{
			var parts = new System.Collections.Generic.List<string>();
			if (o.renderer && o.renderer.enabled)
				parts.Add("renderer" + (o.renderer.material.mainTexture ? " " + o.renderer.material.mainTexture.name : "") + " at " + o.transform.position + " heading " + o.transform.eulerAngles.y.ToString("0.#", CultureInfo.InvariantCulture));
			var sprite = o.GetComponent<UISprite>();
			// A sprite named "" or "NONE" is left out.
			if (sprite && sprite.spriteName != "" && sprite.spriteName != "NONE") parts.Add("sprite " + sprite.spriteName);
			var uiTexture = o.GetComponent<UITexture>();
			if (uiTexture && uiTexture.material && uiTexture.material.mainTexture)
				parts.Add("uitexture " + uiTexture.material.mainTexture.width + "x" + uiTexture.material.mainTexture.height);
			if (o.guiTexture && o.guiTexture.enabled) parts.Add("guitexture " + o.guiTexture.texture.name + " " + o.guiTexture.screenRect);
			if (o.guiText && o.guiText.enabled) parts.Add("text \"" + o.guiText.text + "\"");
			if (o.collider)
			{
				var b = o.collider.bounds;
				var m = o.collider.material;
				// The collider prints as its x-y rectangle: a 1-unit box at the origin gives [-0.5
				// -0.5 1 1]; friction follows only when the four values don't sum to zero.
				parts.Add("collider " + new Rect(b.min.x, b.min.y, b.size.x, b.size.y) + (m.staticFriction + m.staticFriction2 + m.dynamicFriction + m.dynamicFriction2 != 0
					? string.Format(CultureInfo.InvariantCulture, " friction {0} {1} {2} {3}", m.staticFriction, m.staticFriction2, m.dynamicFriction, m.dynamicFriction2) : ""));
			}
			if (parts.Count > 0) Console.WriteLine(o.name + ": " + string.Join(", ", parts));
		}
		// Holds only the last frame's OnGUI, since Frame clears it before calling OnGUI.
		foreach (var d in GUI.drawn) Console.WriteLine("gui: " + d);
	}
}
