// The game's scenes, built in code as the engine would load them: plain objects with no art, each
// holding the project's scripts with the values a designer sets in the inspector.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds each scene of the game in code. Register lists the builders in build order, so index 0 is
/// the menu, and Application calls a builder when its scene loads. Every object comes from Put,
/// which creates it inactive with a collider and queues it in shown unless it is to stay hidden.
/// The builder then adds scripts and sets their fields, directly or through Inspector, and only the
/// final Show activates the queued objects, so each script's Awake already sees its fields set.
/// Objects built with active false stay inactive until some script activates them. The names and
/// tags given here are what the commands and the tests look objects up by.
/// </summary>
public static class Scenes {

	static readonly List<GameObject> shown = new List<GameObject>();

	// The build order: the menu is scene 0.
	public static void Register() {
		Application.AddScene("menu", Menu);
		// Level takes the scene's own name, used for the prefs keys and the pause menu, and the
		// scene the next button loads: lvl1 leads to lvl2, while lvl2 and bonus both lead back to
		// the menu.
		Application.AddScene("lvl1", () => Level("lvl1", "lvl2"));
		Application.AddScene("lvl2", () => Level("lvl2", "menu"));
		Application.AddScene("bonus", () => Level("bonus", "menu"));
	}

	// Objects are made inactive, and shown once the scene is built, so their scripts wake with their
	// fields set, as the inspector's are.
	static GameObject Put(string name, string tag = "Untagged", float x = 0, float z = 0, bool active = true) {
		var g = new GameObject(name) { tag = tag };
		// Deactivated before any script is added, so AddComponent does not wake a script whose
		// fields are still unset.
		g.SetActive(false);
		g.transform.position = new Vector3(x, 0, z);
		// Every object gets a collider, so the enter and leave commands always have one to pass
		// on.
		g.AddComponent<Collider>();
		if (active) shown.Add(g);
		return g;
	}

	static void Show() {
		// An object parented under an inactive one becomes active in itself here but stays
		// inactive in the hierarchy, so its scripts still do not wake.
		foreach (var g in shown) g.SetActive(true);
		shown.Clear();
	}

	static AudioClip Clip(string name) {
		return new AudioClip { name = name };
	}

	static GUIText Text(string name, bool active = true) {
		return Put(name, active: active).AddComponent<GUIText>();
	}

	static void Menu() {
		foreach (var level in new[] { "lvl1", "lvl2" }) {
			var button = Put(level);
			button.AddComponent<Renderer>();
			button.AddComponent<LevelUnlocker>();
			button.AddComponent<LoadScene>().scene = level;
		}
		for (int nb = 1; nb <= 3; nb++) {
			var star = Put("star" + nb).AddComponent<GetStars>();
			star.nb = nb;
			star.starslvl = "lvl1stars";
		}
		Text("crystals").gameObject.AddComponent<Crystals>();
		Put("bonus").AddComponent<UnlockBonus>();
		Put("adsButton").AddComponent<LoadSceneAds>().scene = "lvl1";
		Put("site").AddComponent<LoadUrl>().url = "http://www.example.com";
		Put("mail").AddComponent<SendMail>();
		Put("quit").AddComponent<QuitGame>();
		var cell = Put("cell");
		cell.AddComponent<Renderer>().enabled = false;
		cell.AddComponent<gridOver>();
		var music = Put("music");
		music.AddComponent<AudioSource>();
		music.AddComponent<AudioManager>().musique = Clip("theme");
		Put("adb").AddComponent<ActiveAdb>();
		Put("focus", "CameraFocus", 2, 2);
		// The camera starts 10 units along x from focus, which sits at (2, 0, 2).
		Put("camera", "MainCamera", 12, 2).AddComponent<Camera>().gameObject.AddComponent<RotateArround>();
		Show();
	}

	static void Level(string name, string nextLevel) {
		var ball = Put("ball", "Player");
		ball.AddComponent<Renderer>();
		ball.AddComponent<AudioSource>();
		var body = ball.AddComponent<Rigidbody>();
		// The ball starts held in place: FreezeAll makes the stub zero each velocity component
		// before moving it.
		body.freezeRotation = true;
		body.constraints = RigidbodyConstraints.FreezeAll;
		ball.AddComponent<ChangeColor>().paintSound = Clip("paint");
		ball.AddComponent<Movement>();

		// All eight paints share the name peinture, so a command reaches one by its colour tag, as
		// in enter rouge.
		foreach (var colour in new[] { "rouge", "bleu", "jaune", "vert", "violet", "orange", "noir", "blanc" }) {
			Put("peinture", colour);
		}

		var obstacles = ball.AddComponent<DestroyObstacles>();
		// Parallel arrays: index i gives a door's name suffix and its colour, as Rouge with rouge.
		var doors = new[] { "Rouge", "Verte", "Jaune", "Bleue", "Blanc", "Violet", "Orange" };
		var colours = new[] { "rouge", "vert", "jaune", "bleu", "blanc", "violet", "orange" };
		for (int i = 0; i < doors.Length; i++) {
			// Capitalises the colour's first letter, so rouge gives particulesRouge.
			var particles = "particules" + char.ToUpper(colours[i][0]) + colours[i].Substring(1);
			Inspector(obstacles, "porte" + doors[i] + "1", Put("porte" + doors[i]));
			Inspector(obstacles, "porte" + doors[i] + "1_open", Put("porte" + doors[i] + "_open", active: false));
			Inspector(obstacles, particles, Put(particles));
			Put("test" + colours[i], "test" + colours[i]);
		}
		// Three crystals at x 5, 6 and 7, all named and tagged crystal, so each enter crystal
		// takes the first one still active.
		for (int i = 0; i < 3; i++) Put("crystal", "crystal", 5 + i);
		obstacles.crys_particles = Put("crystalParticles");
		obstacles.crys_souund = Clip("crystal");
		Put("water", "death");
		obstacles.splashSound = Clip("splash");
		Put("cinematique", "cinematique1");
		obstacles.cam1 = Put("cam1", active: false).AddComponent<Camera>();
		obstacles.pot1 = Put("potion", active: false);
		obstacles.cam0 = Put("cam0", "MainCamera").AddComponent<Camera>();
		Put("fin", "fin");
		obstacles.winSound = Clip("win");
		obstacles.doorSound = Clip("door");
		var next = Put("next", active: false).AddComponent<LoadLevel>();
		// Both fields get the next scene's name, and the prefs keys below join this scene's name
		// with stars or time, as lvl1stars.
		next.levelToLoad = next.lvl = nextLevel;
		next.starslvl = name + "stars";
		next.timelvl = name + "time";
		obstacles.nextLvlBtn = next.gameObject;

		Text("bigText").gameObject.AddComponent<BigText>();
		// Built inactive and skipped by Show, so the timer stays hidden until a script activates
		// it.
		var timer = Text("timer", false).gameObject.AddComponent<TimerScript>();
		timer.timeLimit = 60;
		timer.bestTime = 40;
		timer.deadSong = Clip("dead");
		timer.star1 = Put("timerStar1", active: false);
		timer.star2 = Put("timerStar2", active: false);
		timer.star3 = Put("timerStar3", active: false);
		var touchScreen = Put("touchScreen").AddComponent<GetTouchScreen>();
		touchScreen.GameControls = ball;
		touchScreen.timer = timer.gameObject;

		var pauseMenu = Put("pauseMenu", active: false);
		pauseMenu.AddComponent<Camera>().depth = 30;
		var pause = Put("pause").AddComponent<pauseScript>();
		pause.menu = pauseMenu;
		pause.thisLevel = name;
		foreach (var kind in new[] { "continue", "restart", "quit" }) {
			var button = Put(kind);
			// Parented under the inactive pauseMenu, so these buttons stay inactive in the
			// hierarchy until pauseMenu is activated.
			button.transform.parent = pauseMenu.transform;
			var b = button.AddComponent<buttons>();
			b.isR = kind == "restart";
			b.isQ = kind == "quit";
			b.isC = kind == "continue";
			b.cam = pauseMenu;
		}
		Put("toMenu").AddComponent<LoadMenu>();

		Put("fallingPlatform", "FallingPlatform").AddComponent<Animator>();
		Put("fallingPlatform2", "FallingPlatform", x: 5).AddComponent<Animator>();
		Put("redWall", "RequiredRed");
		Put("teleport", "teleport1");
		ball.AddComponent<FallingPlatforms>().teleport1 = Put("teleportTarget", x: 40, z: -10);
		Put("movingPlatform", "PlatformMove");
		var trap = Put("trap").AddComponent<DestroyOnTrigger>();
		trap.objToDestroy = Put("rock");

		Put("power", "power1");
		var power = ball.AddComponent<UnlockPower>();
		power.texte = Text("powerText");
		power.gt = Put("powerIcon").AddComponent<GUITexture>();
		power.gt.enabled = false;
		power.particules = Put("powerParticles");

		// Only the bonus scene gets isred set.
		Put("fog").AddComponent<FogColor>().isred = name == "bonus";
		Put("windmill").AddComponent<Animation>().gameObject.AddComponent<AnimObj>();
		var river = Put("river");
		river.AddComponent<Renderer>();
		river.AddComponent<SimplyUVScroll>().scrollSpeed = new Vector2(0.5f, 0);
		var ads = Put("ads");
		ads.AddComponent<Adds>();
		ads.AddComponent<ShowAd>();
		Show();
	}

	// Sets a field by its name, as the inspector does.
	static void Inspector(object script, string field, object value) {
		// GetField without binding flags finds only public fields and gives null for a missing
		// name, so a wrong name throws here, before the scene is shown.
		script.GetType().GetField(field).SetValue(script, value);
	}
}
