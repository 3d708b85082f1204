/*
 * Checks the game's rules through the Play base, whose constructor resets the ball colour and
 * pause flag. Each test clicks a menu button, types commands, then reads the static fields, scene
 * objects and prefs the scripts leave.
 */
using UnityEngine;
using Xunit;

// The rules the jobs rest on.
public class RuleTests : Play {

	/// <summary>
	/// Each row's paints are entered one at a time, left to right, and only the final
	/// ChangeColor.ballColor is compared.
	/// </summary>
	[Theory]
	[InlineData("rouge bleu", 5)]
	[InlineData("bleu jaune", 4)]
	[InlineData("jaune rouge", 6)]
	[InlineData("bleu rouge", 5)]
	[InlineData("vert rouge", 7)]
	[InlineData("rouge violet", 7)]
	[InlineData("orange", 6)]
	[InlineData("noir", 7)]
	[InlineData("rouge blanc", 0)]
	public void PaintsMixByTheTable(string paints, int colour) {
		Do("click lvl1");
		foreach (var paint in paints.Split(' ')) Do("enter " + paint);
		Assert.Equal(colour, ChangeColor.ballColor);
	}

	[Fact]
	public void AWrongColourKeepsTheDoorShutAndARedBallKeepsTheRedWall() {
		// After rouge then bleu the ball holds colour 5 by the table above, so testrouge meets a
		// ball that is not red.
		Do("click lvl1", "enter rouge", "hit redWall", "enter bleu", "enter testrouge");
		Assert.NotNull(Find("redWall"));
		Assert.NotNull(Find("porteRouge"));
		Assert.NotNull(Find("testrouge"));
		Assert.Null(Find("porteRouge_open"));
	}

	/// <summary>
	/// The stars expected fall as the wait grows: 1 second expects 3, 21 expects 2, 26 expects 1.
	/// </summary>
	[Theory, InlineData(1, 3), InlineData(21, 2), InlineData(26, 1)]
	public void StarsCountTheSecondsLeftAgainstBestTime(int seconds, int stars) {
		Do("click lvl1", "touch", "wait " + seconds, "enter fin", "wait 2");
		Assert.Equal(stars, TimerScript.winStars);
		Assert.Equal(stars >= 2, Find("timerStar2") != null);
		Assert.Equal(stars == 3, Find("timerStar3") != null);
	}

	[Theory, InlineData(99, false, "menu", 99), InlineData(0, true, "bonus", 0)]
	public void TheBonusIsRefusedUnderAHundredCrystalsButNotInGodMode(int crystals, bool godMode, string scene, int left) {
		// The count is stored before the click so the bonus button reads it.
		PlayerPrefs.SetInt("crystals", crystals);
		Find("bonus").GetComponent<UnlockBonus>().godMode = godMode;
		Do("click bonus");
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(left, PlayerPrefs.GetInt("crystals"));
	}
}
