/*
 * Plays the title scene as a player would and checks the intro, the hover highlight, the move into
 * the game scene with reset state, and the records window. Armed waits until titleLevel is 0 and
 * then one more frame, so later clicks reach a menu that accepts them. The tests check titleCursor
 * values such as 101, 103, 106 and 108 as the highlighted item moves.
 */
using UnityEngine;
using Xunit;

public class TitleTests : Play
{
	public TitleTests()
	{
		Engine.Load(Scenes.title);
	}

	static void Armed()
	{
		Until(() => Com.titleLevel == 0);
		Engine.Frame();
	}

	[Fact]
	public void FirstRunShowsZeroBestsAndArmsTheMenuAfterTheIntro()
	{
		Assert.Equal(0, Com.rcdScore);
		Assert.Equal(0, Com.rcdStreak);
		Wait(1.2f);
		Assert.True(Shown("TitleText") && Shown("Start"));
		Click(Named("Start"));
		// A click during the intro only sets the level to -1, and the menu arms about 0.4 seconds
		// later.
		Assert.Equal(-1, Com.titleLevel);
		Wait(0.4f);
		Assert.Equal(0, Com.titleLevel);
		Assert.Equal(101, Com.titleCursor);
		Assert.True(Named("Start").animation.isPlaying);
	}

	[Fact]
	public void HoveringMovesTheHighlightBetweenTheButtons()
	{
		Armed();
		Wait(0.3f);
		Hover(Named("Records"));
		Assert.Equal(103, Com.titleCursor);
		Assert.True(Named("Start").animation.isPlaying);
		Wait(0.3f);
		Hover(Named("Start"));
		Assert.Equal(101, Com.titleCursor);
		Assert.True(Named("Records").animation.isPlaying);
	}

	[Fact]
	public void StartLoadsTheGameSceneWithFreshState()
	{
		// These values are set in advance so the test can see that Start resets them to 15, 0, 0
		// and false.
		Com.score = 99;
		Com.hitPoint = 3;
		Com.pause = true;
		Armed();
		Click(Named("Start"));
		Assert.NotNull(Named("EntrySound(Clone)"));
		Assert.Null(Named("TitleBack"));
		Assert.False(Shown("TitleMenu"));
		Assert.True(Shown("ScreenMask"));
		// TitleManager still exists at 0.85 seconds and is gone by 0.9 seconds, after the game
		// scene takes over.
		Wait(0.85f);
		Assert.NotNull(Named("TitleManager"));
		Wait(0.05f);
		Assert.Null(Named("TitleManager"));
		Assert.NotNull(Named("StateManager"));
		Assert.Equal((15f, 0, 0, false), (Com.hitPoint, Com.score, Com.streak, Com.pause));
		Assert.NotNull(Named("EntrySound(Clone)"));
		Wait(4.2f);
		Assert.Null(Named("EntrySound(Clone)"));
	}

	[Fact]
	public void RecordsWindowShowsSavedBestsAndClosesBackToTheMenu()
	{
		ES2.Save(42, "doesn000.sav?tag=rcdScore");
		ES2.Save(7, "doesn000.sav?tag=rcdStreak");
		// The scene is reloaded after saving, so the title reads the stored bests.
		Engine.Load(Scenes.title);
		Armed();
		Click(Named("Records"));
		Assert.True(Shown("ResultScreen"));
		Assert.Equal(("0000042", "7"), (Text("BestScore"), Text("BestStreak")));
		Assert.True(Named("ResultScreen").GetComponent<AudioSource>().isPlaying);
		Wait(0.5f);
		Assert.Equal((10, 106), (Com.titleLevel, Com.titleCursor));
		Assert.NotNull(Named("DemoAnime(Clone)"));
		Wait(0.5f);
		Assert.Contains(Engine.objects, o => o.name.StartsWith("DemoPiece"));
		// Two hover frames are needed before the cursor reads 108, and hovering nothing returns it
		// to 106.
		Hover(Named("CloseButton"));
		Hover(Named("CloseButton"));
		Assert.Equal(108, Com.titleCursor);
		Hover(null);
		Assert.Equal(106, Com.titleCursor);
		Click(Named("CloseButton"));
		// Closing sets level 12 and removes the demo objects at once; after half a second the menu
		// is back at level 0 with the cursor at 103.
		Assert.Equal(12, Com.titleLevel);
		Assert.DoesNotContain(Engine.objects, o => o.name.StartsWith("Demo"));
		Wait(0.5f);
		Assert.False(Shown("ResultScreen"));
		Assert.Equal((0, 103), (Com.titleLevel, Com.titleCursor));
	}
}
