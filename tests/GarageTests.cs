/*
 * Tests the garage by booting a save, loading the GameUpgrade scene directly and driving its
 * buttons. They check car browsing and buying, skill upgrades paid in coins or, when the command
 * ends in true, in gems, the prices and level bars shown, the fallbacks to the gem shop, and the
 * first-visit guide. Every test builds its own Game, so the statics and the save start fresh each
 * time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests
{
	/// <summary>
	/// The short wait lets the scene's start-up run before a test reads its objects.
	/// </summary>
	static Game Garage(params string[] save)
	{
		var game = new Game(save);
		Application.LoadLevel("GameUpgrade");
		return game.Run("wait 0.04");
	}

	/// <summary>
	/// An active coin button in a skill row means that the shown car's skills can be bought.
	/// </summary>
	static bool Buttons(Game game, string row) => game.Obj(row).transform.FindChild("ButtonCoin").gameObject.activeSelf;
	/// <summary>
	/// Reads the label under the named button of a skill row: a price, or MAX at the top level.
	/// </summary>
	static string Price(Game game, string row, string button) => game.Obj(row).transform.FindChild(button).GetComponentInChildren<Text>().text;

	[Fact]
	public void BuyingAndUpgradingACarIsSavedAndUsedInPlay()
	{
		// Trace: car1 costs 40 gems, so 100 becomes 60. Impact is then bought with coins, taking
		// 20000 to 15000. Armor and Gasolin are bought with gems, taking 60 to 50. Each skill
		// field in the saved car string moves from 0 to 1.
		using var game = Garage("isCheckGuide=1", "coin=20000", "gem=100", "levelkey2=0");
		Assert.Equal("car0", game.Get<Image>("ImageCar").sprite.name);
		Assert.True(game.Shown("ButtonGo"));
		game.Run("click UIGameUpgrade button_next");
		Assert.Equal("car1", game.Get<Image>("ImageCar").sprite.name);
		Assert.Equal("40", game.Obj("ButtonBuy").GetComponentInChildren<Text>().text);
		Assert.False(Buttons(game, "SkillImpact"));
		Assert.False(game.Shown("ButtonGo"));
		game.Run("click UIGameUpgrade button_BuyCar");
		Assert.Equal(60, game.Pref("gem"));
		Assert.Equal("default;0;0;0;0", PlayerPrefs.GetString("car1"));
		Assert.Equal("-40", game.Text("EffectGemFly"));
		Assert.True(game.Shown("ButtonGo") && Buttons(game, "SkillImpact"));
		game.Run("click UIGameUpgrade button_upgrade_Impact", "click UIGameUpgrade button_upgrade_Armor true", "click UIGameUpgrade button_upgrade_Gasolin true");
		Assert.Equal(15000, game.Pref("coin"));
		Assert.Equal(50, game.Pref("gem"));
		Assert.Equal("default;1;1;1;0", PlayerPrefs.GetString("car1"));
		Assert.Equal("10000", Price(game, "SkillImpact", "ButtonCoin"));
		Assert.Equal("10", Price(game, "SkillArmor", "ButtonGem"));
		Assert.Equal("bar1", game.Obj("SkillGasolin").GetComponentInChildren<Image>().sprite.name);
		game.Run("click UIGameUpgrade button_goSelectLevel", "wait 1.5", "click Level#2 button_levelclick", "rest Player");
		Assert.Equal("car1", game.Get<SpriteRenderer>("Player").sprite.name);
		// With Armor and Gasolin at 1, one launch leaves life at 0.85. The same launch with a
		// default car leaves 0.83 in the play tests.
		game.Run("press 256 168", "move 200 100", "release");
		Assert.Equal(0.85f, game.Get<Slider>("Image_bar_life").value, 3);
	}

	[Fact]
	public void SkillPricesFollowTheLevelUpToMax()
	{
		// Impact at level 4 costs 25000 coins or 25 gems. Paying gems takes 100 to 75, and both
		// buttons then read MAX with bar5 shown. A further gem click spends nothing and opens the
		// gem shop panel.
		using var game = Garage("isCheckGuide=1", "coin=1000", "gem=100", "car0=default;4;0;0;0");
		Assert.Equal("25000", Price(game, "SkillImpact", "ButtonCoin"));
		Assert.Equal("25", Price(game, "SkillImpact", "ButtonGem"));
		game.Run("click UIGameUpgrade button_upgrade_Impact true");
		Assert.Equal(75, game.Pref("gem"));
		Assert.Equal("MAX", Price(game, "SkillImpact", "ButtonCoin"));
		Assert.Equal("MAX", Price(game, "SkillImpact", "ButtonGem"));
		Assert.Equal("bar5", game.Obj("SkillImpact").GetComponentInChildren<Image>().sprite.name);
		game.Run("click UIGameUpgrade button_upgrade_Impact true");
		Assert.Equal(75, game.Pref("gem"));
		Assert.True(game.Shown("PanelNotGem"));
	}

	[Fact]
	public void TooFewCoinsDoesNothingAndTooFewGemsOpensTheShop()
	{
		// Without true, a coin upgrade that cannot be paid leaves coins at 4999 and opens nothing.
		// With true, 4 gems are too few and the shop opens. Backing from car0 reaches car5, whose
		// purchase also fails to the shop and leaves its save string empty.
		using var game = Garage("isCheckGuide=1", "coin=4999", "gem=4");
		game.Run("click UIGameUpgrade button_upgrade_Armor");
		Assert.Equal(4999, game.Pref("coin"));
		Assert.False(game.Shown("PanelNotGem"));
		game.Run("click UIGameUpgrade button_upgrade_Armor true");
		Assert.True(game.Shown("PanelNotGem"));
		game.Run("click GemShop button_exitInapp", "click UIGameUpgrade button_back", "click UIGameUpgrade button_BuyCar");
		Assert.True(game.Shown("PanelNotGem"));
		Assert.Equal(4, game.Pref("gem"));
		Assert.Equal("", PlayerPrefs.GetString("car5"));
	}

	[Fact]
	public void BrowsingWrapsAroundAndAnEmptySaveLocksEveryCarButTheFirst()
	{
		// Back from car0 wraps to car5, priced at 200. Next then wraps to car0, which has no buy
		// button. An empty car string parses as locked (lockcar 1).
		using var game = Garage("isCheckGuide=1", "coin=1");
		game.Run("click UIGameUpgrade button_back");
		Assert.Equal("car5", game.Get<Image>("ImageCar").sprite.name);
		Assert.Equal("200", game.Obj("ButtonBuy").GetComponentInChildren<Text>().text);
		Assert.Equal(5, UtilsUI.carSelect);
		game.Run("click UIGameUpgrade button_next");
		Assert.Equal("car0", game.Get<Image>("ImageCar").sprite.name);
		Assert.False(game.Shown("ButtonBuy"));
		Assert.Equal(1, CarInformation.fromString("").lockcar);
	}

	[Fact]
	public void FirstVisitGuideTalksStepsAutoBuysAndEndsInTheShop()
	{
		// With no save the guide runs. Its animator parameter tt is 1 while a line is being told
		// and 0 once it is done, and each press moves to the next line. After the lines, the guide
		// buys car1 (100 to 60), upgrades one skill (to 55, saved as one Impact level) and spends
		// 10 more gems (to 45). It then marks isCheckGuide as 1 and opens the shop after 1.5
		// seconds.
		using var game = Garage();
		var talk = game.Get<Animator>("People");
		Assert.Equal(1, talk.GetParameter("tt"));
		game.Run("wait 0.3");
		Assert.Equal("Guide line 1", game.Text("Line0"));
		game.Run("wait 1");
		Assert.Equal(0, talk.GetParameter("tt"));
		game.Run("press 640 360");
		Assert.Equal(1, talk.GetParameter("tt"));
		Assert.True(game.Shown("Line1") && !game.Shown("Line0"));
		game.Run("press 640 360", "press 640 360");
		Assert.False(game.Shown("GuidePanel"));
		Assert.True(game.Shown("GuideStep0"));
		Assert.Equal("car1", game.Get<Image>("ImageCar").sprite.name);
		game.Run("press 640 360");
		Assert.Equal(60, game.Pref("gem"));
		Assert.True(game.Shown("GuideStep1"));
		game.Run("wait 0.6");
		Assert.Equal(55, game.Pref("gem"));
		Assert.Equal("default;1;0;0;0", PlayerPrefs.GetString("car1"));
		game.Run("press 640 360", "wait 0.6", "press 640 360", "wait 0.6", "press 640 360");
		Assert.Equal(1, game.Pref("isCheckGuide"));
		Assert.Equal(45, game.Pref("gem"));
		Assert.False(game.Shown("PanelNotGem"));
		game.Run("wait 1.5");
		Assert.True(game.Shown("PanelNotGem"));
		// With levelSelect at 4, the garage's level button opens Lever5 rather than the map, and a
		// reloaded garage no longer shows the guide.
		UtilsUI.levelSelect = 4;
		game.Run("click UIGameUpgrade button_goSelectLevel");
		Assert.Equal("Lever5", game.Scene);
		Application.LoadLevel("GameUpgrade");
		game.Run("wait 0.04");
		Assert.False(game.Shown("GuidePanel"));
	}
}
