// The start's stand-in for Unity's scene files: one builder per scene name that creates the objects the
// scripts on that scene look up and sets their public fields as the editor would. Art is a blank
// placeholder (a named Sprite), sounds are named AudioSources.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>The scene list; its order gives Application.loadedLevel, and the game starts at the first.</summary>
	public static readonly string[] List = new[] { "GameStart", "GameSelectLevel", "GameSelectBounes", "GameUpgrade", "Help", "main" }
		.Concat(Enumerable.Range(1, 25).Select(n => "Lever" + n)).Concat(Enumerable.Range(1, 4).Select(n => "bonus" + n)).ToArray();

	public static void Build(string name)
	{
		Common();
		switch (name)
		{
			case "GameStart": Add<UIGameStart>(Obj("UIGameStart")); break;
			case "GameSelectLevel": LevelMap(); break;
			case "GameSelectBounes": BonusMap(); break;
			case "GameUpgrade": Garage(); break;
			case "Help": Help(); break;
			// Every other name, main, LeverN and bonusN, is a playing level; Level reads the
			// number after the first five letters, which is the length of both prefixes.
			default: Level(name); break;
		}
	}

	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true)
	{
		var go = new GameObject(name) { tag = tag };
		// With worldPositionStays false, x, y and z end up relative to the parent rather than to
		// the world.
		if (parent != null) go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, z);
		go.SetActive(active);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

	static Text Label(string name, Transform parent = null, string text = "", bool active = true)
	{
		var t = Add<Text>(Obj(name, parent, active: active));
		t.text = text;
		return t;
	}

	/// <summary>
	/// The size is the full width and height, centred on the object's position (see
	/// Collider2D.Contains).
	/// </summary>
	static GameObject Box(GameObject go, float width, float height, bool trigger = false)
	{
		var box = Add<Collider2D>(go);
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return go;
	}

	static GameObject Sprite(GameObject go, string sprite)
	{
		Add<SpriteRenderer>(go).sprite = new Sprite(sprite);
		return go;
	}

	/// <summary>
	/// Sprites("car", 6) gives car0 to car5.
	/// </summary>
	static Sprite[] Sprites(string prefix, int count) => Enumerable.Range(0, count).Select(i => new Sprite(prefix + i)).ToArray();

	static GameObject Image(string name, Transform parent, bool active = true)
	{
		var go = Obj(name, parent, active: active);
		Add<Image>(go).sprite = new Sprite(name);
		return go;
	}

	/// <summary>What every scene holds: camera, sounds, Escape, button click, the lives group.</summary>
	static void Common()
	{
		// Tagged MainCamera so that Camera.main finds it; at (0, 0, -10) it maps world (6, -3) to
		// screen (1024, 168): 64 pixels per unit out from the centre at (640, 360).
		var cam = Obj("Main Camera", z: -10, tag: "MainCamera");
		Add<Camera>(cam);
		Add<AudioListener>(cam);
		var sounds = Obj("SoundManager");
		// One AudioSource per name in Sounds, its clip set to that name, all on one object, added
		// before SoundManager.
		foreach (var sound in Enum.GetNames(typeof(Sounds))) Add<AudioSource>(sounds).clip = sound;
		Add<SoundManager>(sounds);
		Add<SoundReloadScene>(Obj("SoundReloadScene"));
		Add<ButtonClickSound>(Obj("ButtonClickSound"));

		var lives = Obj("Lives");
		Add<SoomlaControl>(lives);
		// Lives holds TurnPlays, BuyTurn and TurnGemShop; the time label sits under Clock, and the
		// turn count sits directly under TurnPlays.
		var turnObject = Obj("TurnPlays", lives.transform);
		var clock = Obj("Clock", turnObject.transform);
		var turns = Add<TurnPlays>(turnObject);
		turns.txtTime = Label("TextTime", clock.transform);
		turns.txtNumTurn = Label("TextTurn", turnObject.transform);
		// BuyTurn starts inactive and goes to TurnPlays as prebfabs_ShopCart, with its gem label
		// held by UIBuyLifeTurn.
		var buy = Obj("BuyTurn", lives.transform, active: false);
		Add<UIBuyLifeTurn>(buy).gem = Label("TextGem", buy.transform);
		turns.prebfabs_ShopCart = buy;
		turns.uiInappPurchase = GemShop("TurnGemShop", lives.transform);
	}

	/// <summary>
	/// Each gem shop holds an inactive PanelNotGem with a CoinBar on the label inside it; Common,
	/// LevelMap and Garage each build their own.
	/// </summary>
	static UIInappPurchase GemShop(string name, Transform parent = null)
	{
		var shop = Add<UIInappPurchase>(Obj(name, parent));
		shop.panel_notGem = Obj("PanelNotGem", shop.transform, active: false);
		// Label returns the Text, so the CoinBar goes on the same object as that Text.
		shop.coinGem = Add<CoinBar>(Label("TextGemShop", shop.panel_notGem.transform).gameObject);
		return shop;
	}

	static void LevelMap()
	{
		var grid = Obj("Grid");
		// One Level template under Grid, handed to UIGameLevelSelect together with the grid; its
		// children in order are Text, Image_lock and Image_star1 to Image_star3.
		var level = Obj("Level", grid.transform);
		Add<ButtonLevel>(level);
		Label("Text", level.transform);
		foreach (var icon in new[] { "Image_lock", "Image_star1", "Image_star2", "Image_star3" }) Image(icon, level.transform);
		var ui = Add<UIGameLevelSelect>(Obj("UIGameLevelSelect"));
		ui.gird_group = grid;
		ui.groupLevel = level;
		ui.uiInAppPurchase = GemShop("GemShop");
		ui.buttonMenu = Obj("ButtonMenu");
	}

	static void BonusMap()
	{
		var grid = Obj("Grid");
		var level = Obj("BonusLevel", grid.transform);
		var button = Add<ButtonLevelBonus>(level);
		Label("Text", level.transform);
		Image("Image_lock", level.transform);
		Image("Image_star1", level.transform);
		// The not-complete dialog sits at the root, inactive, with its message label inside; this
		// template has only a lock and one star icon.
		button.dialogNotCompleteBonus = Obj("DialogNotCompleteBonus", active: false);
		button.textNotCompleteBonus = Label("TextNotCompleteBonus", button.dialogNotCompleteBonus.transform);
		var ui = Add<UILevelBouns>(Obj("UILevelBouns"));
		ui.gird_group = grid;
		ui.groupLevel = level;
	}

	/// <summary>
	/// Children in order: Bar is child 0, ButtonCoin child 1 and ButtonGem child 2; each button
	/// holds a Price label with its own CoinBar or CoinGem.
	/// </summary>
	static GroupSkillUpgrade SkillRow(string name)
	{
		var row = Obj(name);
		var bar = Image("Bar", row.transform);
		Add<SliderUpgrade>(bar).lstUpgradeBar = Sprites("bar", 6);
		Add<CoinBar>(Label("Price", Obj("ButtonCoin", row.transform).transform).gameObject);
		Add<CoinGem>(Label("Price", Obj("ButtonGem", row.transform).transform).gameObject);
		return Add<GroupSkillUpgrade>(row);
	}

	static void Garage()
	{
		Add<DataCarUI>(Obj("DataCarUI"));
		var ui = Add<UIGameUpgrade>(Obj("UIGameUpgrade"));
		ui.skill_Impact = SkillRow("SkillImpact");
		ui.skill_Armor = SkillRow("SkillArmor");
		ui.skill_Gasolin = SkillRow("SkillGasolin");
		// Current coins, current gems and the car's gem price are plain root labels, each carrying
		// a CoinBar.
		ui.textCoinCurrent = Add<CoinBar>(Label("TextCoin").gameObject);
		ui.textGemCurrent = Add<CoinBar>(Label("TextGem").gameObject);
		ui.textBuyCarGem = Add<CoinBar>(Label("TextBuyCarGem").gameObject);
		ui.lstSprite = Sprites("car", 6);
		ui.imgSelectCar = Image("ImageCar", null).GetComponent<Image>();
		ui.button_BUY = Obj("ButtonBuy");
		Label("Text", ui.button_BUY.transform);
		ui.button_go = Obj("ButtonGo");
		ui.uiInApp = GemShop("GemShop");
		// The gem effect starts inactive, with its Text on the same object and GemTarget at (6, 4)
		// as its target.
		var fly = Obj("EffectGemFly", active: false);
		ui.effectGemFly = Add<EffectGemFly>(fly);
		ui.effectGemFly.txtText = Add<Text>(fly);
		ui.effectGemFly.targetPosition = Obj("GemTarget", x: 6, y: 4).transform;

		// 20 by 11.25 world units is 1280 by 720 pixels at 64 per unit, so this box, centred under
		// the camera, covers the whole screen; GameControl in Help and in the levels has the same
		// size.
		var guide = Add<upgradeGuide>(Box(Obj("Guide", z: -5), 20, 11.25f));
		guide.uiGameUpgrade = ui;
		guide.panelInApp = ui.uiInApp.panel_notGem;
		var people = Obj("People");
		Add<Animator>(people);
		guide.animPeople = Add<AnimPeople>(people);
		guide.objPanel = Obj("GuidePanel");
		guide.objTyson = Obj("Tyson", guide.objPanel.transform);
		for (int i = 0; i < 3; i++)
			Add<TextEffect>(Label("Line" + i, guide.objTyson.transform, "Guide line " + (i + 1), i == 0).gameObject);
		Obj("Next", guide.objTyson.transform);
		// Five focus targets in step order: Buy, the gem button (child 2) of the Impact, Armor and
		// Gasolin rows, then Go.
		var focus = new[] { ui.button_BUY, ui.skill_Impact.transform.GetChild(2).gameObject, ui.skill_Armor.transform.GetChild(2).gameObject,
			ui.skill_Gasolin.transform.GetChild(2).gameObject, ui.button_go };
		guide.listGuide = new GameObject[focus.Length];
		for (int i = 0; i < focus.Length; i++)
		{
			// Each step starts inactive and scales its target through EffectScaleForcus.
			var step = guide.listGuide[i] = Obj("GuideStep" + i, active: false);
			Add<EffectScaleForcus>(step).objectScale = focus[i];
			// Only steps 1 to 3, the skill rows, get an AutoBuyGem and a gem label: id 1 for
			// Impact, 2 for Armor, 3 for Gasolin.
			if (i < 1 || i > 3) continue;
			var buy = Add<AutoBuyGem>(step);
			buy.id = i;
			buy.uiGameUpgrade = ui;
			Add<TextEffect>(Label("Text", step.transform, "Upgrade with gems").gameObject);
		}
	}

	/// <summary>The aim arrow: child 0 the body (its child 1 the tip), child 1 the head.</summary>
	static GameObject AimArrow()
	{
		var arrow = Obj("AimArrow", active: false);
		var body = Sprite(Obj("Body", arrow.transform), "arrow_body");
		Obj("BodyStart", body.transform);
		Obj("Tip", body.transform, x: 1);
		Sprite(Obj("Head", arrow.transform), "arrow_head");
		return arrow;
	}

	static GameObject Effect(string name, float duration = 1, Transform parent = null)
	{
		var fx = Obj(name, parent);
		Add<ParticleSystem>(fx).duration = duration;
		// Without a parent the effect is passed through Runtime.MakeAsset and that result is
		// returned; with a parent it stays in the scene as a child.
		return parent == null ? Runtime.MakeAsset(fx) : fx;
	}

	static void Help()
	{
		Add<UIGamePlay>(Obj("UIGamePlay"));
		// This car matches the level player: sprite car0, a 1.5 by 0.8 box at (-6, -3), tag Player
		// and a Rigidbody2D.
		var player = Box(Sprite(Obj("Player", x: -6, y: -3, tag: "Player"), "car0"), 1.5f, 0.8f);
		Add<Rigidbody2D>(player);
		var help = Box(Obj("_Help", y: 3, z: -2), 6, 2);
		Add<Animator>(help);
		Add<Helpp>(help);
		var control = Add<GameControllerHelp>(Box(Obj("GameControl", z: -1), 20, 11.25f));
		control.player = player;
		control.objArrow = AimArrow();
		control._Help = help;
	}

	static void Level(string name)
	{
		bool bonus = name.StartsWith("bonus");
		// main takes its number from GV.idLevel; Lever7 and bonus2 give 7 and 2 from the text
		// after the first five letters.
		int number = name == "main" ? GV.idLevel : int.Parse(name.Substring(5));
		Add<DataCarUI>(Obj("DataCarUI"));

		var ui = Add<UIGamePlay>(Obj("UIGamePlay"));
		var win = Obj("PanelWin", ui.transform, active: false);
		ui.panelWin = Add<PanelWin>(win);
		var winAnimation = Add<Animator>(win);
		// Half a second after PanelWin becomes active, its Animator sends eventFinishPanel to it
		// (see Animator.EngineEnable).
		winAnimation.eventName = "eventFinishPanel";
		winAnimation.eventDelay = 0.5f;
		// Stars 1 to 3 start inactive under the win panel.
		for (int i = 0; i < 3; i++) ui.panelWin.star[i] = Image("Star" + (i + 1), win.transform, false);
		ui.panelWin.text_score = Label("TextScore", win.transform, "0");
		ui.panelWin.text_bestScore = Label("TextBest", win.transform, "0");
		ui.panelLose = Add<PanelLose>(Obj("PanelLose", ui.transform, active: false));
		Add<CoinBar>(Label("CoinBar", ui.transform).gameObject);
		var life = Obj("Image_bar_life", ui.transform);
		Add<Slider>(life);
		Add<SliderLife>(life);
		Add<LevelBonus>(Obj("LevelBonus")).islevelBonus = bonus;
		Add<EventSystem>(Obj("EventSystem"));
		Add<Find>(Obj("Find", x: -8, y: 5));

		var player = Box(Sprite(Obj("Player", x: -6, y: -3, tag: "Player"), "car0"), 1.5f, 0.8f);
		Add<Rigidbody2D>(player);
		// LandEffect is a child of the player, so it stays in the scene instead of becoming an
		// asset, with OnlyDeactivate set.
		var landing = Effect("LandEffect", 1, player.transform);
		Add<CFX_AutoDestructShuriken>(landing).OnlyDeactivate = true;
		var control = Add<PlayerControl>(player);
		control.uiGameplay = ui;
		control.lstSpriteCar = Sprites("car", 6);
		// Bonus levels show 20 in this label; the others show LEVEL.
		control.objText = Label("TextLevel", text: bonus ? "20" : "LEVEL").gameObject;
		// The coin is made an asset and given to PlayerControl as _coinprefab, with speed 10.
		var coin = Runtime.MakeAsset(Sprite(Obj("Coin"), "coin"));
		Add<Coin>(coin)._speed = 10;
		control._coinprefab = coin;
		// Three root effects become assets: the car hit (0.5 s, with Sparks), the car death (1 s,
		// with Smoke) and the star (1 s, with Spark).
		control.objEffectCar = Effect("EffectCarHit", 0.5f);
		Add<CFX_ShurikenThreadFix>(control.objEffectCar);
		Add<CFX_Demo_Translate>(control.objEffectCar);
		Add<ParticleSystem>(Obj("Sparks", control.objEffectCar.transform));
		Add<CFX_AutodestructWhenNoChildren>(control.objEffectCar);
		control.objEffectCarDie = Effect("EffectCarDie");
		Add<ControlEffectCarDie>(control.objEffectCarDie);
		Add<CFX_AutoDestructShuriken>(control.objEffectCarDie);
		Add<CFX_Demo_RandomDir>(control.objEffectCarDie);
		Add<Renderer>(control.objEffectCarDie);
		Add<ParticalSortLayer>(control.objEffectCarDie);
		var smoke = Obj("Smoke", control.objEffectCarDie.transform, x: 1);
		Add<ParticleSystem>(smoke);
		// Smoke sits one unit right of the death effect and takes that effect as its rotation
		// centre.
		Add<CFX_Demo_RotateCamera>(smoke).rotationCenter = control.objEffectCarDie.transform;
		control.objEffectStar = Effect("EffectStar");
		Add<CFX_AutoDestructShuriken>(control.objEffectStar);
		Add<CFX2_AutoRotate>(control.objEffectStar);
		var spark = Obj("Spark", control.objEffectStar.transform);
		Add<ParticleSystem>(spark);
		Add<CFX_Demo_RandomDirectionTranslate>(spark);

		var game = Add<GameControl>(Box(Obj("GameControl", z: -1), 20, 11.25f));
		game.player = player;
		game.objArrow = AimArrow();
		var countdown = Label("CountdownText");
		countdown.tag = "counttimetext";
		if (!bonus)
			Add<ParkingControl>(Box(Sprite(Obj("park", x: 6, y: -3.5f, tag: "park"), "park"), 2, 1, true));
		// Bonus levels, and levels 4 and up, get three star triggers at (-2, 1), (1, 2) and (4,
		// 1).
		if (bonus || number >= 4)
			for (int i = 0; i < 3; i++) Box(Sprite(Obj("star", x: -2 + 3 * i, y: 1 + i % 2, tag: "star"), "star"), 0.6f, 0.6f, true);
		// Two enemy cars at x 0 and x 3 on y -3.5, sorted into layer cars at order 2, which show
		// prints as layer=cars order=2.
		for (int i = 0; i < 2; i++)
		{
			var car = Box(Sprite(Obj("car", x: 3 * i, y: -3.5f, tag: "car"), "enemy_car"), 1.5f, 0.8f);
			Add<Rigidbody2D>(car);
			Add<CarControl>(car);
			car.GetComponent<SpriteRenderer>().sortingLayerName = "cars";
			car.GetComponent<SpriteRenderer>().sortingOrder = 2;
			Add<ImageSortLayer>(car);
		}
		var bomb = Box(Sprite(Obj("bomb", x: -3, y: 3, tag: "bomb"), "bomb"), 0.6f, 0.6f);
		Add<Rigidbody2D>(bomb);
		Add<BombController>(bomb);
		// land spans 20 units at y -4.5 and is tagged land; landSpace is untagged and overlaps
		// land's left end around x -8.
		Box(Obj("land", y: -4.5f, tag: "land"), 20, 1);
		Box(Obj("landSpace", x: -8, y: -4.5f), 2, 1);

		var setting = Obj("PanelSetting", active: false);
		Add<UIPanelSetting>(setting).soundToggle = Add<Toggle>(Obj("SoundToggle", setting.transform));
		var help = Add<Creathelp>(Obj("Creathelp", x: 2, y: 2));
		help._arrow = Runtime.MakeAsset(Sprite(Obj("HintArrow"), "arrow"));
		Add<Arrow>(help._arrow);
		help._player = Runtime.MakeAsset(Sprite(Obj("HelpCar"), "car0"));
		Add<DOxe>(Sprite(Obj("DOxe"), "arrow"));
		Add<PackArrowP>(Sprite(Obj("PackArrowP", y: 2), "arrow"));

		if (name == "main") Add<LevelControl>(Obj("LevelControl"));
		if (bonus)
		{
			// Bonus levels get one-unit-wide trigger walls centred at x -9.5 and 9.5, so they
			// reach the screen edges at -10 and 10; the right wall is given the left one.
			var left = Box(Obj("boundLeft", x: -9.5f), 1, 11.25f, true);
			Add<boundLeft>(left);
			Add<boundRight>(Box(Obj("boundRight", x: 9.5f), 1, 11.25f, true)).boundLeft = left;
		}
		// Only Lever1 and Lever2 get a tutorial.
		if (name == "Lever1" || name == "Lever2") Tutorial(name, player);
	}

	static void Tutorial(string name, GameObject player)
	{
		var people = Obj("People");
		Add<Animator>(people);
		Add<AnimPeople>(people);
		var show = Obj("ShowGuide");
		var intro = Add<Animator>(show);
		// ShowGuide's Animator sends eventEnimShowGuide one second after it becomes active.
		intro.eventName = "eventEnimShowGuide";
		intro.eventDelay = 1;
		Add<AnimShowGuide>(show);
		if (name == "Lever1")
		{
			var guide = Add<level1>(Obj("Level1Guide"));
			guide.guideRight = Obj("GuideRight", active: false);
			guide.listObjGuide = Obj("ListGuide");
			// Four guide labels, all inactive; guide2 (child 2) also scales through
			// EffectScaleForcus, and ImageIconPeople follows as child 4.
			for (int i = 0; i < 4; i++) Label("guide" + i, guide.listObjGuide.transform, "Guide " + (i + 1), false);
			Add<EffectScaleForcus>(guide.listObjGuide.transform.GetChild(2).gameObject);
			Image("ImageIconPeople", guide.listObjGuide.transform);
			// FindHelp goes on the player itself; PanelTakeStar starts inactive and PanelGas
			// starts active.
			var find = Add<FindHelp>(player);
			find._panetakeStar = Obj("PanelTakeStar", active: false);
			find._panlegas = Obj("PanelGas");
		}
		else
		{
			var guide = Add<level2>(Obj("Level2Guide"));
			guide.objTyson = Obj("Tyson");
			Label("Line0", guide.objTyson.transform, "Park in the spot", false);
			Image("ImageIconPeople", guide.objTyson.transform);
			guide.objPark = Obj("ParkMarker");
		}
	}
}
