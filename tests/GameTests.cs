/*
 * Drives the game scene through whole rounds with simulated hovers, clicks and keys, and checks
 * score, time, streak, level, visuals and saved records through the shared Com state. The base
 * constructor clears the objects and the save file and seeds the random numbers, and this
 * constructor then loads the game scene. Round must run before Blocks or any use of put, because
 * it fetches the PutBlocks component and waits until the blocks can be clicked. GameOver builds on
 * Round to reach a knockout, and seeded tests rely on the seed for the layout a round deals.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	/// <summary>
	/// Null until Round runs; it is set on each call.
	/// </summary>
	PutBlocks put;

	public GameTests()
	{
		Engine.Load(Scenes.game);
	}

	/// <summary>Plays the intro; a level, when given, is set before the first round's blocks show.</summary>
	void Round(int level = -1, int seed = 1)
	{
		// Set before the intro deals, so each run draws the same random numbers; tests pass seed 2
		// or 1 to get a particular round.
		UnityEngine.Random.seed = seed;
		Until(() => Shown("GameCore"));
		put = Named("BlockController").GetComponent<PutBlocks>();
		// The default of -1 keeps the scene's own level; a given level is set after GameCore shows
		// but before the blocks appear.
		if (level >= 0)
			put.level = level;
		// Progress 3 is where the tests start clicking; the first round appears at progress 2.
		Until(() => Com.progress == 3);
	}

	GameObject[] Blocks()
	{
		// Only the first sequence entries belong to this round; with a sequence of 3, the result
		// holds three blocks in the order they must be clicked.
		return put.blocks.Take(put.sequence).ToArray();
	}

	void GameOver()
	{
		Round();
		// With one point left, clicking the second block first is a miss, and the thrown blocks
		// drain the rest.
		Com.hitPoint = 1;
		Click(Blocks()[1]);
		Until(() => Com.knockOut);
	}

	[Fact]
	public void IntroShowsItsTextsStartsTheMusicAndThenTheFirstRound()
	{
		// The waits add up to 0.7, 1.7, 2.1 and 2.55 seconds: Ready and then Go, the music, and
		// finally GameCore.
		Wait(0.7f);
		Assert.True(Shown("ScoreCaption") && Shown("StreakCaption") && Shown("Ready"));
		Wait(1.0f);
		Assert.True(Shown("Go"));
		Assert.False(Shown("Ready"));
		Wait(0.4f);
		Assert.True(Camera.main.GetComponent<AudioSource>().isPlaying);
		Assert.False(Shown("GameCore"));
		Wait(0.45f);
		Assert.True(Shown("GameCore"));
		Assert.Equal((2, 3), (Com.progress, Com.remains));
	}

	[Fact]
	public void BlocksClickedInTheOrderShownScoreRestoreAndRaiseLevelAndStreak()
	{
		Round();
		var blocks = Blocks();
		Assert.Equal(3, blocks.Length);
		for (int i = 0; i < 3; i++)
		{
			// The component name comes from the index, so i = 0 looks up "BlockNumber01" in the
			// game assembly.
			Assert.NotNull(blocks[i].GetComponent(Type.GetType("BlockNumber0" + (i + 1) + ", Assembly-CSharp")));
			// order1 holds 1-based slot numbers, hence the minus one; each block stands one unit
			// above its slot.
			var slot = put.posTable[put.order1[i] - 1].position;
			Assert.Equal((slot.x, slot.y + 1, slot.z), (blocks[i].transform.position.x, blocks[i].transform.position.y, blocks[i].transform.position.z));
		}
		Hover(blocks[0]);
		Assert.True(blocks[0].GetComponent<DisplayCursor>().cursor.activeSelf);
		// 14.5 makes the restore visible: one hit gives 14.8, and three hits stop at 15 instead of
		// 15.4.
		Com.hitPoint = 14.5f;
		Click(blocks[0]);
		Assert.Equal((100, 14.8f), (Com.score, Com.hitPoint));
		Assert.True(Shown("BlockController") && Named("BlockController").GetComponent<AudioSource>().isPlaying);
		Click(blocks[1]);
		Click(blocks[2]);
		Assert.Equal((600, 15f), (Com.score, Com.hitPoint));
		Until(() => Com.remains == 0 || put.level == 1);
		Engine.Frame();
		// Progress 0 and 1 both map to 0, so either phase right after the round passes.
		Assert.Equal((1, 1, 0), (put.level, Com.streak, Com.progress == 0 || Com.progress == 1 ? 0 : Com.progress));
		// Destroyed Unity objects convert to false, so this checks that every block is gone.
		Assert.All(blocks, b => Assert.False(b));
	}

	[Fact]
	public void MissAndTimeoutThrowTheRemainingBlocksAtThePlayer()
	{
		// Level 12 and streak 4 let the test see that the miss clears the streak but keeps the
		// level.
		Round(12, 2);
		Com.streak = 4;
		var blocks = Blocks();
		Click(blocks[1]);
		Assert.False(Com.exactitude);
		Engine.Frame();
		Assert.Equal("Alert", blocks[2].GetComponent<Renderer>().material.mainTexture.name);
		Assert.False(blocks[2].GetComponent<DisplayCursor>().cursor);
		float z = blocks[0].transform.position.z;
		Until(() => !blocks[0]);
		Engine.Frame();
		// Expected 13.2 after the first block lands and 10.8 after all of them, checked to three
		// decimals.
		Assert.Equal(15 - 1.2f * 1.5f, Com.hitPoint, 3);
		Assert.True(Named("DamageEffect(Clone)"));
		Assert.True(blocks[1].GetComponent<MovePod>().enabled);
		Until(() => Com.remains == 0);
		Assert.Equal(15 - 1.2f * 3.5f, Com.hitPoint, 3);
		Engine.Frame();
		Assert.Equal(0, Com.streak);
		Assert.Equal(12, put.level);
		Until(() => Com.progress == 3);
		// The waits total 10.9 seconds after progress 3 before exactitude turns true, and it is
		// false again 0.2 seconds later.
		Wait(2.5f);
		Assert.Null(Named("DamageEffect(Clone)"));
		Wait(8.4f);
		Assert.True(Com.exactitude);
		Wait(0.2f);
		Assert.False(Com.exactitude);
	}

	[Fact]
	public void BarsScoreAndStreakShowTheStateAndTheDeviceGlowsWhileAnswering()
	{
		Round();
		Com.hitPoint = 7;
		Com.score = 42;
		Com.streak = 3;
		// Reads the time bar once per frame over 60 frames to catch it shrinking from five bars to
		// four.
		var bars = Enumerable.Range(0, 60).Select(i => { Engine.Frame(); return Text("TimeBar"); }).ToArray();
		// The score is padded to seven digits, so 42 shows as "0000042".
		Assert.Equal(("|||||", "0000042", "3"), (Text("BlinkBar"), Text("Score"), Text("Streak")));
		Assert.Contains("||||", bars);
		Assert.Contains("|||||", bars);
		Assert.All(bars, b => Assert.True(b.Length <= 5));
		// The device shows DeviceGlow2 while answering and DeviceGlow1 once progress is back at 2.
		Assert.Equal("DeviceGlow2", Named("Device").GetComponent<Renderer>().material.mainTexture.name);
		foreach (var b in Blocks())
			Click(b);
		Until(() => Com.progress == 2);
		Assert.Equal("DeviceGlow1", Named("Device").GetComponent<Renderer>().material.mainTexture.name);
	}

	[Fact]
	public void TimeBlockRestoresTimeShowsItsTextAndLowersRemainsOnce()
	{
		// Level 18 with seed 1 makes the third block a Block03 clone.
		Round(18, 1);
		var blocks = Blocks();
		Assert.Equal("Block03(Clone)", blocks[2].name);
		Click(blocks[0]);
		Click(blocks[1]);
		Com.hitPoint = 5;
		Until(() => Com.remains == 1);
		var body = Named("Block03Body");
		// The click goes to the child body, not the block root, and it raises 5 to 8.
		Click(body);
		Assert.Equal(8, Com.hitPoint);
		Wait(0.35f);
		Assert.True(Shown("TimeRestored"));
		// The body is gone at once, while the block itself stays for about 3 more seconds.
		Assert.False(body);
		Assert.True(blocks[2]);
		Assert.Equal(19, put.level);
		Wait(3);
		Assert.False(blocks[2]);
	}

	[Fact]
	public void EscapePausesAndResumesPlay()
	{
		Round();
		Key("escape");
		Assert.True(Com.pause);
		Engine.Frame();
		// Read after one paused frame; a second of pause must leave it unchanged and ignore the
		// click.
		float left = put.timeLimit;
		Assert.True(Shown("PauseText"));
		Assert.False(Named("Main Camera").GetComponent<CameraEffect>().enabled);
		Assert.False(Camera.main.GetComponent<AudioSource>().isPlaying);
		Hover(Blocks()[0]);
		Click(Blocks()[0]);
		Wait(1);
		Assert.Equal((left, 0), (put.timeLimit, Com.answer));
		Assert.False(Blocks()[0].GetComponent<DisplayCursor>().cursor.activeSelf);
		Key("escape");
		Engine.Frame();
		Assert.False(Com.pause);
		Assert.False(Shown("PauseText"));
		Assert.True(Named("Main Camera").GetComponent<CameraEffect>().enabled);
		Assert.True(Camera.main.GetComponent<AudioSource>().isPlaying);
		Assert.True(put.timeLimit < left);
		Assert.True(Blocks()[0].GetComponent<DisplayCursor>().cursor.activeSelf);
	}

	[Fact]
	public void TimeAtZeroEndsTheGameAndSavesANewBest()
	{
		Round();
		// One hit scores 100 and the miss keeps the streak at 0, so the saved bests must be 100
		// and 0.
		Click(Blocks()[0]);
		Com.hitPoint = 1;
		Click(Blocks()[2]);
		Until(() => Com.hitPoint <= 0);
		Engine.Frame();
		// BlockController is removed as soon as time runs out, and the knockout follows later.
		Assert.Null(Named("BlockController"));
		Assert.False(Camera.main.GetComponent<AudioSource>().isPlaying);
		Assert.False(Com.knockOut);
		Until(() => Com.knockOut);
		Engine.Frame();
		Assert.True(Shown("DeviceMask"));
		Until(() => Shown("NewScoreRecord"));
		Assert.True(Shown("GameOver"));
		// Loading the title is expected to read the saved bests back into Com.
		Engine.Load(Scenes.title);
		Assert.Equal((100, 0), (Com.rcdScore, Com.rcdStreak));
	}

	[Fact]
	public void AfterGameOverAClickAnywhereRestarts()
	{
		GameOver();
		Until(() => Shown("RetryPrompt"));
		var old = Named("StateManager");
		// Passing null clicks on nothing, which stands for a click anywhere.
		Click(null);
		Assert.True(Named("EntrySound(Clone)"));
		Assert.True(Shown("FadeMask") && Named("FadeMask").animation.isPlaying);
		// The old StateManager still exists at 0.85 seconds and is replaced by 0.95 seconds.
		Wait(0.85f);
		Assert.True(old);
		Wait(0.1f);
		Assert.False(old);
		Assert.NotNull(Named("StateManager"));
		Assert.False(Com.knockOut);
	}

	[Fact]
	public void FrameCounterAndSceneryFollowTheirTargets()
	{
		Wait(2.1f);
		// The expected text matches a 60-frame-per-second step.
		Assert.Equal("16.7ms 60.00FPS", Named("FPS Display").guiText.text);
		Named("FPS").GetComponent<XftFpsDisplay>().enabled = false;
		Assert.Null(Named("FPS Display"));
		var camera = Named("Main Camera").transform.position;
		Assert.True(camera.z > -12 && camera.z < -10);
		var facer = Named("Facer").transform;
		var target = Named("PodTarget").transform;
		var d = target.position - facer.position;
		// Equal y/z slopes show that Facer points along the line to PodTarget.
		Assert.Equal(d.y / d.z, facer.forward.y / facer.forward.z, 3);
		Assert.True(facer.forward.z < 0);
		var follower = Named("PodFollower").transform.position;
		Assert.Equal((0f, 0f), (follower.y, follower.z));
		Assert.Equal(target.position.z, Named("Counter1").transform.position.z, 1);
		Round();
		Click(Blocks()[1]);
		Until(() => Com.disposal);
		Wait(0.5f);
		Assert.NotEqual(0, Named("PodFollower").transform.position.z);
		Assert.Equal(target.position.x, Named("Counter").transform.position.x, 1);

		Engine.Load(Scenes.title);
		// Star1 must sit at -60 on at least one of 30 frames and elsewhere on another.
		var xs = Enumerable.Range(0, 30).Select(i => { Engine.Frame(); return Named("Star1").transform.position.x; }).ToArray();
		Assert.Contains(-60, xs);
		Assert.Contains(xs, x => x != -60);
	}

	[Fact]
	public void ShuffledOrderStaysAPermutationOfTheTwelveSlots()
	{
		Round();
		for (int i = 0; i < 100; i++)
		{
			put.ChangeOrder();
			// Sorting must give exactly 1..12, so no slot is lost or repeated after any of the 100
			// shuffles.
			Assert.Equal(Enumerable.Range(1, 12), put.order1.OrderBy(n => n));
		}
	}

	[Fact]
	public void ClearedRoundsEarnTheBonusAndMissesAboveLevel18FallBackToAMultipleOf12()
	{
		Round(23, 2);
		Com.streak = 12;
		foreach (var b in Blocks())
			Click(b);
		Until(() => put.level == 24);
		// Clearing level 23 with a streak of 12 gives streak 13 and adds a bonus of 4000 to the
		// 600 earned from the hits.
		Assert.Equal((13, 4000, 4000 + 600), (Com.streak, put.bonusPoint, Com.score));
		Assert.InRange(put.sequence, 5, 7);
		// A miss at 19 falls back to 12, while a miss at 18 stays at 18.
		foreach (var (level, fallsTo) in new[] { (19, 12), (18, 18) })
		{
			Until(() => Com.progress == 3);
			put.level = level;
			Click(Blocks()[1]);
			Until(() => Com.remains == 0);
			Engine.Frame();
			Assert.Equal((fallsTo, 0), (put.level, Com.streak));
		}
	}

	[Theory]
	[InlineData(100, 2, "NewRecords", 100, 2)]
	[InlineData(100, 1, "NewScoreRecord", 100, 0)]
	[InlineData(50, 2, "NewStreakRecord", 0, 2)]
	[InlineData(50, 1, "Result", 0, 0)]
	public void RecordScoreSavesEachNewBestAndATieIsNone(int score, int streak, string shown, int savedScore, int savedStreak)
	{
		Round();
		(Com.rcdScore, Com.rcdStreak, Com.score, Com.streak) = (50, 1, score, streak);
		Engine.Frame();
		Named("StateManager").GetComponent<StateManager>().RecordScore();
		Assert.True(Shown(shown));
		// Unsaved tags count as 0, because the constructor deleted the save file.
		Assert.Equal(savedScore, ES2.Exists("doesn000.sav?tag=rcdScore") ? ES2.Load<int>("doesn000.sav?tag=rcdScore") : 0);
		Assert.Equal(savedStreak, ES2.Exists("doesn000.sav?tag=rcdStreak") ? ES2.Load<int>("doesn000.sav?tag=rcdStreak") : 0);
	}
}
