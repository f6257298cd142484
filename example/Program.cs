// The host's part, which Unity plays in the game: builds the levels in code, runs frames, and
// delivers the contacts and clicks that play would cause, one command a line from standard input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Rebuilt on every load; spawned obstacles are copies of these, carrying what build adds to
	/// them.
	/// </summary>
	public static GameObject[] prefabs = { };										// the obstacle prefabs

	/// <summary>
	/// The build hook must be set before the first LoadLevel, which calls it. The loop stops at end
	/// of input or once a script calls Application.Quit.
	/// </summary>
	public static void Main () {
		Application.build = build;
		Application.LoadLevel(0);
		show();
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			run(line);
			show();
		}
	}

	static GameObject make (string name, string tag = "Untagged", float x = 0) {
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, 0, 0);
		return go;
	}

	public static void build (int n) {
		// Each new object adds itself to the level list, so the prefabs land there too and the
		// next line takes them out again; after that they can be reached only through this array,
		// each one tagged with its own name.
		prefabs = new[] { "greenObs", "redObs", "blueObs", "grayObs" }.Select(t => make(t, t)).ToArray();
		Application.level.Clear();											// prefabs are not in the level
		if (n == 0) return;													// the start scene: its menu script is not here
		foreach (var o in prefabs) o.AddComponent<Collider2D>();
		prefabs[0].AddComponent<green>().greenRender = prefabs[0].AddComponent<SpriteRenderer>();
		// The player starts at x 0 in level 1 and at x -48.1 in level 2, where distance is
		// measured from that start.
		var player = make("player", "Player", n == 1 ? 0 : -48.1f);
		player.AddComponent<Animator>();
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Collider2D>();
		var spawner = make("spawner", x: 20);
		spawner.transform.parent = make("track").transform;
		if (n == 1) {
			var pm = player.AddComponent<PlayerMove>();
			make("gameController").AddComponent<GameController>();
			make("audioManager").AddComponent<AudioManager>().collidable = new AudioClip { name = "collect" };
			var pc = make("pauseController").AddComponent<PauseController>();
			// One pause menu object is shared by the player script and the pause controller.
			pm.pauseMenu = pc.pauseMenu = make("pauseMenu");
			pm.gameoverMenu = make("gameoverMenu");
			pm.pauseButton = make("pauseButton");
			pm.pauseMenu.SetActive(false);
			pm.gameoverMenu.SetActive(false);
			make("ground", "ground").AddComponent<Collider2D>();
			make("wall", "wall", 10).AddComponent<Collider2D>();
			spawner.AddComponent<ceshi>().obs = prefabs;
			make("reward", x: 5).AddComponent<RewardRotate>().gameObject.AddComponent<Collider2D>();
		} else {
			player.AddComponent<hardPlayerMove>();
			var hc = make("hardGameController").AddComponent<hardGameController>();
			hc.hardDisLabel = make("hardDisLabel").AddComponent<UILabel>();
			hc.overMenu = make("overMenu");
			hc.overMenu.SetActive(false);
			hc.recordHardLabel = make("recordHardLabel").AddComponent<UILabel>();
			spawner.AddComponent<HardCeshi>().hardObs = prefabs;
		}
	}

	/// <summary>
	/// Returns the first T in level order, skipping objects destroyed this frame but not yet
	/// removed, or null when there is none.
	/// </summary>
	public static T find<T> () where T : Component {
		return Application.level.Where(g => !g.destroyed).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	public static void run (string line) {
		// The appended space gives one-word commands a second word: "take" splits into "take" and
		// an empty string. Every lookup below runs for each command, whether it is used or not.
		var w = (line + " ").Split(' ');
		var player = GameObject.FindGameObjectWithTag("Player");
		// Level objects are searched before prefabs, so "hit redObs" before any red obstacle has
		// spawned touches the prefab itself.
		var touched = Application.level.Concat(prefabs).FirstOrDefault(g => g.tag == w[1]);
		var reward = find<RewardRotate>();
		// Picks the first object with a behaviour that itself declares a public instance method of
		// that name; SendMessage then calls it on every component there.
		var button = Application.level.FirstOrDefault(g => g.components.Any(c => c is MonoBehaviour
			&& c.GetType().GetMethod(w[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null));
		int n;
		if (w[0] == "load" && int.TryParse(w[1], out n) && n >= 0 && n <= 2) {
			Application.LoadLevel(n);
		} else if (w[0] == "frames" && int.TryParse(w[1], out n)) {
			for (; n > 0; n--) Application.frame();
		} else if ((w[0] == "hit" || w[0] == "leave") && player != null && touched != null) {
			player.SendMessage(w[0] == "hit" ? "OnCollisionEnter2D" : "OnCollisionExit2D",
				new Collision2D { collider = touched.GetComponent<Collider2D>(), transform = touched.transform });
		} else if (w[0] == "take" && reward != null) {
			reward.gameObject.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
		} else if (w[0] == "click" && button != null) {
			button.SendMessage(w[1]);
		} else {
			// Also reached when a known command finds no target, or for a load outside 0 to 2.
			Console.WriteLine("unknown: " + line);
		}
	}

	// Prints what the screen would show.
	static void show () {
		Console.WriteLine("level " + Application.loadedLevel);
		var pm = find<PlayerMove>();
		var hm = find<hardPlayerMove>();
		if (pm != null) {
			Console.WriteLine("player x={0:f2} force={1:f2} facing={2} gravity={3} ground={4} wall={5} slide={6} over={7} pause={8}",
				pm.transform.position.x, pm.moveForce, pm.transform.localScale.x, pm.rigidbody2D.gravityScale,
				pm.isGround, pm.isWall, pm.isSlide, pm.isOver, pm.isPause);
		}
		if (hm != null) {
			Console.WriteLine("player x={0:f2} force={1:f2} facing={2} gravity={3} over={4}", hm.transform.position.x,
				hm.hardMoveForce, hm.transform.localScale.x, hm.rigidbody2D.gravityScale, find<hardGameController>().isHardOver);
		}
		foreach (var g in Application.level) {
			var label = g.GetComponent<UILabel>();
			var sprite = g.GetComponent<SpriteRenderer>();
			// Prefabs are outside the level list, so only spawned obstacles print.
			if (g.name.EndsWith("Menu") || g.name.EndsWith("Button")) Console.WriteLine(g.name + (g.activeSelf ? " shown" : " hidden"));
			if (label != null) Console.WriteLine(g.name + ": " + label.text);
			if (g.tag.EndsWith("Obs")) Console.WriteLine("obstacle {0} x={1:f2}{2}", g.tag, g.transform.position.x, sprite != null ? " " + sprite.color : "");
			if (g.GetComponent<RewardRotate>() != null) Console.WriteLine("reward x={0:f2} rotation={1:f2}", g.transform.position.x, g.transform.eulerAngles.z);
		}
	}
}
