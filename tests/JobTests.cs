// Plays each job of shared/jobs.md from level 0 through the start's own levels and command handling, with the lines
// a player types, and reads the game's state and what it printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// JobTests runs each test from a fresh start through Play and then chains level scripts. A later
/// script only lines up after every earlier one has been played. The tests share static state
/// (printed, GameManager's static instance), which is why the assembly turns off parallel runs.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Menu waits 2 s, then presses and releases at (0, -1). The first test shows level 1 is still
	/// unloaded 0.4 s after that release and loaded by 0.6 s, so the closing 0.6 s wait is enough.
	/// </summary>
	const string Menu = "wait 2\ndown 0 -1\nup\nwait 0.6\n";
	/// <summary>
	/// Pour carries on a press that the caller has already started: it drags to (0, -2), releases
	/// and gives the pour 3 s.
	/// </summary>
	const string Pour = "move 0 -2\nup\nwait 3\n";
	/// <summary>
	/// Pours makes six pours: five from (2.15, 0.38) and the fourth from (-1.93, 0.66). The test at
	/// 232 shows that a press at (2.15, 0.38) picks up CornFlour.
	/// </summary>
	const string Pours = "wait 1.5\ndown 2.15 0.38\n" + Pour + "down 2.15 0.38\n" + Pour + "down 2.15 0.38\n" + Pour
		+ "down -1.93 0.66\n" + Pour + "down 2.15 0.38\n" + Pour + "down 2.15 0.38\n" + Pour;
	/// <summary>
	/// Dough holds the drag from (1.29, 0.31) at (0, -2) for 3.1 s before releasing. The test at
	/// 242 reaches the same end with held spells of 1 + 1 + 1.1 s. It then presses NextBtn at
	/// (2.48, -2.95).
	/// </summary>
	const string Dough = Pours + "down 1.29 0.31\nmove 0 -2\nwait 3.1\nup\nwait 0.5\ndown 2.48 -2.95\nup\nwait 0.6\n";
	/// <summary>
	/// Oven waits 1.5 s before pressing (-2.2, 3.3); the test at 276 shows that pressing at once
	/// prints no oven-open. Between two presses there, the bowl is dragged from (0, -2) up to (0.2,
	/// 1.5).
	/// </summary>
	const string Oven = "wait 1.5\ndown -2.2 3.3\nup\nwait 0.3\ndown 0 -2\nmove 0.2 1.5\nup\nwait 0.5\ndown -2.2 3.3\nup\n";
	/// <summary>
	/// Bake's 5.2 s wait lets the oven countdown finish before the oven spot is pressed again and
	/// NextBtn at (2.58, -3) is pressed.
	/// </summary>
	const string Bake = Oven + "wait 5.2\ndown -2.2 3.3\nup\nwait 0.5\ndown 2.58 -3\nup\nwait 0.6\n";
	/// <summary>
	/// Cream holds the bag from (-2.38, 1.21) at (0, 0) for 3.1 s, the same total the test at 256
	/// reaches as 1 + 2.1 s.
	/// </summary>
	const string Cream = "wait 1.5\ndown -2.38 1.21\nmove 0 0\nwait 3.1\nup\nwait 0.5\ndown 2.65 -3\nup\nwait 0.6\n";
	/// <summary>
	/// Decorate drags a cake entry to (0, -1), presses (-2.2, 3.4), which the test at 423 uses
	/// before reaching doll entries, and then drags a doll entry through (0, -0.5) to (0, 2).
	/// </summary>
	const string Decorate = "wait 0.5\ndown 2.2 -0.5\nmove 1.9 -0.5\nmove 0 -1\nup\ndown -2.2 3.4\nup\n"
		+ "down 2.2 -0.5\nmove 1.9 -0.5\nmove 0 -0.5\nmove 0 2\nup\nwait 0.5\n";
	/// <summary>
	/// ToEat ends with a press of the decorate NextBtn at (2.6, -3.37), which the tests after it
	/// treat as leaving the game on level 5.
	/// </summary>
	const string ToEat = Menu + Dough + Bake + Cream + Decorate + "down 2.6 -3.37\nup\nwait 0.5\n";
	/// <summary>
	/// Bites makes ten separate presses, which the test at 373 matches with ten DepthMask(Clone)
	/// objects and ten EatSound lines.
	/// </summary>
	const string Bites = "wait 2\ndown 0 0\nup\ndown 0.5 1\nup\ndown -1 -1\nup\ndown -2 3\nup\ndown 1.5 -3\nup\n"
		+ "down 0 2\nup\ndown 1 0\nup\ndown -1 2\nup\ndown 0.3 -2\nup\ndown -0.5 0.5\nup\nwait 2\n";

	/// <summary>
	/// printed collects all console output of the current run, from Program.Start onward; Play
	/// replaces it, so Since and Count only see the current test.
	/// </summary>
	static StringWriter printed;

	/// <summary>A level's steps without the press of its NextBtn and the wait after it.</summary>
	static string BeforeNext(string steps) { return steps.Substring(0, steps.LastIndexOf("down")); }

	/// <summary>Starts the program afresh, as a new process would, and plays the commands.</summary>
	static string Play(string commands)
	{
		printed = new StringWriter();
		Console.SetOut(printed);
		// Clearing GameManager's non-public static instance by reflection lets Program.Start build
		// a new manager. Otherwise the static field would still hold the previous test's manager,
		// with its isAdReady, eatCount and cakeCheck.
		typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Program.Start();
		return More(commands);
	}

	static string More(string commands)
	{
		// Splitting on '\n' leaves an empty last entry when the commands end in a newline, so
		// Program.Command is also given "".
		foreach (string line in commands.Split('\n')) Program.Command(line);
		// The check runs on the whole output so far, so an exception printed during an earlier
		// call in the same test also fails here.
		Assert.DoesNotContain("Exception", printed.ToString());
		return printed.ToString();
	}

	static GameObject Any(string name) { return Engine.Objects.First(o => o.name == name); }

	static void AssertAt(string name, float x, float y)
	{
		Vector3 at = GameObject.Find(name).transform.position;
		// Assert.Equal with precision 2 rounds both values to two decimals, so an expected 2.146
		// matches 2.1455 but not 2.14; z is never checked.
		Assert.Equal(x, at.x, 2);
		Assert.Equal(y, at.y, 2);
	}

	static void AssertPrinted(string output, params string[] lines)
	{
		foreach (string line in lines) Assert.Contains(line, output);
	}

	/// <summary>
	/// If part was never printed, LastIndexOf gives -1 and Substring throws, which fails the test.
	/// </summary>
	static string Since(string part) { return printed.ToString().Substring(printed.ToString().LastIndexOf(part)); }

	/// <summary>
	/// Splitting on part gives one more piece than there are matches; for example, "a x a" split on
	/// "a" gives three pieces, so the count is 2.
	/// </summary>
	static int Count(string text, string part) { return text.Split(part).Length - 1; }

	static List<float> Sample(Func<float> value, int frames)
	{
		List<float> seen = new List<float>();
		// Each frame advances 0.02 s before reading the value, so 40 frames cover 0.8 s; each More
		// call also repeats the exception check.
		for (int i = 0; i < frames; i++)
		{
			More("wait 0.02");
			seen.Add(value());
		}
		return seen;
	}

	[Fact]
	public void MenuSlidesInPulsesAndLeadsToTheDough()
	{
		string output = Play("wait 1.2");
		AssertPrinted(output, "ads: chartboost shown", "ads: unity ads initialised", "BgSound: audio play",
			"BgParticls1: particles play", "BgParticls2: particles play", "CakeParticls: particles play", "CakeParticls1: particles play");
		AssertAt("Text", -1.1f, 3.49f);
		List<float> pulse = Sample(() => GameObject.Find("Text").transform.localScale.x, 40);
		// Over those 0.8 s the Text must pulse both above 1.04 and below 1.01 in scale, while both
		// buttons stay at 1.
		Assert.True(pulse.Max() > 1.04f && pulse.Min() < 1.01f);
		Assert.Equal(1, GameObject.Find("PlayBtn").transform.localScale.x, 2);
		Assert.Equal(1, GameObject.Find("MoreBtn").transform.localScale.x, 2);

		Assert.Contains("open url https://play.google.com/store/search?q=dorrivex&c=apps", More("down 0 -2.5\nup"));
		// The release at (0, -1) loads level 1 after more than 0.4 s but no later than 0.6 s.
		More("down 0 -1\nup\nwait 0.4");
		Assert.Equal(0, Application.loadedLevel);
		output = More("wait 0.2");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("BtnSound: audio play\nlevel 1 SceneOne loaded", output);
	}

	[Fact]
	public void AdTimerReadiesTheInterstitialOnceAfterAMinuteForTheNextButtons()
	{
		Play(Menu);
		Assert.False(GameManager.Instance.isAdReady);
		// After 60 more seconds on level 1, isAdReady is set, and the interstitial is initialised
		// only once across the whole Dough script.
		More("wait 60");
		Assert.True(GameManager.Instance.isAdReady);
		Assert.NotNull(GameObject.Find("BgSound"));
		string output = More(Dough);
		Assert.Equal(1, Count(output, "ads: admob interstitial initialised"));
		Assert.Contains("ads: admob interstitial shown\nlevel 2 SceneTwo loaded", output);
	}

	[Fact]
	public void EveryPressPlaysTheTapBurstWhereItWasPressed()
	{
		string output = Play("wait 0.5\ndown 1 2\nup");
		AssertAt("EatParticls", 1, 2);
		Assert.Contains("EatParticls: particles play", output);
		Assert.Equal(10, GameObject.Find("EatParticls").renderer.sortingOrder);
		output = More("wait 1.5\ndown 0 -1\nup\nwait 1\ndown -1 -1\nup");
		Assert.Equal(1, Application.loadedLevel);
		AssertAt("EatParticls", -1, -1);
		// The three bursts come from the releases at (1, 2), (0, -1) and (-1, -1).
		Assert.Equal(3, Count(output, "EatParticls: particles play"));
	}

	[Fact]
	public void DoughPoursEachIngredientThenMixes()
	{
		// BeforeNext stops before NextBtn, so level 1 can be checked after the mixing has ended.
		string output = Play(Menu + BeforeNext(Dough));
		AssertPrinted(output, "CornParticls: particles play", "SugarParticls: particles play", "BakingParticls: particles play",
			"FlourParticls: particles play", "MilkParticls: particles play", "FlourSound: audio play", "MilkSound: audio play",
			"EggSound: audio play", "Egg: sprite egg-3", "Mixer: sprite mixer1", "MixerSound: audio play", "EndSound: audio play",
			"EndParticls: particles play");
		foreach (string layer in new[] { "BowlCornFlour", "BowlBackigPwdr", "BowlFlour", "BowlEgg" })
			Assert.Equal(1, Any(layer).transform.localScale.x, 2);
		AssertAt("NextBtn", 2.48f, -2.95f);
		AssertAt("Mixer", 4.8f, 0.38f);
		Assert.True(Screen.showCursor);

		output = More("down 2.48 -2.95\nup\nwait 0.6");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Contains("BtnSound: audio play\nads: admob interstitial", output);
	}

	[Fact]
	public void AnIngredientReleasedOutsideTheBowlGoesBackAndPoursNothing()
	{
		// The release at (2, 2) is outside the bowl; within 0.5 s CornFlour is back at 2.146,
		// 0.38, its bowl layer keeps scale 0 and it keeps its Drag.
		string output = Play(Menu + "wait 1.5\ndown 2.15 0.38\nmove 2 -1\nmove 2 2\nup\nwait 0.5");
		AssertAt("CornFlour", 2.146f, 0.38f);
		Assert.DoesNotContain("CornParticls", output);
		Assert.Equal(0, GameObject.Find("BowlCornFlour").transform.localScale.x);
		Assert.NotNull(GameObject.Find("CornFlour").GetComponent<Drag>());
	}

	[Fact]
	public void MixerAndCreamBagPauseOutsideTheirBoxAndTheirClipsStillEnd()
	{
		Play(Menu + Pours + "down 1.29 0.31\nmove 0 -2\nwait 1\nup\nwait 0.3");
		tk2dSpriteAnimator mixing = GameObject.Find("MixingLayer").GetComponent<tk2dSpriteAnimator>();
		Assert.True(mixing.Paused);
		More("down 1.29 0.31\nmove 0 -2\nwait 1\nmove 2.5 0\nwait 1");
		Assert.True(mixing.Paused);
		Assert.Equal("mixer", GameObject.Find("Mixer").GetComponent<tk2dSprite>().spriteName);
		// NextBtn waits at x = 6 while the mix is unfinished; 1 s from the first press plus 1 s
		// and 1.1 s inside the box make 3.1 s, after which it comes to 2.48.
		AssertAt("NextBtn", 6, -2.95f);
		More("move 0 -2\nwait 1.1\nup\nwait 0.5");
		AssertAt("NextBtn", 2.48f, -2.95f);

		More("down 2.48 -2.95\nup\nwait 0.6\n" + Bake + "wait 1.5\ndown -2.38 1.21\nmove 0 0\nwait 1\nmove 2.5 0");
		tk2dSpriteAnimator cream = GameObject.Find("CakeCream").GetComponent<tk2dSpriteAnimator>();
		Assert.True(cream.Paused);
		// Leaving the box stops the cream particles and the filling sound as the last things
		// printed.
		Assert.EndsWith("CreamParticls: particles stop\nFillingSound: audio stop\n", printed.ToString());
		More("wait 1\nup\nwait 0.5\ndown -2.38 1.21\nmove 0 0\nwait 2.1\nup\nwait 0.5");
		AssertAt("NextBtn", 2.65f, -3);
	}

	[Fact]
	public void BakeOpensTheOvenTakesTheBowlCountsDownAndOpensAgain()
	{
		string output = Play(Menu + Dough + BeforeNext(Bake));
		AssertPrinted(output, "Oven: sprite oven-open", "Oven: sprite oven-close", "Oven_S: audio play", "TextMesh: text 9",
			"TextMesh: text 5", "Bowl: sprite after-oven", "Oven_S: audio stop", "EndSound: audio play", "EndParticls: particles play");
		AssertAt("Bowl", 0, -2);
		AssertAt("NextBtn", 2.58f, -3);
		output = More("down 2.58 -3\nup\nwait 0.6");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Contains("ads: chartboost shown\nlevel 3 SceneThree loaded", output);
	}

	[Fact]
	public void OvenButtonWaitsForTheBowlTheBowlGoesBackAndTheCountStopsAtOne()
	{
		string output = Play(Menu + Dough + "down -2.2 3.3\nup\nwait 1.5");
		Assert.DoesNotContain("oven-open", output);
		AssertAt("Indication", -1.38f, 1.15f);

		More("down -2.2 3.3\nup\nwait 0.3\ndown 0 -2\nmove 0 -2.2\nmove 2 -1\nup\nwait 0.5");
		AssertAt("Bowl", 0.044f, -2.332f);
		AssertAt("Indication2", -5.38f, 1.15f);
		// A bowl dropped at (2, -1) returns to (0.044, -2.332); the oven button keeps its
		// ONBtn_Func action.
		Assert.Equal("ONBtn_Func", GameObject.Find("ONBtn").GetComponent<tk2dButton>().ActionUp);

		output = More("down 0 -2.33\nmove 0.2 1.5\nup\nwait 0.5\ndown -2.2 3.3\nup\nwait 12");
		Assert.Equal("1", GameObject.Find("TextMesh").GetComponent<tk2dTextMesh>().text);
		// With 12 s to wait, the countdown's last printed value is 1, followed only by the oven
		// sound stopping.
		Assert.EndsWith("TextMesh: text 1\nOven_S: audio stop\n", output);
	}

	[Fact]
	public void CreamFillsTheCakeThenTheBagLeaves()
	{
		string output = Play(Menu + Dough + Bake + BeforeNext(Cream));
		AssertPrinted(output, "CreamParticls: particles play", "CreamParticls1: particles play", "FillingSound: audio play",
			"EndSound: audio play", "EndParticls: particles play");
		Assert.Equal(1, GameObject.Find("CakeCream").transform.localScale.x, 2);
		Assert.Null(GameObject.Find("CreamBag").GetComponent<Drag>());
		AssertAt("CreamBag", 5.043f, 1.672f);
		AssertAt("NextBtn", 2.65f, -3);
		output = More("down 2.65 -3\nup\nwait 0.6");
		Assert.Equal(4, Application.loadedLevel);
		// The regex's .* accepts any wording after "ads: admob interstitial".
		Assert.Matches("NxtSound: audio play\nads: admob interstitial .*\nlevel 4 SceneFour loaded", output);
	}

	[Fact]
	public void DecoratePlacesACakeAndADollPausesAndGoesOnWithTheCake()
	{
		string output = Play(Menu + Dough + Bake + Cream + Decorate);
		Transform cakes = GameObject.Find("CakesCollect").transform, dolls = GameObject.Find("DollsCollect").transform;
		Assert.Equal(1, cakes.childCount);
		Assert.Equal("Cake_1(Clone)", cakes.GetChild(0).gameObject.name);
		Assert.Equal("Doll_1(Clone)", dolls.GetChild(0).gameObject.name);
		AssertAt("Cake_1(Clone)", -0.231f, -1.504f);
		AssertAt("Doll_1(Clone)", -0.255f, 1.939f);
		Assert.Equal(0, GameObject.Find("Cake").transform.localScale.x);
		Assert.False(Any("CakePanel").activeInHierarchy);
		AssertPrinted(output, "ChangeSound: audio play", "D_ChangeSound: audio play", "EndSound: audio play", "EndParticls: particles play");
		AssertAt("NextBtn", 2.6f, -3.37f);

		// A second cake replaces the first, so CakesCollect still has one child, and the level's
		// EndSound is not printed again.
		More("down -2.2 2.2\nup\ndown 2.2 -2\nmove 1.9 -2\nmove 0 -1\nup");
		Assert.Equal(1, cakes.childCount);
		Assert.Equal("Cake_2(Clone)", cakes.GetChild(0).gameObject.name);
		Assert.Equal(1, Count(Since("level 4"), "EndSound: audio play"));

		// The pause button at (2.3, 4.4) brings the board in within 1.1 s (P_Bg scale 1, Panel at
		// x 200); the press at (1.5, 2.5) sends it back to scale 0 and x 9.
		More("down 2.3 4.4\nup\nwait 1.1");
		Assert.Equal(1, GameObject.Find("P_Bg").transform.localScale.x, 2);
		Assert.Equal(200, GameObject.Find("Panel").transform.localPosition.x);
		Assert.Contains("ads: unity ad shown", printed.ToString());
		More("down 1.5 2.5\nup\nwait 1.1");
		Assert.Equal(0, GameObject.Find("P_Bg").transform.localScale.x, 2);
		Assert.Equal(9, GameObject.Find("Panel").transform.localPosition.x);

		More("down 2.6 -3.37\nup\nwait 0.5");
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal("Cake_2(Clone)", GameObject.Find("CakesCollect").transform.GetChild(0).gameObject.name);
	}

	[Theory]
	[InlineData("-1.2 0", 0)]
	[InlineData("0 0", 3)]
	[InlineData("1.2 0", 4)]
	public void PauseBoardButtonsLoadTheirLevelAfterASecond(string button, int level)
	{
		// The release happens 0.9 s before level 4 is checked, and 0.2 s later the chosen level
		// has loaded. Each level was loaded once earlier in the run, so a count of 2 means one
		// reload.
		Play(Menu + Dough + Bake + Cream + "wait 0.5\ndown 2.3 4.4\nup\nwait 1.1\ndown " + button + "\nup\nwait 0.9");
		Assert.Equal(4, Application.loadedLevel);
		string output = More("wait 0.2");
		Assert.Equal(level, Application.loadedLevel);
		Assert.Equal(2, Count(output, "level " + level + " "));
		Assert.Contains("ads: chartboost shown", Since("Paused Fun"));
	}

	[Fact]
	public void ADecorationDroppedOutsideItsRectangleFallsAndIsGoneAfterASecond()
	{
		// The decoration is released at (0.5, 2), outside its rectangle; it gets gravity, is not
		// collected and is gone after 1.1 s.
		Play(Menu + Dough + Bake + Cream + "wait 0.5\ndown 2.2 -0.5\nmove 1.9 -0.5\nmove 0.5 -0.5\nmove 0.5 2\nup\nwait 0.5");
		GameObject dropped = GameObject.Find("Cake_1(Clone)");
		Assert.True(dropped.GetComponent<Rigidbody>().useGravity);
		Assert.Equal(0, GameObject.Find("CakesCollect").transform.childCount);
		Assert.False(GameManager.Instance.cakeCheck);
		More("wait 0.6");
		Assert.Null(GameObject.Find("Cake_1(Clone)"));
	}

	[Fact]
	public void EatLeavesBitesThenTheEndButtonsComeAndEatAgainKeepsTheCake()
	{
		string output = Play(ToEat + "wait 1");
		AssertAt("Text", 0.339f, -1.607f);
		output = More(Bites);
		Assert.Contains("WelldoneSound: audio play", output);
		AssertAt("MainObject", 0.85f, 2.7f);
		Assert.Equal(0.8f, GameObject.Find("MainObject").transform.localScale.x, 2);
		Assert.Equal(10, Engine.Objects.Count(o => o.name == "DepthMask(Clone)"));
		Assert.Equal(10, Count(output, "EatSound: audio play"));
		// The missing iTween shows the end buttons have finished moving to their asserted places.
		Assert.Null(GameObject.Find("HomeBtn").GetComponent<iTween>());
		AssertAt("HomeBtn", -0.95f, 4.29f);
		AssertAt("RateBtn", 1.97f, 4.24f);
		AssertAt("ReplayBtn", 0.47f, 4.27f);
		AssertAt("EatAgain", -2.38f, 3.8f);

		Assert.Contains("open url https://play.google.com/store/apps/details?id=com.dorrivex.princess.sweet.cake", More("down 1.97 4.24\nup"));
		// EatAgain reloads level 5 within 1.1 s, clears every bite mask and keeps Cake_1(Clone).
		output = More("wait 0.5\ndown -2.38 3.8\nup\nwait 1.1");
		Assert.Equal(2, Count(output, "level 5 SceneFive loaded"));
		Assert.Equal(0, Engine.Objects.Count(o => o.name == "DepthMask(Clone)"));
		Assert.NotNull(GameObject.Find("Cake_1(Clone)"));
	}

	[Theory]
	[InlineData("-0.95 4.29", 0)]
	[InlineData("0.47 4.27", 1)]
	public void HomeAndReplayDestroyTheCake(string button, int level)
	{
		Play(ToEat + Bites + "down " + button + "\nup\nwait 1.1");
		Assert.Equal(level, Application.loadedLevel);
		Assert.Null(GameObject.Find("MainObject"));
	}

	[Fact]
	public void APressOutsideTheEatingAreaCountsNoBite()
	{
		// Presses at (2.5, 0) and (0, -4) fall outside the eating area, so eatCount stays 0 and no
		// mask appears.
		Play(ToEat + "wait 2\ndown 2.5 0\nup\ndown 0 -4\nup");
		Assert.Equal(0, GameManager.Instance.eatCount);
		Assert.Null(GameObject.Find("DepthMask(Clone)"));
	}

	[Fact]
	public void AReplayReachesTheDecorateNextButtonAgain()
	{
		Play(ToEat + Bites + "down 0.47 4.27\nup\nwait 1.1\n" + Dough + Bake + Cream + Decorate);
		Assert.Equal(4, Application.loadedLevel);
		AssertAt("NextBtn", 2.6f, -3.37f);
	}

	[Theory]
	[InlineData("Cake", "up", "-0.5 -3", "-0.5 -0.5")]
	[InlineData("Cake", "left", "-1 -3.5", "-2 -3.5")]
	[InlineData("Cake", "right", "0 -3.5", "1 -3.5")]
	[InlineData("Doll", "up", "-0.5 -3", "-0.5 -0.5")]
	[InlineData("Doll", "left", "-1 -3.5", "-2 -3.5")]
	[InlineData("Doll", "right", "0 -3.5", "1 -3.5")]
	public void AnEntrySpawnsOnALongSwipeItsWayOnlyAndNotOnALaterPressElsewhere(string kind, string way, string shortMove, string longMove)
	{
		Play(Menu + Dough + Bake + Cream + "wait 0.5\n" + (kind == "Doll" ? "down -2.2 3.4\nup" : ""));
		GameObject entry = GameObject.Find(kind + "_Entry1");
		// The entry is moved to (-0.5, -3.5), its left flag is cleared and only the direction
		// under test is set. For "up", the short move is 0.5 and the long one is 3; for the sides,
		// 0.5 and 1.5.
		entry.transform.position = new Vector3(-0.5f, -3.5f, 0);
		Component drag = entry.GetComponent<CakesDrag>() ?? (Component)entry.GetComponent<DollDrag>();
		drag.GetType().GetField("left").SetValue(drag, false);
		drag.GetType().GetField(way).SetValue(drag, true);
		string copy = kind + "_1(Clone)";
		// A long swipe starting at (1, -1) and a short move from the entry spawn nothing.
		More("down 1 -1\nmove " + longMove + "\nup\ndown -0.5 -3.5\nmove " + shortMove);
		Assert.Null(GameObject.Find(copy));
		// Finishing the long move spawns one copy, and a later long swipe from (1, -1) adds no
		// second ChangeSound.
		More("move " + longMove + "\nup\ndown 1 -1\nmove " + longMove + "\nup");
		Assert.Equal(1, Count(Since("level 4"), "ChangeSound: audio play"));
		Assert.Equal(copy, GameObject.Find(kind + "sCollect").transform.GetChild(0).gameObject.name);
	}

	[Fact]
	public void EscapeHeldGoesBackOneLevelAPressFromDecorateToTheMenu()
	{
		Play(Menu + Dough + Bake + Cream);
		for (int level = 3; level >= 0; level--)
		{
			// Each round of two escape commands and 0.1 s steps one level down, from 4 through 3,
			// 2 and 1 to 0.
			More("key escape\nkey escape\nwait 0.1");
			Assert.Equal(level, Application.loadedLevel);
		}
	}

	[Fact]
	public void TheOvenHandSwingsAndTheDoughNextButtonBounces()
	{
		Play(Menu);
		List<float> scales = Sample(() => GameObject.Find("NextBtn").transform.localScale.x, 100);
		// Over 2 s the NextBtn must exceed 1.09 in scale, and in its second half drop below 1.01.
		Assert.True(scales.Max() > 1.09f && scales.Skip(50).Min() < 1.01f);
		More(Dough);
		// (z + 180) % 360 - 180 maps angles to -180 up to 180; for example, 345 becomes -15, so
		// the swing must reach ±14.9 but never pass 15.01.
		List<float> angles = Sample(() => (GameObject.Find("Indication").transform.eulerAngles.z + 180) % 360 - 180, 50);
		Assert.True(angles.Max() > 14.9f && angles.Min() < -14.9f && angles.All(a => Math.Abs(a) <= 15.01f));
	}
}
