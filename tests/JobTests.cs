/*
 * Checks each job of the scripts end to end. Each test sends commands of the kind Game.Do reads
 * (click, enter, hit, touch, axis, wait) through Do, then asserts on scene objects, on PlayerPrefs
 * and static script fields, and on the text Do returns. A wait runs frames of Game.Step seconds,
 * so wait 1 is 50 frames, and timings are checked just either side of a script's delay. Each test
 * relies on the state its own earlier commands leave, so their order matters.
 */
using System;
using UnityEngine;
using Xunit;

// One test a job of the scripts, numbered as the jobs are.
public class JobTests : Play {

	[Theory, InlineData("touch"), InlineData("key Space")]
	public void J01_TouchOrSpaceFreesTheBallAndStartsTheTimer(string start) {
		// FreezeAll on the ball zeroes its velocity every frame, so half a second of a held
		// Vertical axis leaves x at 0.
		Do("click lvl1", "axis Vertical 1", "wait 0.5");
		Assert.Equal(0, Ball.transform.position.x);
		Do(start, "wait 1");
		Assert.True(Ball.transform.position.x > 0);
		Assert.False(Ball.rigidbody.freezeRotation);
		Assert.Equal(RigidbodyConstraints.None, Ball.rigidbody.constraints);
		Assert.Null(Find("touchScreen"));
		// With the 60-second limit set in Scenes, one second waited shows 59.
		Assert.Equal("Time : 59", Text("timer"));
	}

	[Fact]
	public void J02_AxesPushTheBallAndAMovingPlatformCarriesIt() {
		Do("click lvl1", "touch", "axis Vertical 1", "axis Horizontal 1", "wait 1");
		Assert.True(Ball.transform.position.x > 4);
		Assert.True(Ball.transform.position.z < -4);
		Do("hit movingPlatform");
		Assert.Same(Find("movingPlatform").transform, Ball.transform.parent);
		Do("leave movingPlatform");
		Assert.Null(Ball.transform.parent);
	}

	[Fact]
	public void J03_PaintColoursTheBall() {
		// enter rouge reaches a paint by its tag, since all paints share one name, and once that
		// paint is destroyed no active object keeps the tag.
		var printed = Do("click lvl1", "enter rouge");
		Assert.Equal(1, ChangeColor.ballColor);
		Assert.Equal(Color.red, Ball.renderer.material.color);
		Assert.Null(GameObject.FindGameObjectWithTag("rouge"));
		Assert.Contains("ball plays paint", printed);
	}

	[Fact]
	public void J04_TheBallsColourOpensItsDoor() {
		var printed = Do("click lvl1", "enter rouge", "enter testrouge");
		Assert.Null(Find("porteRouge"));
		Assert.NotNull(Find("porteRouge_open"));
		Assert.Null(Find("particulesRouge"));
		Assert.Null(Find("testrouge"));
		Assert.Contains("ball plays door", printed);
	}

	[Fact]
	public void J05_CrystalsAreSavedAtOnceAndCountedInTheMenu() {
		// Each enter crystal takes the first active crystal, so two commands leave one of the
		// three built; the count is saved at once, and the rebuilt menu shows it.
		var printed = Do("click lvl1", "enter crystal", "enter crystal");
		Assert.Equal(2, PlayerPrefs.GetInt("crystals"));
		Assert.Single(UnityEngine.Object.FindObjectsOfType<GameObject>(), g => g.tag == "crystal");
		Assert.NotNull(Find("crystalParticles(Clone)"));
		Assert.Contains("ball plays crystal", printed);
		Do("click toMenu");
		Assert.Equal("X 2", Text("crystals"));
	}

	[Fact]
	public void J06_DeathReloadsTheLevelWithAWhiteBallAndKeepsTheCrystals() {
		// The reload after death lands between 0.4 and 0.5 seconds after the splash: the colour is
		// still 1 at 0.4 and back to 0 after 0.1 more.
		var printed = Do("click lvl1", "enter crystal", "enter rouge", "enter water", "wait 0.4");
		Assert.Contains("ball plays splash", printed);
		Assert.Equal(1, ChangeColor.ballColor);
		Do("wait 0.1");
		Assert.Equal(0, ChangeColor.ballColor);
		Assert.NotNull(GameObject.FindGameObjectWithTag("rouge"));
		Do("enter crystal");
		// The crystal taken before death was already saved, so one more after the reload makes 2.
		Assert.Equal(2, PlayerPrefs.GetInt("crystals"));
	}

	[Fact]
	public void J07_CutsceneShowsCam1ForTwoSeconds() {
		Do("click lvl1", "enter cinematique");
		Assert.Null(Find("cinematique"));
		Assert.NotNull(Find("cam1"));
		Assert.NotNull(Find("potion"));
		Do("wait 2");
		Assert.Null(Find("cam1"));
		Assert.NotNull(Find("potion"));
	}

	[Fact]
	public void J08_FinishStopsTheBallAndTimerThenShowsTheStarsAndTheNextButton() {
		UnityEngine.Random.seed = 0; // the first Range(1,10) is then 7
		var printed = Do("click lvl1", "touch", "wait 1", "enter rouge", "enter fin");
		Assert.False(Ball.GetComponent<Movement>().enabled);
		Assert.Contains("ball plays win", printed);
		Assert.Contains("AdBuddiz: show ad", printed);
		Assert.Equal(20, Find("cam0").GetComponent<Camera>().depth);
		Assert.Equal("Great !", Text("bigText"));
		Assert.Null(Find("next"));
		Do("wait 2");
		Assert.Equal("", Text("bigText"));
		Assert.NotNull(Find("next"));
		Assert.Equal(0, ChangeColor.ballColor);
		Assert.Equal(Color.white, Ball.renderer.material.color);
		Assert.NotNull(Find("timerStar3"));
		Assert.Equal(3, TimerScript.winStars);
		// About one of the 60 seconds was used, and the timer text stays at 59 through the 2
		// seconds waited after the finish.
		Assert.InRange(TimerScript.temps, 58.5f, 59.5f);
		Assert.Equal("Time : 59", Text("timer"));
	}

	[Fact]
	public void J09_NextLevelSavesWhatBeatsTheSavedResultAndUnlocksTheLevel() {
		PlayerPrefs.SetFloat("lvl1time", 99);
		Do("click lvl1", "touch", "wait 1", "enter fin", "wait 2", "click next");
		Assert.Equal("lvl2", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("lvl1stars"));
		// The preset 99 is unchanged, while the stars, unset before, are stored as 3.
		Assert.Equal(99, PlayerPrefs.GetFloat("lvl1time"));
		Assert.Equal(1, PlayerPrefs.GetInt("lvl2"));
	}

	[Fact]
	public void J10_TimeUpSaysPerduThenReloadsTheLevel() {
		Do("click lvl1", "touch", "wait 30");
		Assert.Equal("Time : 30", Text("timer"));
		Do("wait 30.1");
		Assert.Equal("Time : 00", Text("timer"));
		Assert.Equal("Perdu !", Text("bigText"));
		Do("wait 1.5");
		// 1.5 seconds after Perdu the level has been rebuilt, so touchScreen is back and the timer
		// is inactive again, as Scenes builds it.
		Assert.NotNull(Find("touchScreen"));
		Assert.Null(Find("timer"));
	}

	[Fact]
	public void J11_PauseHoldsTimeAndItsButtonsResumeRestartOrQuit() {
		// Pause sets timeScale to 0, which makes each frame's deltaTime 0, so five seconds of
		// waiting leave the timer at 59.
		Do("click lvl1", "touch", "wait 1", "click pause", "wait 5");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Find("pauseMenu"));
		Assert.Equal("Time : 59", Text("timer"));
		Do("click pause");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("pauseMenu"));
		Do("click pause", "click continue");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("pauseMenu"));
		Do("enter rouge", "click pause", "click restart");
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(GameObject.FindGameObjectWithTag("rouge"));
		Do("click pause", "click quit");
		Assert.Equal(1, Time.timeScale);
		Assert.False(pauseScript.isPaused);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void J12_LevelButtonsShowWhatIsUnlockedAndLoadTheirScene() {
		Assert.Equal(Color.grey, Find("lvl2").renderer.material.color);
		Assert.Null(Find("star1"));
		PlayerPrefs.SetInt("lvl2", 1);
		PlayerPrefs.SetInt("lvl1stars", 2);
		// Going to a level and back rebuilds the menu, whose scripts then read the new prefs: lvl2
		// turns white, and 2 stars show star2 but not star3.
		Do("click lvl1", "click toMenu");
		Assert.Equal(Color.white, Find("lvl2").renderer.material.color);
		Assert.NotNull(Find("star2"));
		Assert.Null(Find("star3"));
		Do("click lvl2");
		Assert.Equal("lvl2", Application.loadedLevelName);
	}

	[Fact]
	public void J13_TheBonusLevelCostsAHundredCrystals() {
		// 130 crystals less the bonus's 100 leave 30.
		PlayerPrefs.SetInt("crystals", 130);
		Do("click bonus");
		Assert.Equal("bonus", Application.loadedLevelName);
		Assert.Equal(30, PlayerPrefs.GetInt("crystals"));
		Assert.Equal(1, PlayerPrefs.GetInt("bonus"));
	}

	[Fact]
	public void J14_HazardsFallTeleportAndVanish() {
		Do("click lvl1", "hit fallingPlatform");
		var animator = Find("fallingPlatform").GetComponent<Animator>();
		// The flag read is the first platform's: false right after its hit, then true 0.5 seconds
		// later, and the platform is gone 1.2 seconds after that.
		Assert.False(animator.GetBool("canFall"));
		Do("wait 0.2", "hit fallingPlatform2", "wait 0.3");
		Assert.True(animator.GetBool("canFall"));
		Do("wait 1.2");
		Assert.Null(Find("fallingPlatform"));
		Do("hit redWall", "enter teleport", "enter trap");
		Assert.Null(Find("redWall"));
		Assert.Equal(Find("teleportTarget").transform.position, Ball.transform.position);
		Assert.Null(Find("trap"));
		Assert.Null(Find("rock"));
	}

	[Fact]
	public void J15_ThePowerPickupShowsItsIconAndTextForTwoSeconds() {
		Do("click lvl1", "enter power");
		Assert.True(Find("powerIcon").GetComponent<GUITexture>().enabled);
		Assert.NotNull(Find("powerParticles(Clone)"));
		Assert.Equal("You have unlocked Jump Power !", Text("powerText"));
		Assert.Null(Find("power"));
		Do("wait 2");
		Assert.Equal("", Text("powerText"));
	}

	[Fact]
	public void J16_AdsAreSetUpAtStartAndShownOnStartAndClick() {
		var menu = Do("click lvl1", "click toMenu");
		// The set-up pair is printed once before ok 1, and once more as the last lines of the trip
		// to the menu.
		Assert.Contains("AdBuddiz: publisher key YOUR_ADBUDDIZ_PUBLISHER_KEY" + Environment.NewLine + "AdBuddiz: cache ads" + Environment.NewLine + "ok 1", menu);
		Assert.EndsWith("AdBuddiz: publisher key YOUR_ADBUDDIZ_PUBLISHER_KEY" + Environment.NewLine + "AdBuddiz: cache ads" + Environment.NewLine, menu);
		var printed = Do("click adsButton");
		Assert.StartsWith("AdBuddiz: show ad" + Environment.NewLine + "ok2", printed);
		Assert.Equal("lvl1", Application.loadedLevelName);
		Assert.EndsWith("ok 1" + Environment.NewLine + "AdBuddiz: show ad" + Environment.NewLine, printed);
	}

	[Fact]
	public void J17_LinksOpenOutsideTheGameAndQuitEndsIt() {
		Assert.Contains("OpenURL http://www.example.com", Do("click site"));
		Assert.Contains("OpenURL mailto:game.contact@mail.example?subject=My%20Subject&body=My%20Body", Do("click mail"));
		Do("click quit");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void J18_SceneryMovesAndAnswersTheMouse() {
		var camera = Find("camera").transform;
		var focus = Find("focus").transform.position;
		var before = camera.position - focus;
		Do("wait 1");
		var after = camera.position - focus;
		// In one second, 50 frames, the camera's angle around focus in the x-z plane falls by 20
		// degrees, give or take 0.5.
		Assert.InRange((Math.Atan2(after.z, after.x) - Math.Atan2(before.z, before.x)) * 180 / Math.PI, -20.5, -19.5);
		// The camera's forward axis, its rotation applied to (0, 0, 1), points at focus to within
		// 1e-3.
		Assert.InRange((camera.rotation * new Vector3(0, 0, 1) - (focus - camera.position).normalized).magnitude, 0, 1e-3);
		Do("hover cell");
		Assert.True(Find("cell").renderer.enabled);
		Assert.Equal(Color.green, Find("cell").renderer.material.color);
		Do("unhover cell");
		Assert.False(Find("cell").renderer.enabled);

		Do("click lvl1", "wait 1");
		// music is still found after lvl1 loads, so it survived the load, which in the stub only
		// objects passed to DontDestroyOnLoad do.
		Assert.Equal("theme", Find("music").GetComponent<AudioSource>().clip.name);
		// These are the fog values with isred false, as in every level but bonus.
		Assert.Equal(Color.green, RenderSettings.fogColor);
		Assert.Equal(0.015f, RenderSettings.fogDensity);
		Assert.True(Find("windmill").GetComponent<Animation>().isPlaying);
		Assert.Equal(WrapMode.Loop, Find("windmill").GetComponent<Animation>().wrapMode);
		Assert.True(Find("river").renderer.material.mainTextureOffset.x > 0);
	}
}
