/*
 * Plays level scenes by dragging from the car to aim and releasing to launch, and by sending
 * enter, stay, exit and hit commands between named objects. The tests check the arrow, velocities,
 * the life bar, coins, stars, turns, the win and lose panels, ads, and where Next leads. World
 * turns screen pixels into world units at 64 pixels per unit around (640, 360); for example, (256,
 * 168) becomes (-6, -3).
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
	static Vector3 World(float x, float y) => new Vector3((x - 640) / 64f, (y - 360) / 64f, 0);

	static Game Level(int level, params string[] save)
	{
		// Every level test starts from the title through ToLevel, then runs rest Player before its
		// first drag.
		var game = new Game(save).ToLevel(level);
		return game.Run("rest Player");
	}

	[Fact]
	public void LaunchAimsTheArrowAndPushesTheCar()
	{
		using var game = Level(2);
		Vector3 car = game.Obj("Player").transform.position;
		game.Run("press 256 168", "move 224 136");
		Transform body = game.Obj("Body").transform, head = game.Obj("Head").transform;
		// Trace: the press at (-6, -3) and the move to (-6.5, -3.5) give a drag of about 0.707.
		// The arrow length is drag times 9/8, about 0.795. Launch speed is that length times 1000,
		// times 3, times fixedDeltaTime, along the direction from the car to the pointer. One
		// launch takes life from 1 to 0.83.
		float drag = Vector3.Distance(World(256, 168), World(224, 136));
		Assert.Equal(drag * 9 / 8, body.localScale.x, 4);
		Assert.Equal(Quaternion.Euler(0, 0, GameControl.GetAngle(World(224, 136), car)).zAngle, body.localRotation.zAngle, 3);
		Assert.True(head.position == body.GetChild(1).position);
		game.Run("release");
		Vector3 direction = (World(224, 136) - car).normalized;
		var velocity = game.Get<Rigidbody2D>("Player").velocity;
		Assert.Equal(direction.x * 1000 * drag * 9 / 8 * 3 * Time.fixedDeltaTime, velocity.x, 2);
		Assert.Equal(direction.y * 1000 * drag * 9 / 8 * 3 * Time.fixedDeltaTime, velocity.y, 2);
		Assert.Equal(1000 * Time.fixedDeltaTime, game.Get<Rigidbody2D>("Player").angularVelocity, 3);
		Assert.Equal(0.83f, game.Get<Slider>("Image_bar_life").value, 3);
		Assert.False(game.Shown("AimArrow"));
	}

	[Fact]
	public void GetAngleCoversEveryQuadrantAndEqualPoints()
	{
		Vector3 o = Vector3.zero;
		// The angle is measured from the second point to the first, in degrees. Lower right gives
		// -45 but lower left gives 225, so results are not kept to one range, and equal points
		// give 0.
		Assert.Equal(45, GameControl.GetAngle(new Vector3(1, 1, 0), o), 3);
		Assert.Equal(135, GameControl.GetAngle(new Vector3(-1, 1, 0), o), 3);
		Assert.Equal(225, GameControl.GetAngle(new Vector3(-1, -1, 0), o), 3);
		Assert.Equal(-45, GameControl.GetAngle(new Vector3(1, -1, 0), o), 3);
		Assert.Equal(90, GameControl.GetAngle(new Vector3(0, 2, 0), o), 3);
		Assert.Equal(0, GameControl.GetAngle(o, o));
	}

	[Fact]
	public void TheArrowStopsAtTwoAndAMovingCarCannotBeAimed()
	{
		using var game = Level(3);
		// A 6-unit drag still gives an arrow of length 2. Trace: 1000 times 2 times 3 times a 0.02
		// fixed step gives a speed of 120. While moving, the arrow stays hidden and a release
		// leaves the speed unchanged.
		game.Run("press 256 168", "move 640 168", "release");
		Assert.Equal(2, game.Obj("Body").transform.localScale.x, 4);
		Assert.Equal(120, game.Get<Rigidbody2D>("Player").velocity.magnitude, 2);
		game.Run("press 256 168", "move 640 168");
		Assert.False(game.Shown("AimArrow"));
		game.Run("release");
		Assert.Equal(120, game.Get<Rigidbody2D>("Player").velocity.magnitude, 2);
	}

	[Fact]
	public void LaunchesCostHealthLessWithGasolinAndTheLaunchAfterZeroLoses()
	{
		// Gasolin at 2 makes a launch cost 0.13 instead of 0.17. With a default car, six launches
		// reach 0 without losing, and only the seventh shows PanelLose, takes a turn (10 to 9) and
		// logs the Lose sound.
		using (var gas = Level(2, "car0=default;0;0;2;0"))
		{
			gas.Run("press 256 168", "move 300 168", "release");
			Assert.Equal(0.87f, gas.Get<Slider>("Image_bar_life").value, 3);
		}
		using var game = Level(2);
		for (int i = 0; i < 6; i++) game.Run("rest Player", "press 256 168", "move 300 168", "release");
		Assert.Equal(0, game.Get<Slider>("Image_bar_life").value);
		Assert.False(game.Shown("PanelLose"));
		game.Run("rest Player", "press 256 168", "move 300 168", "release", "wait 0.1");
		Assert.True(game.Shown("PanelLose"));
		Assert.Equal(9, game.Pref("CurrentTurn"));
		Assert.True(game.Logged("sound: Lose"));
	}

	[Fact]
	public void LevelOneIgnoresItsFirstFourPresses()
	{
		// On level 1 the first four drags do nothing; the fifth moves the car and costs no life.
		using var game = Level(1);
		for (int i = 0; i < 4; i++) game.Run("press 256 168", "move 300 168", "release");
		Assert.Equal(Vector2.zero, game.Get<Rigidbody2D>("Player").velocity);
		game.Run("press 256 168", "move 300 168", "release");
		Assert.NotEqual(Vector2.zero, game.Get<Rigidbody2D>("Player").velocity);
		Assert.Equal(1f, game.Get<Slider>("Image_bar_life").value);
	}

	[Fact]
	public void StarsCarsBombsAndLandingPayBounceAndLose()
	{
		using var game = Level(5, "car0=default;5;2;0;0");
		Assert.Equal("LEVEL 5", game.Text("TextLevel"));
		// Two stars add 150 coins (1000 to 1150) and leave coin and effect objects that are gone
		// after 3 seconds. A car hit at speed 30 adds 50 coins and takes iCola from 50 to 19.
		// Three more hits add 50 once and show one death effect, which follows the car 0.5 above
		// it. The car is darkened to a red value of 0.329.
		game.Run("enter Player star", "enter Player star");
		Assert.Equal(1150, game.Pref("coin"));
		Assert.Equal("1150", game.Text("CoinBar"));
		Assert.Equal(1, game.Count("star"));
		Assert.Equal(2, game.Count("Coin"));
		Assert.Equal(2, game.Count("EffectStar"));
		game.Run("wait 3");
		Assert.Equal(0, game.Count("Coin") + game.Count("EffectStar"));
		var car = game.Get<CarControl>("car");
		car.GetComponent<Rigidbody2D>().velocity = new Vector2(30, 0);
		game.Run("hit Player car");
		Assert.Equal(1200, game.Pref("coin"));
		Assert.Equal(50 - 30 - 1, car.iCola, 3);
		game.Run("hit Player car", "hit Player car", "hit Player car");
		Assert.Equal(1250, game.Pref("coin"));
		Assert.Equal(1, game.Count("EffectCarDie"));
		car.transform.position += new Vector3(2, 0, 0);
		game.Run("wait 0.02");
		Assert.True(game.Obj("EffectCarDie").transform.position == car.transform.position + new Vector3(0, 0.5f, 0));
		Assert.Equal(0.329f, car.GetComponent<SpriteRenderer>().color.r, 3);
		Assert.True(car.isDie);
		// Hitting land after a launch sets the vertical speed to 3, while at rest it stays 0. A
		// bomb hit loses, hides the bomb and darkens the player.
		game.Run("press 256 168", "move 300 168", "release", "hit Player land");
		Assert.Equal(3, game.Get<Rigidbody2D>("Player").velocity.y, 3);
		game.Get<Rigidbody2D>("Player").velocity = Vector2.zero;
		game.Run("hit Player land");
		Assert.Equal(0, game.Get<Rigidbody2D>("Player").velocity.y, 3);
		game.Run("hit Player bomb", "wait 0.1");
		Assert.True(game.Shown("PanelLose"));
		Assert.False(game.Shown("bomb"));
		Assert.Equal(0.329f, game.Get<SpriteRenderer>("Player").color.r, 3);
	}

	[Fact]
	public void ParkingAtRestCountsDownAndWins()
	{
		// Parking at rest counts down 3, 2, 1 one unit above the spot and then wins. Trace:
		// levelkey5 goes from 0 to 1 star, levelkey6 unlocks from -1 to 0, and bestscore rises
		// from 20 to 50. Stars appear 2 seconds after the win panel.
		using var game = Level(5, "levelkey5=0", "levelkey6=-1", "coin=1", "bestscore=20");
		game.Run("enter Player star", "enter Player park", "wait 1.1");
		Assert.Equal("3", game.Text("CountdownText"));
		Assert.True(game.Obj("CountdownText").transform.position == game.Obj("park").transform.position + Vector3.up);
		game.Run("wait 1");
		Assert.Equal("2", game.Text("CountdownText"));
		game.Run("wait 2");
		Assert.True(game.Shown("PanelWin"));
		Assert.False(game.Shown("CountdownText"));
		Assert.Equal(1, game.Pref("levelkey5"));
		Assert.Equal(0, game.Pref("levelkey6"));
		Assert.Equal(50, game.Pref("bestscore"));
		Assert.False(game.Shown("Star1"));
		game.Run("wait 2");
		Assert.True(game.Shown("Star1"));
		Assert.False(game.Shown("Star2"));
		Assert.Equal("50", game.Text("TextScore"));
		Assert.Equal("50", game.Text("TextBest"));
	}

	[Fact]
	public void LeavingTheSpotStopsTheCountdownAndALossBlocksTheWin()
	{
		using var game = Level(5, "levelkey5=3", "bestscore=900", "coin=1");
		// Leaving the spot hides and stops the countdown. A later win keeps the saved 3 stars and
		// best 900, so lower results do not replace them. A bomb hit before parking blocks the
		// win.
		game.Run("enter Player park", "stay Player park", "wait 1.5", "exit Player park");
		Assert.False(game.Shown("CountdownText"));
		game.Run("wait 4");
		Assert.False(game.Shown("PanelWin"));
		game.Run("enter Player park", "stay Player park", "wait 4.1");
		Assert.True(game.Shown("PanelWin"));
		Assert.Equal(3, game.Pref("levelkey5"));
		Assert.Equal(900, game.Pref("bestscore"));
		using var lost = Level(6);
		lost.Run("hit Player bomb", "enter Player park", "wait 5");
		Assert.False(lost.Shown("PanelWin"));
	}

	[Fact]
	public void ReloadMenuAndLossCostTurnsAndEveryFourthGameShowsAnAd()
	{
		// Reloading takes a turn, as do a loss followed by reload and going to the menu, giving 9,
		// 8 and 7. The fourth game's loss shows an interstitial between 0.9 and 1.1 seconds later.
		using var game = Level(2);
		game.Run("click UIGamePlay button_reload", "wait 0.1");
		Assert.Equal("Lever2", game.Scene);
		Assert.Equal(9, game.Pref("CurrentTurn"));
		game.Run("hit Player bomb", "click UIGamePlay button_reload", "wait 0.1");
		Assert.Equal(8, game.Pref("CurrentTurn"));
		game.Run("click UIGamePlay button_menu", "wait 0.1");
		Assert.Equal("GameSelectLevel", game.Scene);
		Assert.Equal(7, game.Pref("CurrentTurn"));
		Assert.Equal(0, AdsManager.interstitialsShown);
		game.Run("wait 1.5", "click Level#2 button_levelclick", "hit Player bomb", "wait 0.9");
		Assert.Equal(0, AdsManager.interstitialsShown);
		game.Run("wait 0.2");
		Assert.Equal(1, AdsManager.interstitialsShown);
	}

	[Fact]
	public void ReloadWithNoTurnsOpensBuyTurn()
	{
		// CurrentTime set to now gives no regenerated turn, so reloading with 0 turns opens
		// BuyTurn and spends nothing.
		using var game = Level(2, "CurrentTurn=0", "CurrentTime=" + DateTime.Now);
		game.Run("click UIGamePlay button_reload", "wait 0.1");
		Assert.True(game.Shown("BuyTurn"));
		Assert.Equal(0, game.Pref("CurrentTurn"));
	}

	static string Next(int level, params string[] save)
	{
		// Returns the scene, levelSelect and CHECKBONUS after Next, as one string separated by
		// spaces.
		using var game = Level(level, save);
		game.Run("click UIGamePlay button_nextlevel");
		return game.Scene + " " + UtilsUI.levelSelect + " " + game.Pref("CHECKBONUS");
	}

	[Fact]
	public void NextLevelGoesOnOrToTheBonusOnceOrTheGarageOrTheMap()
	{
		// After level 5 the first bonus opens once (CHECKBONUS 1); with bonus 1 unlocked, Next
		// goes to Lever6. After level 4 it opens the garage until the guide is done. After level
		// 25 it returns to the map, and from a bonus level it returns to the bonus map.
		Assert.Equal("Lever3 3 0", Next(2));
		Assert.Equal("bonus1 5 1", Next(5));
		Assert.Equal("Lever6 6 0", Next(5, "levelbonuskey1=1", "coin=1"));
		Assert.Equal("GameUpgrade 4 0", Next(4));
		Assert.Equal("Lever5 5 0", Next(4, "isCheckGuide=1", "coin=1"));
		Assert.Equal("GameSelectLevel 25 0", Next(25));
		using var game = new Game("levelbonuskey2=1", "coin=1");
		game.Run("click UIGameStart button_play", "click UIGameLevelSelect button_levelBonus", "wait 0.2", "click BonusLevel#2 button_levelclick");
		game.Run("click UIGamePlay button_nextlevel");
		Assert.Equal("GameSelectBounes", game.Scene);
	}
}
