// The start: stands in for the Unity player. It loads GameStart, runs frames of game time and takes
// typed commands on standard input, one a line (see README.md).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main and Boot set up the run, then each input line goes through Run; the input and message
/// commands end with one more frame so their effect has happened before the next line.
/// </summary>
public static class GamePlayer
{
	/// <summary>Typed input: a wait also takes its seconds of the clock, as game time does in the Unity player.</summary>
	public static bool paced;

	/// <summary>
	/// The save path is the word after --save when one follows it, else the GAME_SAVE variable,
	/// else save.txt; a trailing --save with nothing after it falls through to the variable.
	/// </summary>
	public static void Main(string[] args)
	{
		int i = Array.IndexOf(args, "--save");
		// paced starts false, so code that calls Boot and Run directly runs waits as fast as
		// frames go; only Main turns pacing on.
		paced = true;
		Boot(i >= 0 && i + 1 < args.Length ? args[i + 1] : Environment.GetEnvironmentVariable("GAME_SAVE") ?? "save.txt");
		string line;
		// Reading stops at end of input or once Runtime.quit is set, so lines after a quit are
		// left unread.
		while (!Runtime.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>Points the save at its file and loads the first scene, as the player does at launch.</summary>
	public static void Boot(string savePath)
	{
		PlayerPrefs.path = savePath;
		Runtime.sceneNames = Scenes.List;
		Runtime.sceneBuilder = Scenes.Build;
		Runtime.LoadScene(Scenes.List[0]);
		// One frame right after the load, so the first scene has had its frame before any command
		// is read.
		Runtime.Frame();
	}

	/// <summary>Runs one typed command; an unknown command or object prints one error line.</summary>
	public static void Run(string line)
	{
		// A null separator array splits on any whitespace and empty entries are dropped, so runs
		// of spaces or tabs between words do not matter.
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines whose first word starts with # are skipped with no echo and no
		// frame.
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		Runtime.Log("> " + line.Trim());
		try
		{
			switch (w[0])
			{
				case "click": Click(Named(w[1], true), w[2], w.Length > 3 ? w[3] : null); break;
				case "press": Runtime.Press(Number(w[1]), Number(w[2])); break;
				case "move": Input.MoveTo(Number(w[1]), Number(w[2])); break;
				case "release": Runtime.Release(); break;
				// Key names parse without regard to case, so "key escape" works; an unknown name
				// throws and is printed as an error.
				case "key": Input.Hold((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); break;
				// Each of the two objects gets OnCollisionEnter2D, told that the other is what it
				// hit.
				case "hit": Collide(Named(w[1]), Named(w[2])); Collide(Named(w[2]), Named(w[1])); break;
				case "enter": case "stay": case "exit":
					// The command word picks the message: enter gives OnTriggerEnter2D, stay
					// OnTriggerStay2D, exit OnTriggerExit2D.
					string message = "OnTrigger" + char.ToUpper(w[0][0]) + w[0].Substring(1) + "2D";
					Trigger(Named(w[1]), Named(w[2]), message); Trigger(Named(w[2]), Named(w[1]), message); break;
				case "rest":
					var body = Named(w[1]).GetComponent<Rigidbody2D>();
					body.velocity = Vector2.zero; body.angularVelocity = 0; break;
				case "wait":
					var since = Stopwatch.StartNew();
					// Seconds round to whole frames: if frameTime were 0.02, "wait 0.5" runs 25
					// frames, and a wait shorter than half a frame runs none.
					int frames = (int)Math.Round(Number(w[1]) / Time.frameTime);
					for (int n = 1; n <= frames && !Runtime.quit; n++)
					{
						// Sleeps only until frame n is due, counted from the start of the wait, so
						// after a slow frame the next ones run without sleeping until the wait is
						// back on time.
						var ahead = TimeSpan.FromSeconds(n * (double)Time.frameTime) - since.Elapsed;
						if (paced && ahead > TimeSpan.Zero) Thread.Sleep(ahead);
						Runtime.Frame();
					}
					// A wait returns here, so it adds no frame beyond its own.
					return;
				case "show": Show(); return;
				case "quit": Application.Quit(); return;
				default: Runtime.Log("error: unknown command " + w[0]); return;
			}
		}
		catch (IndexOutOfRangeException) { Runtime.Log("error: missing argument in: " + line.Trim()); return; }
		catch (Exception e) { Runtime.Log("error: " + e.Message + " in: " + line.Trim()); return; }
		// The load count is taken before the frame so that a load during it can be noticed.
		int loads = Runtime.sceneLoads;
		Runtime.Frame();
		// A scene loaded at the end of that frame gets its first frame too, so its Start has run.
		if (loads != Runtime.sceneLoads) Runtime.Frame();
	}

	/// <summary>
	/// With the invariant culture a point is the decimal mark whatever the machine's locale.
	/// </summary>
	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>An object by name, "name#k" for the k-th active one; a button may also be wired to an inactive one.</summary>
	public static GameObject Named(string spec, bool inactiveToo = false)
	{
		string[] parts = spec.Split('#');
		// "car#2" gives k = 2, the second active object named car; a plain name means the first.
		int k = parts.Length > 1 ? int.Parse(parts[1]) : 1;
		var all = Runtime.SceneObjects().Where(g => g.name == parts[0]).ToList();
		var active = all.Where(g => g.activeInHierarchy).ToList();
		// Inactive objects are a fallback only when inactiveToo is set and no object of that name
		// is active; k then counts among all of them.
		var pick = active.Count >= k ? active[k - 1] : inactiveToo && active.Count == 0 && all.Count >= k ? all[k - 1] : null;
		return pick ?? throw new ArgumentException("no object named " + spec);
	}

	static void Click(GameObject target, string method, string arg)
	{
		bool any = false;
		foreach (var c in target.GetComponents<MonoBehaviour>())
		{
			// GetMethods lists public methods only; for each component, the first one with that
			// name and at most one parameter is used.
			var m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
			if (m == null) continue;
			any = true;
			var ps = m.GetParameters();
			// The argument is converted to the parameter's type, so "3" becomes the int 3; with no
			// argument the parameter's default, or null, is passed.
			object[] values = ps.Select(p => arg != null ? Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture) : p.HasDefaultValue ? p.DefaultValue : null).ToArray();
			Runtime.Send(c, method, values);
		}
		if (!any) throw new ArgumentException($"{target.name} has no method {method}");
	}

	static void Collide(GameObject a, GameObject b)
	{
		// The single contact point lies halfway between the two positions; collider is null when b
		// has no Collider2D.
		var point = (a.transform.position + b.transform.position) / 2;
		var collision = new Collision2D { collider = b.GetComponent<Collider2D>(), contacts = new[] { new ContactPoint2D { point = point } } };
		foreach (var c in a.GetComponents<MonoBehaviour>()) Runtime.Send(c, "OnCollisionEnter2D", collision);
	}

	static void Trigger(GameObject a, GameObject b, string message)
	{
		foreach (var c in a.GetComponents<MonoBehaviour>()) Runtime.Send(c, message, b.GetComponent<Collider2D>());
	}

	static void Show()
	{
		Runtime.Log($"scene {Application.loadedLevelName} (#{Application.loadedLevel}), time {Time.time:0.00}");
		var cam = Camera.main;
		// Only active root objects start a tree; their children follow indented beneath them.
		foreach (var g in Runtime.ActiveObjects().Where(g => g.transform.parent == null)) Show(g.transform, 1, cam);
	}

	static void Show(Transform t, int depth, Camera cam)
	{
		var g = t.gameObject;
		var parts = new List<string> { new string(' ', depth * 2) + g.name };
		// Each attribute is added only when it differs from its default, so a plain object prints
		// just its name.
		if (g.tag != "Untagged") parts.Add("[" + g.tag + "]");
		var text = g.GetComponent<Text>();
		if (text != null) parts.Add($"text=\"{text.text}\"");
		// A SpriteRenderer's sprite is used first; an Image's sprite is used only when there is no
		// renderer or the renderer has no sprite.
		var sprite = g.GetComponent<SpriteRenderer>()?.sprite ?? g.GetComponent<Image>()?.sprite;
		if (sprite != null) parts.Add("sprite=" + sprite.name);
		var slider = g.GetComponent<Slider>();
		if (slider != null) parts.Add($"slider={slider.value:0.00}");
		var toggle = g.GetComponent<Toggle>();
		if (toggle != null) parts.Add("toggle=" + (toggle.isOn ? "on" : "off"));
		var body = g.GetComponent<Rigidbody2D>();
		if (body != null && (body.velocity != Vector2.zero || body.angularVelocity != 0)) parts.Add($"velocity={body.velocity} spin={body.angularVelocity:0.##}");
		if (t.localRotation.zAngle != 0) parts.Add($"angle={t.localRotation.zAngle:0.#}");
		if (t.localScale != Vector3.one) parts.Add("scale=" + t.localScale);
		var renderer = g.GetComponent<Renderer>();
		if (renderer != null && (renderer.sortingLayerName != "Default" || renderer.sortingOrder != 0))
			parts.Add($"layer={renderer.sortingLayerName} order={renderer.sortingOrder}");
		var animator = g.GetComponent<Animator>();
		if (animator != null && animator.parameters.Count > 0)
			parts.Add("anim " + string.Join(" ", animator.parameters.Select(p => $"{p.Key}={p.Value:0.##}")));
		// A screen position is printed only for objects with a collider, a renderer or a particle
		// system, and only when an active main camera exists.
		if ((g.GetComponent<Collider2D>() != null || renderer != null || g.GetComponent<ParticleSystem>() != null) && cam != null)
		{
			var s = cam.WorldToScreenPoint(t.position);
			parts.Add($"at screen ({s.x:0},{s.y:0})");
		}
		Runtime.Log(string.Join(" ", parts));
		foreach (Transform child in t)
			if (child.gameObject.activeSelf) Show(child, depth + 1, cam);
	}
}
