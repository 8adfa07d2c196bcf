/*
 * Builds the title scene and the game scene in code and registers each builder with Engine under
 * its scene name, so that Engine.Load, and Application.LoadLevel through it, rebuild a scene from
 * scratch each time. A builder makes objects with Make, adds scripts and fills their public
 * fields, and gives objects named clips through Clip, whose events call script methods by name.
 * Templates that are copied later go through Prefab and become assets. Everything is made while
 * Engine is loading, so nothing wakes until Load activates the new root objects after the builder
 * returns.
 */
using System;
using UnityEngine;

/// <summary>
/// The game's two scenes, built in code as the engine would load them: each script on its object
/// with its fields wired, prefabs kept as assets, and the clips whose events the scripts expect.
/// Art is blank: names, positions and texts only.
/// </summary>
public static class Scenes
{
	public const string title = "title", game = "scene131121a";

	/// <summary>
	/// Stores the builders, not built scenes; it must run before the first Engine.Load, which looks
	/// the name up in Engine.scenes and throws when it is missing.
	/// </summary>
	public static void Register()
	{
		Engine.scenes[title] = Title;
		Engine.scenes[game] = Game;
	}

	static void Title()
	{
		var manager = Make("TitleManager");
		var tm = manager.AddComponent<TitleManager>();
		// Being auto, TitleIntro becomes the default clip and plays when the manager wakes; its
		// events reach the manager's scripts at 0.5, 1 and 1.5 s.
		Clip(manager, "TitleIntro", 1.5f, false, true, ("ActivateTitleText", 0.5f), ("ActivateTitleMenu", 1f), ("ActivateMenuButton", 1.5f));
		var back = Make("TitleBack", 0, 0, 5);
		back.AddComponent<ExplosionEffect>();
		tm.titleBackExploder = back.AddComponent<ExplodeTitleBack>();
		// Switched off so its Start and Update wait until it is enabled; Awake still runs when the
		// scene wakes.
		tm.titleBackExploder.enabled = false;
		tm.titleText = Text("TitleText", "TITLE", 0, 3, null, false);
		tm.titleMenu = Make("TitleMenu", 0, 0, 0, null, false);
		Button<TitleMenuButton1>("Start", "START", 0, tm.titleMenu).titleMenu = tm.titleMenu;
		Button<TitleMenuButton2>("Records", "RECORDS", -1, tm.titleMenu);
		tm.screenMask = Make("ScreenMask", 0, 0, -1, null, false);
		tm.entrySound = EntrySound();

		var screen = tm.resultScreen = Make("ResultScreen", 0, 0, -2, null, false);
		var window = screen.AddComponent<AnimateResultWindow>();
		window.resultScreen = screen;
		// Event names are sent as messages, so they must match the script's method names exactly,
		// spelling included.
		Clip(screen, "OpenResultWindow", 0.5f, false, false, ("EnableResutWindow", 0.5f));
		Clip(screen, "CloseResultWindow", 0.5f, false, false, ("DisbleResutWindow", 0.5f));
		screen.AddComponent<AudioSource>();
		window.openSF = new AudioClip { name = "OpenWindow" };
		window.closeSF = new AudioClip { name = "CloseWindow" };
		window.closeButton = Button<CloseButton>("CloseButton", "CLOSE", -3, screen).gameObject;
		Text("BestScore", "", 1, 1, screen).AddComponent<GetRcdScore>();
		Text("BestStreak", "", 1, 0, screen).AddComponent<GetRcdStreak>();
		var demo = Make("DemoAnime", 0, 2, -2);
		var controller = demo.AddComponent<DemoAnimeController>();
		controller.demoAnime1 = DemoPiece("DemoPiece1");
		controller.demoAnime2 = DemoPiece("DemoPiece2");
		Clip(demo, "DemoAnimeOrder1", 2, true, false, ("ActivateDemoAnime1", 0.25f), ("ActivateDemoAnime2", 1.25f));
		Clip(demo, "DemoAnimeOrder2", 2, true, false, ("ActivateDemoAnime2", 0.25f), ("ActivateDemoAnime1", 1.25f));
		// The demo was built as a live object, but Prefab pulls it and its children out of
		// Engine.objects before Load wakes the new roots, so it never runs in place and serves
		// only as a template.
		window.demoAnime = Prefab(demo);

		for (int i = 1; i <= 3; i++)
			Make("Star" + i, 0, 0, 10).AddComponent<TwinkleStars>();
		Make("FPS").AddComponent<XftFpsDisplay>();
	}

	static void Game()
	{
		var manager = Make("StateManager");
		var sm = manager.AddComponent<StateManager>();
		// IntroManager is added first and becomes the default, but HpBlink, added below as auto,
		// takes over as default and is the clip that plays on waking; the intro plays only when
		// asked for by name.
		Clip(manager, "IntroManager", 2, false, false, ("EnableTSC", 0.2f), ("EnableTST", 0.4f), ("EnableTRD", 0.6f), ("EnableTGS", 1.6f), ("StartBGM", 2));
		Clip(manager, "OutroManager", 1.5f, false, false, ("EnableTGO", 0.5f), ("RecordScore", 1.5f));
		Clip(manager, "HpBlink", 0.5f, true, true, ("RiseHpBlink", 0.25f));
		sm.tSC = Text("ScoreCaption", "SCORE", -4, 5, null, false);
		sm.tST = Text("StreakCaption", "STREAK", 3, 5, null, false);
		sm.tRD = Brief(Text("Ready", "READY", 0, 2, null, false), 1);
		sm.tGS = Brief(Text("Go", "GO!", 0, 2, null, false), 0.5f);
		sm.tGO = Text("GameOver", "GAME OVER", 0, 3, null, false);
		sm.tGR = Text("Result", "NO NEW RECORD", 0, 2, null, false);
		sm.tRC = Text("NewRecords", "NEW BEST SCORE AND STREAK!", 0, 2, null, false);
		sm.tRC2 = Text("NewScoreRecord", "NEW BEST SCORE!", 0, 2, null, false);
		sm.tRC3 = Text("NewStreakRecord", "NEW BEST STREAK!", 0, 2, null, false);
		sm.hpDisplay = Text("TimeBar", "", -4, 6);
		sm.hpBlink = Text("BlinkBar", "", -4, 6.1f);
		sm.scoreDisplay = Text("Score", "", -4, 4.5f);
		sm.streakDisplay = Text("Streak", "", 3, 4.5f);
		var effect = Make("DamageEffect");
		effect.AddComponent<EffectDestroyer>();
		sm.damageEffect = Prefab(effect);

		// GameCore starts inactive, so the block controller and the twelve slots under it count as
		// inactive too, and PutBlocks gets no Start or Update until GameCore is activated.
		var core = sm.gameCore = Make("GameCore", 0, 0, 0, null, false);
		var controller = Make("BlockController", 0, 0, 0, core);
		controller.AddComponent<AudioSource>();
		var put = controller.AddComponent<PutBlocks>();
		put.posTable = new Transform[12];
		// Lays the slots out four across and three up, 2 apart: i = 0 gives (-3, 0), i = 5 gives
		// (-1, 2) and i = 11 gives (3, 4).
		for (int i = 0; i < 12; i++)
			put.posTable[i] = Make("Slot" + (i + 1), 2 * (i % 4) - 3, 2 * (i / 4), 0, core).transform;
		put.order1 = new int[12];
		put.blocks = new GameObject[12];
		put.blockVars = new string[12];
		var alert = new Texture { name = "Alert" };
		put.block01 = Prefab(Block("Block01", false, alert, 1.5f, 0.5f, 200));
		put.block02 = Prefab(Block("Block02", true, alert, 1, 0.3f, 100));
		put.block03 = Prefab(TimeBlock(alert));
		put.impactA = new AudioClip { name = "ImpactA" };
		put.impactB = new AudioClip { name = "ImpactB" };

		var target = Make("PodTarget", 0, 1, -4.2f).transform;
		Make("PodTargetGoal", 0, 0, -5);
		var camera = Make("Main Camera", 0, 1.5f, -12);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		var pause = camera.AddComponent<PauseCamera>();
		pause.textPause = Text("PauseText", "PAUSE", 0, 2, null, false);
		pause.camFX = camera.AddComponent<CameraEffect>();
		camera.AddComponent<CorrectCamera>().posGoal = new Vector3(0, 1, -10);
		var device = Make("Device", 0, -3, 0);
		var glow = device.AddComponent<DeviceGlow>();
		glow.deviceGlow1 = device.AddComponent<Renderer>().material.mainTexture = new Texture { name = "DeviceGlow1" };
		glow.deviceGlow2 = new Texture { name = "DeviceGlow2" };
		device.AddComponent<DeviceFall>().deviceMask = Make("DeviceMask", 0, -3, -1, null, false);
		Clip(device, "DeviceFall", 1, false, false);
		// The prompt is a child of the GAME OVER text, so it stays hidden and its WaitRetrial idle
		// until that text is activated.
		var prompt = Text("RetryPrompt", "CLICK TO RETRY", 0, 1, sm.tGO);
		var retry = prompt.AddComponent<WaitRetrial>();
		retry.entrySound = EntrySound();
		retry.fadeMask = Make("FadeMask", 0, 0, -1, null, false);
		Clip(retry.fadeMask, "TScreenFadeOut", 0.9f, false, false);
		Clip(prompt, "RetryBlink", 1, true, false);
		Make("PodFollower").AddComponent<MovePodTarget>().target = target;
		Make("Counter").AddComponent<TargetCounter>().target = target;
		Make("Counter1").AddComponent<TargetCounter1>().target = target;
		Make("Facer", 0, 0, 2).AddComponent<FaceTarget>().target = target;
		Make("FPS").AddComponent<XftFpsDisplay>();
	}

	/// <summary>A plain or special block: clicker, cursor, destroyer and an explosion child whose clip fires ExplodeBlock.</summary>
	static GameObject Block(string name, bool thrownByPod, Texture alert, float damage, float restore, int points)
	{
		var block = Make(name);
		block.AddComponent<Renderer>().material.mainTexture = new Texture { name = name };
		// Make takes world positions, not offsets from the parent, so this cursor sits at z -0.5
		// only because the block template is made at the origin.
		block.AddComponent<DisplayCursor>().cursor = Make("Cursor", 0, 0, -0.5f, block, false);
		block.AddComponent<BlockDestroyer>();
		var explosion = Explosion(block);
		explosion.AddComponent<BlockExploder>();
		// The clicker is held as dynamic so that Wire can set the same-named fields on either
		// class at run time; the cast to Component gives both branches of the conditional one
		// type.
		dynamic clicker = thrownByPod ? (Component)block.AddComponent<BlockClicker>() : block.AddComponent<BlockClicker1>();
		if (thrownByPod)
		{
			clicker.podMove = block.AddComponent<MovePod>();
			clicker.podMove.enabled = false;
		}
		Wire(clicker, explosion, alert, damage, restore, points);
		return block;
	}

	/// <summary>
	/// The time-restoring block: the same block as a body, removed at the explosion, and the rest
	/// with its text 3 s later, or at once when the body is thrown.
	/// </summary>
	static GameObject TimeBlock(Texture alert)
	{
		var block = Make("Block03");
		block.AddComponent<HPBlockDestroter>();
		var body = Make("Block03Body", 0, 0, 0, block);
		body.AddComponent<Renderer>().material.mainTexture = new Texture { name = "Block03" };
		body.AddComponent<DisplayCursor>().cursor = Make("Cursor", 0, 0, -0.5f, body, false);
		body.AddComponent<BlockDestroyer>();
		var explosion = Explosion(body);
		// The explosion is told which body to act on; it is a child of the body, which is itself a
		// child of Block03.
		explosion.AddComponent<ExplodeBlockHP>().block03 = body;
		var info = explosion.AddComponent<InfoReHP>();
		// The TIME + text hangs under the outer block, not the body, so killing the body does not
		// take it along; Brief hides it 1 s after it shows.
		info.tRH = Brief(Text("TimeRestored", "TIME +", 0, 1, block, false), 1);
		info.hpBlock = block;
		Wire(body.AddComponent<BlockClicker1>(), explosion, alert, 1, 3, 50);
		return block;
	}

	/// <summary>
	/// Fills twelve-entry tables, one entry per slot. Damage and restoration are the same at every
	/// index, while points grow with the index: 100 base points give 100 at index 0 and 1200 at
	/// index 11.
	/// </summary>
	static void Wire(dynamic clicker, GameObject explosion, Texture alert, float damage, float restore, int points)
	{
		clicker.explotion = explosion;
		clicker.alertTexture = alert;
		clicker.damageRatio = new float[12];
		clicker.restoration = new float[12];
		clicker.point = new int[12];
		for (int i = 0; i < 12; i++)
		{
			clicker.damageRatio[i] = damage;
			clicker.restoration[i] = restore;
			clicker.point[i] = points * (i + 1);
		}
	}

	static GameObject Explosion(GameObject block)
	{
		var explosion = Make("Explosion", 0, 0, 0, block, false);
		explosion.AddComponent<ExplosionEffect>();
		// The explosion starts inactive, so its auto clip starts only on activation. The
		// ExplodeBlock event at time 0 then fires on the first frame the clip advances, and
		// SendMessage delivers it to the explosion's own scripts.
		Clip(explosion, "Explode", 0.3f, false, true, ("ExplodeBlock", 0));
		return explosion;
	}

	static GameObject EntrySound()
	{
		var sound = Make("EntrySound");
		sound.AddComponent<PlayEntrySound>();
		// Being an asset, the template never wakes, but each copy plays on activation because the
		// copied source keeps playOnAwake.
		sound.AddComponent<AudioSource>().playOnAwake = true;
		return Prefab(sound);
	}

	static GameObject DemoPiece(string name)
	{
		var piece = Make(name, 0, 2, -2.5f);
		piece.AddComponent<DemoAnimeDestroyer>();
		Clip(piece, "DemoPiece", 1, false, true);
		return Prefab(piece);
	}

	static T Button<T>(string name, string text, float y, GameObject parent) where T : MonoBehaviour
	{
		var button = Text(name, text, 0, y, parent);
		Clip(button, "TMBMouseEnter", 0.2f, false, false);
		Clip(button, "TMBMouseExit", 0.2f, false, false);
		button.AddComponent<AudioSource>();
		return button.AddComponent<T>();
	}

	/// <summary>A text that hides itself at its clip's end.</summary>
	static GameObject Brief(GameObject text, float length)
	{
		text.AddComponent<DisableSelf>();
		// The Disable event sits at exactly the clip length; Advance still fires it on the frame
		// the clip ends, because an ending clip fires every event from its last time onward.
		Clip(text, "Show", length, false, true, ("Disable", length));
		return text;
	}

	static GameObject Text(string name, string text, float x, float y, GameObject parent = null, bool active = true)
	{
		var go = Make(name, x, y, 0, parent, active);
		go.AddComponent<TextMesh>().text = text;
		return go;
	}

	/// <summary>Adds a clip to the object's Animation; the first clip is its default one.</summary>
	static void Clip(GameObject go, string name, float length, bool loop, bool auto, params (string function, float time)[] events)
	{
		var animation = go.animation ?? go.AddComponent<Animation>();
		var clip = new AnimationClip { length = length, wrapMode = loop ? WrapMode.Loop : WrapMode.Default };
		foreach (var e in events)
			clip.AddEvent(new AnimationEvent { functionName = e.function, time = e.time });
		animation.AddClip(clip, name);
		// An auto clip always takes the default; otherwise only the first clip becomes it, so a
		// later auto clip overrides an earlier default.
		if (auto || animation.clip == null)
			animation.clip = clip;
		// OR-ed in, so once any auto clip has been added, the object plays its default on waking
		// even if later clips are not auto.
		animation.playAutomatically |= auto;
	}

	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.transform.position = new Vector3(x, y, z);
		// A new object is already active, so SetActive(true) does nothing and SetActive(false)
		// only clears the flag; waking is left to Engine.Load.
		go.SetActive(active);
		return go;
	}

	static GameObject Prefab(GameObject go)
	{
		// Asset marks the object and its children and drops them from Engine.objects, so
		// GameObject.Find, Frame and Load's wake pass never see them; the object is still returned
		// for scripts to copy.
		Engine.Asset(go);
		return go;
	}
}
