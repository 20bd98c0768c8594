// The game played through the example's scenes and commands: one test a job, then the rules the
// jobs rest on. The tests share the engine's one scene and clock, so they run one at a time.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// The engine's scene, clock and GameManager are static, so their values outlive a test; each test
/// starts with a load, which ends the last test's objects, or sets the shared value it relies on.
/// </summary>
public class GameTests
{
	// The sandwich in its turns: up to the leaves step, then from the spoon to the tomato.
	static readonly string[] BreadToLeaves = { "load 3", "tap BreadPacket", "tap BreadPacket2", "tap Toaster", "tap Bread1", "tap Stove", "tap Oil", "wait 4.1", "tap CheesePlate", "tap LeafPlate" };
	static readonly string[] SpoonToTomato = { "tap Spoon", "wait 9.1", "tap CucumberPlate", "tap KetchupBotle", "tap OnionPlate", "tap TomattooPlate" };

	/// <summary>
	/// xUnit builds a new instance for each test, so this holds only that test's lines.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
		Program.RegisterScenes();
	}

	/// <summary>
	/// A mistyped command only prints a line and fails nothing, so the asserts must catch it.
	/// </summary>
	static void Play(params string[] commands)
	{
		foreach (string command in commands) Program.Command(command);
	}

	int Count(string line)
	{
		// Counts non-overlapping matches anywhere in the text: "x a x" split on "x" gives three
		// pieces, so 2.
		return output.ToString().Split(line).Length - 1;
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	/// <summary>
	/// A name missing from the loaded scene makes this throw rather than fail an assert.
	/// </summary>
	static tk2dSprite Sprite(string name)
	{
		return Find(name).GetComponent<tk2dSprite>();
	}

	[Fact]
	public void EachLidTapCutsTheNextFruitAndTheSixthBringsTheReward()
	{
		string[] whole = { "Mangoes", "Apples", "Banana", "Grapes", "Peaches", "Strawberry" };
		string[] cut = { "MaCutt", "ApCutt", "BaCutt", "GrCutt", "PeCutt", "StCutt" };
		Play("load 1");
		for (int i = 0; i < 6; i++)
		{
			// Each tap is followed by a second of frames, 64 of them, before the checks.
			Play("tap Lid", "wait 1");
			Assert.Equal(1, Sprite(cut[i]).color.a);
			Assert.Equal(0, Sprite(whole[i]).color.a);
			if (i < 5) Assert.Equal(0.15f, Find(whole[i + 1]).transform.position.y);
			// Math.Min caps the expected handler at CuttFruit6, so after both the fifth and the
			// sixth cut the lid still names CuttFruit6.
			Assert.Equal("CuttFruit" + Math.Min(i + 2, 6), Find("Lid").GetComponent<tk2dButton>().ActionUp);
			Assert.Equal(i + 1, Count("sound VegCutt plays"));
			Assert.Equal(i == 5 ? 1 : 0, Count("particles Part2 play"));
		}
		Play("wait 1.5");
		Assert.Equal(3.5f, Find("NextButton").transform.position.x);
	}

	[Fact]
	public void TheShakeGoesFromMilkToFruitToBlendAndKeepsTheFruit()
	{
		Play("load 2", "tap MilkBox", "wait 6");
		Assert.Equal(1, GameManager.Instance.Shake);
		// StPlate is chosen first, so the later Maplate tap is expected to leave Maplate in place
		// and the choice at 3.
		Play("tap StPlate", "wait 0.5", "tap Maplate", "wait 3");
		Assert.Equal(2, GameManager.Instance.Shake);
		Assert.Equal(0, Find("Maplate").transform.position.x);
		Play("tap Blender", "wait 0.5");
		Assert.Equal(3, GameManager.Instance.Shake);
		Assert.Equal("StrawberryAnim", Find("FruitAdd").GetComponent<tk2dSpriteAnimator>().clip);
		Play("wait 5");
		Assert.Null(Find("FruitAdd").GetComponent<tk2dSpriteAnimator>().clip);
		Assert.Equal(1, Count("sound BlenderSound stops"));
		Assert.Equal(1, Count("particles Part1 play"));
		Assert.Equal(3.99f, Find("NextButton").transform.position.x);
		Assert.Equal(3, GameManager.Instance.SelectedShake);
	}

	[Fact]
	public void TheSandwichIsMadeInTurnAndTheStoveGoesOutAfterTheTomato()
	{
		Play(BreadToLeaves);
		Assert.Equal("default", Find("Fire").GetComponent<tk2dSpriteAnimator>().clip);
		Play("wait 1", "tap Bread1", "wait 1");
		// Vector3 has no Equals of its own, so this compares the three floats exactly.
		Assert.Equal(new Vector3(2.04549f, -0.728f, 0), Find("HandIndicator").transform.position);
		Play(SpoonToTomato);
		Assert.Equal("Patti", Sprite("Petty").spriteName);
		Play("tap Stove");
		Assert.Null(Find("Fire").GetComponent<tk2dSpriteAnimator>().clip);
		Assert.Equal(9, GameManager.Instance.GamePlay);
		Play("tap BreadPacket1", "tap Toaster", "tap Bread2", "wait 1");
		Assert.Equal("Top-Bread", Sprite("ToastTop").spriteName);
		Assert.Equal(12, GameManager.Instance.GamePlay);
		Assert.Equal(1, Count("particles Part1 play"));
		Assert.Equal(4.05f, Find("NextButton").transform.position.x);
	}

	[Fact]
	public void TheSpoonFollowsThePointerOnlyAfterTheLeavesStep()
	{
		// Before the leaves step no behaviour on the Spoon takes OnMouseDrag, so it stays at x 0,
		// where it starts.
		Play("load 3", "drag Spoon 2 -1.5");
		Assert.Equal(0, Find("Spoon").transform.position.x);
		// BreadToLeaves begins with load 3, so the scene is built anew before the second drag.
		Play(BreadToLeaves);
		Play("drag Spoon 2 -1.5");
		Assert.Equal(new Vector3(2, -1.5f, 0), Find("Spoon").transform.position);
	}

	[Fact]
	public void TheFourItemsOnTheTrayBringTheRewardOnce()
	{
		Play("load 4", "tap Shake", "tap Sand", "tap Salad", "wait 0.1");
		// The tray scene sets ads up, seen by the line Initialize prints; no reward comes with
		// three of the four items.
		Assert.Equal(1, Count("ads set up"));
		Assert.Equal(0, Count("particles Part1 play"));
		Play("tap Dates", "wait 2.1", "tap Shake", "wait 0.1");
		Assert.Equal(4, Find("TrayDates").GetComponent<Renderer>().sortingOrder);
		Assert.Equal(0, Find("Dates").GetComponent<Renderer>().sortingOrder);
		Assert.Equal(1, Count("particles Part1 play"));
		Assert.Equal(3.5f, Find("NextButton").transform.position.x);
	}

	[Fact]
	public void TheFinalScreenShowsAnAdOnceTheTrayHasSetAdsUpAndItsButtonsWork()
	{
		// isInitialized is static and outlives other tests, so it is reset to check that scene 5
		// shows no ad before scene 4 has run.
		Advertisement.isInitialized = false;
		Play("load 5");
		Assert.Equal(0, Count("ad shows"));
		Play("load 4", "load 5", "tap RateUs");
		Assert.Equal(1, Count("ad shows"));
		Assert.Equal(1, Count("opens https://play.google.com/store/apps/details?id=com.zaltavel.iftaar.party"));
		// The replay waits a second: after 58 frames (0.906 s) it is still in scene 5, and after 7
		// more (1.016 s) scene 1 has loaded.
		Play("tap RePlay", "wait 0.9");
		Assert.Equal(5, Application.loadedLevel);
		Play("wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Play("load 5", "tap Home", "wait 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(2, Count("sound ClickSound plays"));
	}

	[Fact]
	public void NextClicksThenLoadsTheNextSceneASecondLaterWithTheScenesAd()
	{
		for (int scene = 1; scene <= 4; scene++)
		{
			// Taking the counts before each round lets the asserts compare only what that round
			// adds.
			int chartboost = Count("Chartboost"), admob = Count("AdMob"), clicks = Count("sound ClickSound plays");
			Play("load " + scene, "tap NextButton", "wait 0.9");
			Assert.Equal(scene, Application.loadedLevel);
			Play("wait 0.1");
			Assert.Equal(scene + 1, Application.loadedLevel);
			Assert.Equal(clicks + 1, Count("sound ClickSound plays"));
			Assert.Equal(chartboost + (scene == 1 ? 1 : 0), Count("Chartboost"));
			Assert.Equal(admob + (scene == 3 ? 1 : 0), Count("AdMob"));
		}
	}

	[Fact]
	public void EscapeLoadsTheSceneBefore()
	{
		for (int scene = 1; scene <= 5; scene++)
		{
			// With no seconds, escape runs one frame; from scene 1 it lands in the empty scene 0.
			Play("load " + scene, "key escape");
			Assert.Equal(scene - 1, Application.loadedLevel);
		}
		// Seven frames still step back only once, as the key is pressed in the first frame alone.
		Play("load 3", "key escape 0.1");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void BlenderTapsOutOfTurnDoNothingButAnEarlyFruitIsKept()
	{
		Play("load 2", "tap Maplate", "tap Blender", "wait 2");
		Assert.Equal(1, GameManager.Instance.SelectedShake);
		Assert.Equal(0, Find("Maplate").transform.position.x);
		Assert.Equal(0, GameManager.Instance.Shake);
		Play("tap MilkBox", "wait 6", "tap Blender");
		Assert.Equal(1, GameManager.Instance.Shake);
		Assert.Equal(0, Count("sound BlenderSound plays"));
	}

	[Fact]
	public void SandwichStepsOutOfTurnLeaveTheCountersAsTheyWere()
	{
		// Every step is tapped out of order, then five seconds of frames run before the counters
		// are read.
		Play("load 3", "tap Bread1", "tap CheesePlate", "tap Oil", "tap Stove", "tap Spoon", "tap BreadPacket1", "tap Bread2", "tap Toaster", "tap BreadPacket2", "wait 5");
		Assert.Equal(0, GameManager.Instance.GamePlay);
		Assert.Equal(0, GameManager.Instance.PreGamePlay);
		Assert.Null(Find("Fire").GetComponent<tk2dSpriteAnimator>().clip);
		// Any line with "sound" in it, played or stopped, would count here.
		Assert.Equal(0, Count("sound"));
	}

	[Theory]
	[InlineData(1, "Tray-Glass-3", "Mango-Glass")]
	[InlineData(2, "Tray-Glass-2", "Banana-Glass")]
	[InlineData(3, "Tray-Glass-1", "Straberry-Glass")]
	public void TheTrayAndFinalGlassFollowTheChosenShake(int shake, string trayGlass, string finalGlass)
	{
		// GameManager outlives scene loads, so the choice set here is what scenes 4 and 5 read, as
		// if scene 2 had made it.
		GameManager.Instance.SelectedShake = shake;
		Play("load 4");
		Assert.Equal(trayGlass, Sprite("Shake").spriteName);
		Assert.Equal(trayGlass, Sprite("TrayGlass").spriteName);
		Play("load 5");
		Assert.Equal(finalGlass, Sprite("Glass").spriteName);
	}
}
