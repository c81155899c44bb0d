// The example's levels, built as the game's scenes would be: the objects, the scripts on them and their
// Inspector fields. 0 menu, 1-3 one gun each, 4 "shooting".
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Engine.Load while building is set, so its objects get Awake and
/// OnEnable only after it returns, when Load switches on the active root objects.
/// </summary>
public static class Levels
{
	/// <summary>
	/// The order of the AddLevel calls fixes the level numbers: menu 0, gun0 to gun2 1 to 3,
	/// shooting 4. HelpMe leaves Engine.live at once, so level loads never touch it and
	/// Resources.Load("HelpMe") returns it.
	/// </summary>
	public static void Register()
	{
		Engine.Prefab(Obj("HelpMe", 0, 0).AddComponent<help>().gameObject, "HelpMe");
		Engine.AddLevel("menu", Menu);
		for (int gun = 0; gun < 3; gun++)
		{
			// A for-loop variable is one variable for the whole loop; without this copy every
			// lambda would build Gun(3).
			int gunInt = gun;
			Engine.AddLevel("gun" + gun, () => Gun(gunInt));
		}
		Engine.AddLevel("shooting", Shooting);
	}

	/// <summary>
	/// The parent is set while the object is still at the origin and localPosition after it, so x
	/// and y are offsets from the parent: (0, 1) under StartMenu at (0, 0) means world (0, 1).
	/// </summary>
	static GameObject Obj(string name, float x, float y, GameObject parent = null)
	{
		var g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3(x, y);
		return g;
	}

	/// <summary>
	/// The 1 by 1 collider makes a tap target: Engine.Frame sends OnMouseDown to it when the
	/// pointer is within half a unit of its position.
	/// </summary>
	static GameObject Button(string name, float x, float y, GameObject parent = null)
	{
		var g = Obj(name, x, y, parent);
		g.AddComponent<Collider>();
		return g;
	}

	static GameObject Drawn(GameObject g)
	{
		g.AddComponent<SpriteRenderer>();
		return g;
	}

	static GameObject Animated(GameObject g)
	{
		g.AddComponent<Animator>();
		return g;
	}

	/// <summary>
	/// With the camera at the origin, world (0, 0) is the screen's middle, (400, 240), and world
	/// (3.5, 2) is screen (750, 440); z plays no part in that mapping.
	/// </summary>
	static void MainCamera() => Obj("Main Camera", 0, 0).AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);

	static void Menu()
	{
		MainCamera();
		Drawn(Obj("Pozadina", 0, 0));
		var menu = Obj("StartMenu", 0, 0);
		var start = menu.AddComponent<startScene>();
		start.startObj = Animated(Obj("startObj", 0, 1, menu));
		start.select = Button("select", 0, 0, menu);
		start.more = Button("more", -2, -1.5f, menu);
		start.rate = Button("rate", 0, -1.5f, menu);
		start.share = Button("share", 2, -1.5f, menu);
		start.PlayText = Obj("PlayText", 0, 0.5f, menu);
		start.PlayText.AddComponent<MeshRenderer>();
		// The menu becomes a template outside the level; thegame.Start clones it, and the clone's
		// startScene fields point at the clone's own children.
		Engine.Prefab(menu);
		Obj("thegame", 0, 0).AddComponent<thegame>().startMenu = menu;

		var banners = Obj("BannerDownloader", 0, 0).AddComponent<BannerDownloader>();
		banners.banners = new[] { Obj("banner0", 0, -2.2f), Obj("banner1", 0, 2.2f) };
		banners.banners[0].AddComponent<Image>();
		banners.banners[1].AddComponent<Image>();
		banners.PACKAGE_NAME = "game";
		banners.SIZE = "320x50";
		banners.MARKET_NAME = "google";
		banners.URL_LOCATION = Environment.GetEnvironmentVariable("BANNER_URL") ?? new Uri(Path.Combine(AppContext.BaseDirectory, "banners")).AbsoluteUri;
		banners.intervalTime = 3;
		banners.bannerSprites = new List<Sprite>();

		Obj("_gplay", 0, 0).AddComponent<_gplay>();
		var login = Obj("btn_GPlogin", 3.5f, -2);
		login.AddComponent<Image>();
		Obj("label", 0, 0, login).AddComponent<Text>();
		Obj("gameControler", 0, 0).AddComponent<gameControler>().moreGamesUrl = "https://example.com/more-games";
		var panel = Obj("InGamePanel", 0, 0);
		panel.AddComponent<Settings>().flashText = Obj("flashLabel", 0, 0, panel).AddComponent<Text>();
		panel.AddComponent<loader>();
		panel.AddComponent<one>();
		// Deactivated while building, so Load skips it: Settings.Awake does not run,
		// Settings.Instance stays unset and no panel script starts or updates until the panel is
		// switched on.
		panel.SetActive(false);

		var wheel = Obj("wheel", -3, 1).AddComponent<menuSpin>();
		wheel.guiObj = Obj("cornerLeft", 0, 0);
		wheel.guiObjDesno = Obj("cornerRight", 0, 0);
		Button("menuButton", 3.5f, 2).AddComponent<menuSc>().menuHolder = Animated(Obj("menuHolder", 3.5f, 1));
		Obj("rotator", -3, -1).AddComponent<rotate>();
		Obj("bobber", 3, 0).AddComponent<test>();
		var label = Obj("label1000", -1, 1);
		label.AddComponent<MeshRenderer>();
		label.AddComponent<renderOrder>().renderOrder1 = 5;
	}

	static void Gun(int gunInt)
	{
		MainCamera();
		var levelScene = Obj("scene", 0, 0).AddComponent<scene>();
		levelScene.gunInt = gunInt;
		levelScene.scPlus = Button("scPlus", 3.5f, 2);
		levelScene.scMinus = Button("scMinus", -3.5f, 2);
		levelScene.scShoot = Button("scShoot", 0, 2);
		Obj("EmptObj", 0, -2);
		Animated(Obj("gun", 0, 0)).AddComponent<gunshake>();

		var trigger = Button("trigger", 0, -1);
		trigger.AddComponent<guncontrol>().fireSound = trigger.AddComponent<AudioSource>();
		var gunLock = Animated(Button("lock", -2, 0)).AddComponent<lockSC>();
		// Two AudioSources sit on the lock, so each field is set directly;
		// GetComponent<AudioSource> would give only the first.
		gunLock.BurenceOtv = gunLock.gameObject.AddComponent<AudioSource>();
		gunLock.BurenceZat = gunLock.gameObject.AddComponent<AudioSource>();
		gunLock.chamberObj = Animated(Obj("chamber", -2, 1));
		gunLock.lockRotate = gunInt == 0;
		gunLock.lockColt = gunInt == 1;
		gunLock.lockSlide = gunInt == 2;
		Drawn(Button("bullet", 2, 0)).AddComponent<metakload>().metakobj = Animated(Drawn(Obj("bulletLoad", 2, 0)));
		Drawn(Button("speedloader", 3, -1.5f)).AddComponent<moon>().moonobj = Animated(Drawn(Obj("speedloaderLoad", 3, -1.5f)));

		var flash = Drawn(Obj("flash", 1, 0.5f)).AddComponent<gunflash>();
		flash.flash1 = Drawn(Obj("flash1", 1.2f, 0.5f));
		flash.flash2 = Drawn(Obj("flash2", 1.4f, 0.5f));
		flash.animeSmoke = Animated(Obj("smoke", 1.6f, 0.5f));
		// Only gun 0 gets sparks and fire; for guns 1 and 2 these fields stay null.
		if (gunInt == 0)
		{
			flash.sparkEFF = Obj("sparks", 1.4f, 0.5f).AddComponent<ParticleSystem>();
			flash.fireEFF = Obj("fire", 1.4f, 0.5f).AddComponent<ParticleSystem>();
		}
	}

	static void Shooting()
	{
		MainCamera();
		// Without startMenu, thegame.Start neither resets menuInt nor clones a menu.
		Obj("thegame", 0, 0).AddComponent<thegame>();
		var range = Obj("shootingRange", 0, 0);
		var hole = Drawn(Obj("hole", 0, 0));
		// The hole is a template outside the level, with no Resources path; meta reaches it only
		// through its hole field.
		Engine.Prefab(hole);
		Obj("target", 0, 0, range).AddComponent<meta>().hole = hole;

		var aim = Obj("positionSR", 0, 0).AddComponent<positionSR>();
		aim.shootingRange = range;
		aim.audio1 = aim.gameObject.AddComponent<AudioSource>();
		aim.inputAcc = Drawn(Button("inputAcc", -3.5f, -2));
		aim.zoomP = Drawn(Button("zoomP", 3.5f, 1));
		aim.zoomM = Drawn(Button("zoomM", 3.5f, -1));
		aim.zoomObj = Animated(Obj("zoom", 0, 0));
		aim.shootObj = Button("shootObj", 3.5f, -2);
		aim.applicationback = Button("applicationback", -3.5f, 2);
		aim.fireSprite = Drawn(Obj("fireSprite", 2, -1.5f));
		aim.handObj = Obj("hand", 2, -2);
		Obj("joystick", 0, 0).AddComponent<VirtualJoystickRegion>();
	}
}
