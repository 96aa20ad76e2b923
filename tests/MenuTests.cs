/*
 * Boots the game from various saves and drives the title, the level and bonus maps, the turn
 * counter, the gem shop and the settings panel. The tests assert on scenes, visible objects, texts
 * and PlayerPrefs. Ago writes a CurrentTime save line some seconds in the past, so that turn
 * regeneration is measured against the real clock.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Uses the local clock and DateTime's default string format.
	/// </summary>
	static string Ago(double seconds) => "CurrentTime=" + DateTime.Now.AddSeconds(-seconds).ToString();

	[Fact]
	public void TitleWritesTheDefaultSaveOnceAndPlayOpensTheMap()
	{
		using var game = new Game();
		// An empty save gets these defaults: level 1 open (0), other levels and bonuses locked
		// (-1), and sound on. Setting coin to 1234 before Play and still reading it afterwards
		// shows the defaults are not written again.
		Assert.Equal(new[] { 1000, 100, 0, -1, -1, -1, 0, 1 }, new[] { "coin", "gem", "levelkey1", "levelkey2", "levelkey25", "levelbonuskey4", "bestscore", "sound" }.Select(game.Pref));
		PlayerPrefs.SetInt("coin", 1234);
		game.Run("click UIGameStart button_play");
		Assert.Equal("GameSelectLevel", game.Scene);
		Assert.Equal(1234, game.Pref("coin"));
		Assert.False(game.Shown("ButtonMenu"));
	}

	[Fact]
	public void TitleOpensTheGarageOnceTheGuideIsDone()
	{
		// With the guide done, Play opens the garage. The map reached from there shows ButtonMenu,
		// which the first-run map hides.
		using var game = new Game("isCheckGuide=1");
		game.Run("click UIGameStart button_play");
		Assert.Equal("GameUpgrade", game.Scene);
		game.Run("click UIGameUpgrade button_goSelectLevel");
		Assert.True(game.Shown("ButtonMenu"));
	}

	[Fact]
	public void LevelMapShowsStarsAndLocksAndOpensOnlyOpenLevels()
	{
		// A level key holds its star count, or -1 for locked. Clicking the locked level 3 stays on
		// the map, while the open level 2 loads Lever2 and sets levelSelect.
		using var game = new Game("coin=1000", "levelkey1=3", "levelkey2=1", "levelkey3=-1");
		game.Run("click UIGameStart button_play", "wait 1.5");
		Assert.Equal(25, game.Count("Level"));
		var first = game.Obj("Level#1").transform;
		Assert.True(first.FindChild("Image_star3").gameObject.activeSelf);
		Assert.False(first.FindChild("Image_lock").gameObject.activeSelf);
		var second = game.Obj("Level#2").transform;
		Assert.Equal("2", second.GetComponentInChildren<Text>().text);
		Assert.True(second.FindChild("Image_star1").gameObject.activeSelf);
		Assert.False(second.FindChild("Image_star2").gameObject.activeSelf);
		Assert.True(game.Obj("Level#3").transform.FindChild("Image_lock").gameObject.activeSelf);
		game.Run("click Level#3 button_levelclick");
		Assert.Equal("GameSelectLevel", game.Scene);
		game.Run("click Level#2 button_levelclick");
		Assert.Equal("Lever2", game.Scene);
		Assert.Equal(2, UtilsUI.levelSelect);
	}

	[Fact]
	public void LevelMapButtonsLeadToGarageBonusHelpAndShop()
	{
		using var game = new Game();
		game.Run("click UIGameStart button_play", "click UIGameLevelSelect showInAppBuy");
		Assert.True(game.Shown("PanelNotGem"));
		// After each button, the map scene is loaded again directly, with a short wait, before the
		// next button is tried.
		foreach (var (button, scene) in new[] { ("button_levelBonus", "GameSelectBounes"), ("button_tip", "Help"), ("button_menu", "GameUpgrade") })
		{
			game.Run("click UIGameLevelSelect " + button);
			Assert.Equal(scene, game.Scene);
			Application.LoadLevel("GameSelectLevel");
			game.Run("wait 0.02");
		}
	}

	[Fact]
	public void NoTurnsLeftOpensBuyTurnFromAnyLevel()
	{
		// With zero turns, clicking a level opens BuyTurn instead. One turn costs 5 gems: 100
		// becomes 95, and both labels update.
		using var game = new Game("CurrentTurn=0", Ago(10));
		game.Run("click UIGameStart button_play", "wait 0.1", "click Level button_levelclick");
		Assert.Equal("GameSelectLevel", game.Scene);
		Assert.True(game.Shown("BuyTurn"));
		Assert.Equal("100", game.Text("TextGem"));
		game.Run("click BuyTurn button_buyLife");
		Assert.Equal(95, game.Pref("gem"));
		Assert.Equal("1", game.Text("TextTurn"));
		Assert.Equal("95", game.Text("TextGem"));
	}

	[Fact]
	public void BuyingATurnWithTooFewGemsOpensTheShopAndAtTheCapDoesNothing()
	{
		// With 4 gems, buying a turn opens the shop and changes nothing. At 10 turns, buying
		// spends nothing.
		using var game = new Game("coin=1000", "gem=4", "CurrentTurn=3", Ago(10));
		game.Run("click TurnPlays button_addCart", "click BuyTurn button_buyLife");
		Assert.True(game.Shown("PanelNotGem"));
		Assert.Equal(4, game.Pref("gem"));
		Assert.Equal(3, game.Pref("CurrentTurn"));
		PlayerPrefs.SetInt("gem", 50);
		PlayerPrefs.SetInt("CurrentTurn", 10);
		game.Run("click BuyTurn button_buyLife");
		Assert.Equal(50, game.Pref("gem"));
	}

	[Fact]
	public void BonusMapOpensUnlockedBonusAndExplainsLockedOnes()
	{
		// Four bonus entries are shown. A locked one (-1) shows its unlock message and stays on
		// the bonus map. The unlocked one loads bonus1 with levelSelect 5 and checkClickBonus set.
		using var game = new Game("coin=1000", "levelbonuskey1=1", "levelbonuskey2=-1");
		game.Run("click UIGameStart button_play", "click UIGameLevelSelect button_levelBonus", "wait 0.3");
		Assert.Equal(4, game.Count("BonusLevel"));
		Assert.True(game.Obj("BonusLevel#1").transform.FindChild("Image_star1").gameObject.activeSelf);
		game.Run("click BonusLevel#2 button_levelclick");
		Assert.Equal("Bonus level is unlocked after completing level 10", game.Text("TextNotCompleteBonus"));
		Assert.Equal("GameSelectBounes", game.Scene);
		game.Run("click BonusLevel#1 button_levelclick");
		Assert.Equal("bonus1", game.Scene);
		Assert.Equal(5, UtilsUI.levelSelect);
		Assert.True(UtilsUI.checkClickBonus);
	}

	[Fact]
	public void LivesCatchUpOnStartAndRefillAfterFifteenDays()
	{
		// Trace: 1500 seconds away at 600 seconds per turn gives two turns, so 7 becomes 9, with
		// 300 seconds into the next turn. The timer shows 05:00 minus the 1.1 second wait, so it
		// starts 04:5. After fifteen days the count stops at 10.
		using (var game = new Game("coin=1", "CurrentTurn=7", Ago(1500)))
		{
			game.Run("wait 1.1");
			Assert.Equal("9", game.Text("TextTurn"));
			Assert.StartsWith("04:5", game.Text("TextTime"));
			Assert.Equal(9, game.Pref("CurrentTurn"));
		}
		using (var game = new Game("coin=1", "CurrentTurn=2", Ago(15 * 86400)))
			Assert.Equal("10", game.Text("TextTurn"));
	}

	[Fact]
	public void ATurnComesBackAfterSixHundredSecondsAndOneGroupSurvivesLoads()
	{
		// Polls for up to three real seconds for the 600th second to pass. At 10 turns the timer
		// shows 10:00. The Lives object is the same single instance after two scene loads.
		using var game = new Game("coin=1", "CurrentTurn=9", Ago(599));
		var lives = game.Obj("Lives");
		var clock = DateTime.Now;
		while (game.Text("TextTurn") == "9" && (DateTime.Now - clock).TotalSeconds < 3) game.Run("wait 0.1");
		Assert.Equal("10", game.Text("TextTurn"));
		Assert.Equal("10:00", game.Text("TextTime"));
		game.Run("click UIGameStart button_play", "click UIGameLevelSelect button_levelBonus");
		Assert.Equal(1, game.Count("Lives"));
		Assert.Same(lives, game.Obj("Lives"));
	}

	[Fact]
	public void TakingAndGivingATurnStopAtZeroAndTen()
	{
		// Each isSub takes one turn and is cleared. A second isSub at 0 keeps 0. isAdd at 10 keeps
		// 10. Taking a turn from 10 after 2000 seconds away gives 9 with the timer at 10:00, so
		// time spent while full is not counted.
		using var game = new Game("coin=1", "CurrentTurn=1", Ago(10));
		TurnPlays.isSub = true;
		game.Run("wait 0.04");
		TurnPlays.isSub = true;
		game.Run("wait 0.04");
		Assert.Equal("0", game.Text("TextTurn"));
		Assert.False(TurnPlays.isSub);
		using (var full = new Game("coin=1", "CurrentTurn=10"))
		{
			TurnPlays.isAdd = true;
			full.Run("wait 0.04");
			Assert.Equal("10", full.Text("TextTurn"));
		}
		using var away = new Game("coin=1", "CurrentTurn=10", Ago(2000));
		TurnPlays.isSub = true;
		away.Run("wait 0.1");
		Assert.Equal("9", away.Text("TextTurn"));
		Assert.Equal("10:00", away.Text("TextTime"));
	}

	[Fact]
	public void GemShopAsksTheStoreForEachPackAndAddsNoGems()
	{
		using var game = new Game();
		game.Run("click UIGameStart button_play", "click UIGameLevelSelect showInAppBuy");
		foreach (var buy in new[] { "button_buyMoney1", "button_buyMoney2", "button_buyMoney3" }) game.Run("click GemShop " + buy);
		// Each pack click logs a purchase cancelled line. The fourth space-separated word differs
		// per pack, giving three distinct values, and gems stay at 100.
		Assert.Equal(3, game.Log.Where(l => l.Contains("purchase cancelled")).Select(l => l.Split(' ')[3]).Distinct().Count());
		Assert.Equal(100, game.Pref("gem"));
		game.Run("click GemShop button_exitInapp");
		Assert.False(game.Shown("PanelNotGem"));
	}

	[Fact]
	public void SettingsPauseAndTheSoundToggleIsSavedAndAppliedOnLoad()
	{
		using var game = new Game().ToLevel(1);
		// Opening settings clears gamerun. The sound toggle sets it again, saves sound as 0 and
		// disables the camera's listener, and the next scene load sets AudioListener.volume to 0.
		// Toggling again restores sound as 1. Escape sets Runtime.quit.
		game.Run("click PanelSetting showSetting");
		Assert.False(UtilsUI.gamerun);
		Assert.True(game.Shown("PanelSetting"));
		game.Run("click PanelSetting button_soundToggle");
		Assert.True(UtilsUI.gamerun);
		Assert.Equal(0, game.Pref("sound"));
		Assert.False(Camera.main.GetComponent<AudioListener>().enabled);
		Assert.True(game.Get<Toggle>("SoundToggle").isOn);
		game.Run("click UIGamePlay button_menu", "wait 0.04");
		Assert.Equal(0f, AudioListener.volume);
		game.Run("click Level button_levelclick", "click PanelSetting button_soundToggle");
		Assert.Equal(1, game.Pref("sound"));
		Assert.True(Camera.main.GetComponent<AudioListener>().enabled);
		game.Run("click ButtonClickSound Play");
		Assert.Equal(1, game.Obj("SoundManager").GetComponents<AudioSource>()[(int)Sounds.ButtonClick].playCount);
		game.Run("key Escape");
		Assert.True(Runtime.quit);
	}
}
