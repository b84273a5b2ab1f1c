// The six levels in code, in place of Unity's scenes: each builder makes the objects that the scripts look up by
// name or by field, with the components that they use, where the scripts' coordinates put them. No art: every
// object is an empty placeholder. What slides in starts off screen where the scripts send things away.
using UnityEngine;
using UnityEngine.UI;

public static class Levels
{
	/// <summary>
	/// Zero scale hides an object but leaves it active. GameObject.Find still finds it. A
	/// BoxCollider on it, or on any of its children, measures zero in Engine.ObjectAt, so it cannot
	/// be pressed.
	/// </summary>
	static readonly Vector3 Hidden = new Vector3(0, 0, 0);
	/// <summary>
	/// Lengths for Playable. 0 plays until Stop. 0.3 and 0.5 are one-shots in seconds, which is 15
	/// and 25 frames at the fixed 0.02 s step.
	/// </summary>
	const float Loop = 0, Shot = 0.3f, Burst = 0.5f;

	public static void Menu()
	{
		GameObject menu = Make("MainMenu", 0, 0);
		menu.AddComponent<MainMenu>();
		Make("Text", -1.1f, 7);
		Button("PlayBtn", "PlayButton", menu, 0, -1).transform.localScale = Hidden;
		Button("MoreBtn", "MoreButton", menu, 0, -2.5f).transform.localScale = Hidden;
		Add<ParticleSystem>(Loop, "BgParticls1", "BgParticls2", "CakeParticls", "CakeParticls1");
		Add<AudioSource>(Shot, "BtnSound");
		GameObject music = Make("BgSound", 0, 0);
		music.AddComponent<AudioSource>();
		music.AddComponent<BgSoundScript>();
		GameObject taps = Make("ClickParticles", 0, 0);
		taps.AddComponent<Click_Particle_Script>();
		GameObject burst = Make("EatParticls", 0, 0, taps);
		burst.AddComponent<ParticleSystem>().length = Burst;
		burst.AddComponent<Renderer>();
		burst.AddComponent<ParicleRendering>().sortingorder = 10;
	}

	public static void Dough()
	{
		GameObject scene = Make("Scene_1", 0, 0);
		SceneOne one = scene.AddComponent<SceneOne>();
		one.itemsObj = Make("Items", 0, 0);
		Make("Bowl", -0.1f, -7, one.itemsObj);
		foreach (string layer in new[] { "BowlCornFlour", "BowlBackigPwdr", "BowlFlour", "BowlEgg" })
			Make(layer, -0.1f, -2.45f, one.itemsObj).transform.localScale = Hidden;
		// All five items start on one point right of the view. The camera shows x from -2.81 to
		// 2.81 (5 world units up, times 720/1280 across), so x 5.28 here and x -6.23 for Flour are
		// off screen.
		foreach (string item in new[] { "CornFlour", "Sugar", "BakingPowder", "MilkJug", "Egg" })
			Make(item, 5.28f, 0.73f, one.itemsObj).AddComponent<Drag>();
		Make("Flour", -6.23f, 0.66f, one.itemsObj).AddComponent<Drag>();
		// Find returns the first active object with this name in creation order. This relies on no
		// kept object from an earlier level being named MilkJug.
		GameObject.Find("MilkJug").AddComponent<tk2dSpriteAnimator>().DefaultClip.length = 1.5f;
		GameObject.Find("Egg").AddComponent<tk2dSprite>().spriteName = "egg";
		one.egg_ylk = Make("Egg_Yolk", 0.46f, 0.5f, one.itemsObj);
		GameObject mixer = Make("Mixer", 4.8f, 0.38f);
		mixer.AddComponent<Drag>();
		mixer.AddComponent<tk2dSprite>().spriteName = "mixer";
		GameObject mixing = Make("MixingLayer", -0.1f, -2.45f);
		mixing.transform.localScale = Hidden;
		mixing.AddComponent<tk2dSpriteAnimator>().DefaultClip.length = 3;
		Add<ParticleSystem>(Loop, "CornParticls", "SugarParticls", "BakingParticls", "FlourParticls", "MilkParticls");
		Add<ParticleSystem>(Burst, "ItmEndParticls", "EndParticls");
		Add<AudioSource>(Loop, "FlourSound", "MilkSound", "EggSound", "MixerSound");
		Add<AudioSource>(Shot, "EndSound", "BtnSound");
		Button("NextBtn", "NextButton", scene, 6, -2.95f).AddComponent<ScaleTo>();
	}

	public static void Bake()
	{
		GameObject scene = Make("Scene_2", 0, 0);
		SceneTwo two = scene.AddComponent<SceneTwo>();
		Make("Bowl", 0, -7).AddComponent<tk2dSprite>().spriteName = "bowl";
		Make("Oven", 0.2f, 1.5f).AddComponent<tk2dSprite>().spriteName = "oven";
		Button("ONBtn", "ONBtn_Func", scene, -2.2f, 3.3f);
		Make("Indication", -5.38f, 1.15f).AddComponent<Rotation>();
		Make("Indication2", -5.38f, 1.15f);
		GameObject text = Make("TextMesh", 0.2f, 2.9f);
		text.AddComponent<Renderer>();
		two.myText = text.AddComponent<tk2dTextMesh>();
		Button("NextBtn", "NextButton", scene, 5, -3);
		Add<AudioSource>(Loop, "Oven_S");
		Add<AudioSource>(Shot, "BtnSound", "EndSound");
		Add<ParticleSystem>(Burst, "EndParticls");
	}

	public static void Cream()
	{
		GameObject scene = Make("Scene_3", 0, 0);
		scene.AddComponent<SceneThree>();
		Make("Cake", 0, -7);
		Make("CreamBag", 5.04f, 1.67f).AddComponent<Drag>();
		GameObject cream = Make("CakeCream", 0, -1.43f);
		cream.transform.localScale = Hidden;
		cream.AddComponent<tk2dSpriteAnimator>().DefaultClip.length = 3;
		Add<ParticleSystem>(Loop, "CreamParticls", "CreamParticls1");
		Add<ParticleSystem>(Burst, "EndParticls");
		Add<AudioSource>(Loop, "FillingSound");
		Add<AudioSource>(Shot, "EndSound", "NxtSound");
		Button("NextBtn", "NextButton", scene, 5, -3);
	}

	public static void Decorate()
	{
		GameObject scene = Make("SceneFour", 0, 0);
		SceneFour four = scene.AddComponent<SceneFour>();
		GameObject cake = Make("MainObject", 0, 0);
		Make("Cake", -0.23f, -1.5f, cake);
		Make("CakesCollect", -0.23f, -1.5f, cake);
		Make("DollsCollect", -0.25f, 1.94f, cake);
		GameObject canvas = Make("Canvas", 0, 0);
		// At scale 0.02, one canvas unit is 0.02 world units, so the panel's local (9, -100) lands
		// at world (0.18, -2).
		canvas.transform.localScale = new Vector3(0.02f, 0.02f, 1);
		GameObject panel = Make("Panel", 0, 0, canvas);
		panel.transform.localPosition = new Vector3(9, -100, 0);
		ScrollRect scroll = panel.AddComponent<ScrollRect>();
		GameObject prefabs = Make("Prefabs", 0, 0);
		// Every prefab under this inactive holder is inactive in hierarchy. Find skips them, and
		// the frame loop never starts or updates their behaviours.
		prefabs.SetActive(false);
		four.cakepanel = Entries<CakesDrag>("CakePanel", "Cake_", panel, prefabs, scroll);
		four.dollPanel = Entries<DollDrag>("DollPanel", "Doll_", panel, prefabs, scroll);
		four.dollPanel.SetActive(false);
		Button("CakeButton", "CakeButton", scene, -2.2f, 2.2f);
		Button("DollButton", "DollButton", scene, -2.2f, 3.4f);
		Button("NextBtn", "NextButton", scene, 6, -3.37f);
		Button("Paused_Menu", "Paused_Fun", scene, 2.3f, 4.4f);
		GameObject board = Make("P_Bg", 0, 0);
		// The board is still at the origin with scale 1 here, so each button's world coordinates
		// equal its local ones.
		Button("P_Resume_X", "Resume_Fun", scene, 1.5f, 2.5f, board);
		Button("P_Home", "Home_Fun", scene, -1.2f, 0, board);
		Button("P_Back", "Back_Fun", scene, 0, 0, board);
		Button("P_Restart", "Restart_Fun", scene, 1.2f, 0, board);
		// This scaling must come after the buttons are placed. The position setter divides by the
		// parent's scale and gives 0 for a zero scale, so buttons made afterwards would all land
		// on the board's origin. Once scaled, each child sits at the board's position with a
		// zero-sized collider.
		board.transform.localScale = Hidden;
		Add<AudioSource>(Shot, "ChangeSound", "D_ChangeSound", "EndSound", "NxtSound", "BtnSound");
		Add<ParticleSystem>(Burst, "EndParticls", "BgParticls1");
	}

	public static void Eat()
	{
		GameObject scene = Make("Scene_5", 0, 0);
		// A 6 by 10 box covers the whole view (x ±3, y ±5), so a press that hits nothing else
		// lands on the scene. ObjectAt prefers the object made last among equal z, so buttons made
		// after it win where they overlap.
		scene.AddComponent<BoxCollider>().size = new Vector3(6, 10, 1);
		scene.AddComponent<SceneFive>();
		Make("DepthMask", 0, -8);
		Make("Text", 7.58f, -1.87f);
		// These four buttons start at y 6, above the top edge at 5.
		Button("HomeBtn", "HomeBtn", scene, -0.95f, 6);
		Button("RateBtn", "RateBtn", scene, 1.97f, 6);
		Button("ReplayBtn", "ReplayBtn", scene, 0.47f, 6);
		Button("EatAgain", "Eat_Again_Btn", scene, -2.38f, 6);
		Add<ParticleSystem>(Loop, "BgParticls1", "BgParticls2", "CakeParticls", "CakeParticls1");
		Add<AudioSource>(Shot, "WelldoneSound", "EatSound", "BtnSound");
	}

	/// <summary>A panel of two entries, each a CakesDrag or DollDrag with its prefab under the inactive holder.</summary>
	static GameObject Entries<T>(string name, string prefix, GameObject panel, GameObject prefabs, ScrollRect scroll) where T : Component, new()
	{
		// This is made at the panel's own world position, so its local position under the panel is
		// zero.
		GameObject entries = Make(name, panel.transform.position.x, panel.transform.position.y, panel);
		for (int i = 1; i <= 2; i++)
		{
			// Entry i sits at world (2.2, 1 - 1.5i), giving (2.2, -0.5) and (2.2, -2). Under the
			// 0.02 scale and the parent at (0.18, -2), the first becomes local (101, 75).
			GameObject entry = Make(prefix + "Entry" + i, 2.2f, 1 - 1.5f * i, entries);
			// 50 by 50 local units times the 0.02 scale gives a 1 by 1 world-unit box for
			// ObjectAt.
			entry.AddComponent<BoxCollider>().size = new Vector3(50, 50, 1);
			// dynamic defers the member lookups to run time. A T without writable srct, left and
			// preFabInst members compiles, but throws RuntimeBinderException here.
			dynamic drag = entry.AddComponent<T>();
			drag.srct = scroll;
			drag.left = true;
			// The prefab, such as Cake_1, goes under the inactive holder, not under the entry.
			drag.preFabInst = Make(prefix + i, 0, 0, prefabs);
		}
		return entries;
	}

	/// <summary>
	/// The parent is set before the position. So x and y are world coordinates, which the Transform
	/// converts to local ones through the parent's scale; z is always 0.
	/// </summary>
	static GameObject Make(string name, float x, float y, GameObject parent = null)
	{
		GameObject made = new GameObject(name);
		if (parent != null) made.transform.SetParent(parent.transform);
		made.transform.position = new Vector3(x, y, 0);
		return made;
	}

	/// <summary>
	/// The default 1 by 1 BoxCollider gives a pressable square of one world unit at scale 1. The
	/// action is a method name kept as a string, together with the target object.
	/// </summary>
	static GameObject Button(string name, string action, GameObject target, float x, float y, GameObject parent = null)
	{
		GameObject button = Make(name, x, y, parent);
		button.AddComponent<BoxCollider>();
		tk2dButton press = button.AddComponent<tk2dButton>();
		press.ActionUp = action;
		press.targetObject = target;
		return button;
	}

	/// <summary>
	/// Each name gets its own root object at the origin, so it is destroyed when the next level
	/// loads unless it is kept.
	/// </summary>
	static void Add<T>(float length, params string[] names) where T : Playable, new()
	{
		foreach (string name in names) Make(name, 0, 0).AddComponent<T>().length = length;
	}
}
