/*
 * Xunit tests that drive the game through a Game helper, using text commands to click buttons,
 * wait game time, fire contacts and press, move and release the pointer. They then check texts,
 * shown objects, saved prefs, component values and positions. The tests cover the bonus levels,
 * the guides of levels one and two, the Help scene and the hit and landing effects. Each test
 * builds its own Game in a using statement, so whatever that helper holds is released when the
 * test ends.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ExtraTests
{
	/// <summary>
	/// Seeds coin=1000 and unlocks bonus level number bonus, then opens that level from the start
	/// screen. The 0.3 s wait comes before the level button is clicked. The returned game is
	/// already inside the bonus level.
	/// </summary>
	static Game Bonus(int bonus)
	{
		var game = new Game("coin=1000", "levelbonuskey" + bonus + "=1", "sound=1");
		return game.Run("click UIGameStart button_play", "click UIGameLevelSelect button_levelBonus", "wait 0.3", $"click BonusLevel#{bonus} button_levelclick");
	}

	[Fact]
	public void BonusLevelCountsDownPaysCoinsAndWinsAtZero()
	{
		using var game = Bonus(1);
		// The bonus countdown starts at 20 on entry and shows 19 after one second of game time.
		Assert.Equal("20", game.Text("TextLevel"));
		Assert.False(game.Shown("CountdownText") || game.Shown("boundRight") || game.Shown("boundLeft"));
		game.Run("wait 1");
		Assert.Equal("19", game.Text("TextLevel"));
		var star = game.Obj("star").transform;
		Vector3 before = star.position;
		// Four enters but only three stars collected: the coin rises by 4 (1000 to 1004) while
		// star_collect and the star count both settle at 3. The star that is hit is moved rather
		// than removed, so its position changes.
		for (int i = 0; i < 4; i++) game.Run("enter Player star");
		Assert.Equal(1004, game.Pref("coin"));
		Assert.Equal(3, PlayerControl.star_collect);
		Assert.Equal(3, game.Count("star"));
		Assert.True(star.position != before);
		var car = game.Get<CarControl>("car");
		car.GetComponent<Rigidbody2D>().velocity = new Vector2(30, 0);
		// The car gets a velocity of 30 along x before the hit. After the drag, one more coin is
		// paid (1005), iCola reads 50 and the life bar is full (1).
		game.Run("hit Player car", "rest Player", "press 256 168", "move 200 168", "release");
		Assert.Equal(1005, game.Pref("coin"));
		Assert.Equal(50, car.iCola);
		Assert.Equal(1f, game.Get<Slider>("Image_bar_life").value);
		// Only 19 s of the countdown have passed so far, so 18.9 s more brings it to 0 and shows
		// PanelWin. The extra 3 s wait then checks that the count stays at 0 rather than going
		// negative.
		game.Run("wait 18.9");
		Assert.True(game.Shown("PanelWin"));
		Assert.Equal("0", game.Text("TextLevel"));
		game.Run("wait 3");
		Assert.Equal("0", game.Text("TextLevel"));
		game.Run("click UIGamePlay button_nextlevel");
		Assert.Equal("GameSelectBounes", game.Scene);
	}

	[Fact]
	public void BonusStarsAreRemovedFromLevelEighteenOnAndTheBoundsWinInTurn()
	{
		// Bonus level 4 maps to levelSelect 20, which is at or past the level-eighteen threshold
		// in the test name. From that level on, an entered star is removed, so 3 stars become 2.
		using var game = Bonus(4);
		Assert.Equal(20, UtilsUI.levelSelect);
		game.Run("enter Player star", "wait 0.1");
		Assert.Equal(2, game.Count("star"));
		// boundRight is switched on by hand, since it starts hidden. A stay on it hides it and
		// shows boundLeft, and a stay on boundLeft then wins and hides boundLeft.
		game.Obj("boundRight").SetActive(true);
		game.Run("stay Player boundRight");
		Assert.True(game.Shown("boundLeft") && !game.Shown("boundRight"));
		game.Run("stay Player boundLeft");
		Assert.True(game.Shown("PanelWin"));
		Assert.False(game.Shown("boundLeft"));
	}

	[Fact]
	public void LevelOneGuideStepsOnEachClickAndTheHelpPanelsFollowContacts()
	{
		using var game = new Game().ToLevel(1);
		Transform arrow = game.Obj("HintArrow").transform, car = game.Obj("Player").transform;
		// The hint arrow starts straight above the player car, between 0.5 and 3 units higher.
		// After 0.3 s it has moved down by 1.5, checked to two decimals.
		Assert.Equal(car.position.x, arrow.position.x);
		float y = arrow.position.y;
		Assert.InRange(y, car.position.y + 0.5f, car.position.y + 3);
		game.Run("wait 0.3");
		Assert.Equal(y - 1.5f, arrow.position.y, 2);
		Assert.False(game.Shown("guide0"));
		game.Run("wait 1");
		Assert.True(game.Shown("guide0"));
		Assert.Equal(1, game.Get<Animator>("People").GetParameter("tt"));
		// The life bar's x scale is saved so the test can check that it shrinks by between 0.01
		// and 0.21 during guide step two, and returns exactly to the saved value at step three.
		float life = game.Obj("Image_bar_life").transform.localScale.x;
		game.Run("press 640 360");
		Assert.False(game.Shown("HintArrow"));
		Assert.True(game.Shown("guide1") && !game.Shown("guide0"));
		game.Run("press 640 360", "wait 0.5");
		Assert.True(game.Shown("guide2"));
		Assert.InRange(game.Obj("Image_bar_life").transform.localScale.x, life - 0.21f, life - 0.01f);
		game.Run("press 640 360");
		Assert.Equal(life, game.Obj("Image_bar_life").transform.localScale.x);
		Assert.True(game.Shown("guide3") && !game.Shown("GuideRight"));
		game.Run("press 640 360");
		Assert.True(game.Shown("GuideRight"));
		Assert.False(game.Shown("ListGuide"));
		game.Run("enter Player land");
		Assert.False(game.Shown("PanelGas"));
		// Entering land alone does not show PanelGas. A hit followed by an enter on the car shows
		// PanelTakeStar.
		game.Run("hit Player car", "enter Player car");
		Assert.True(game.Shown("PanelTakeStar"));
	}

	[Fact]
	public void LevelTwoGuideHidesOnTheFirstClickAndArrowsBobOverTheSpot()
	{
		using var game = new Game().ToLevel(2);
		game.Run("wait 1");
		Assert.True(game.Shown("Line0"));
		Transform doxe = game.Obj("DOxe").transform, pack = game.Obj("PackArrowP").transform, park = game.Obj("park").transform;
		// DOxe and PackArrowP line up with park on x to three decimals. PackArrowP rises 0.4 in
		// 0.2 s, which is the bob checked here.
		Assert.Equal(park.position.x, doxe.position.x, 3);
		Assert.Equal(park.position.x, pack.position.x, 3);
		float y = pack.position.y;
		game.Run("wait 0.2");
		Assert.Equal(y + 0.4f, pack.position.y, 2);
		game.Run("press 640 360");
		Assert.False(game.Shown("Tyson") || game.Shown("ParkMarker"));
	}

	[Fact]
	public void HelpLaunchesWithTheRawDragAndLeadsToMain()
	{
		using var game = new Game();
		game.Run("click UIGameStart button_play", "click UIGameLevelSelect button_tip", "press 640 552");
		Assert.Equal(1, game.Get<Animator>("_Help").GetParameter("speed"));
		game.Run("release");
		Assert.False(game.Shown("_Help"));
		game.Run("click GameControl onClickReplay");
		Assert.Equal("main", game.Scene);
		Application.LoadLevel("Help");
		// After 0.04 s, two 0.02 s frames, a drag of 192 screen pixels upward launches the player.
		// Its y velocity is expected to be 1000 * 3 * fixedDeltaTime, which is 60 with the 0.02
		// step.
		game.Run("wait 0.04", "press 256 168", "move 256 360", "release");
		Assert.False(game.Shown("_Help"));
		Assert.Equal(1000 * 3 * Time.fixedDeltaTime, game.Get<Rigidbody2D>("Player").velocity.y, 2);
		// Each Continue advances GV.idLevel by one. HelpCar is absent at level 1 and appears once
		// at level 2, and Replay keeps level 2.
		game.Run("click GameControl onClickContinues");
		Assert.Equal(1, GV.idLevel);
		Assert.Equal(0, game.Count("HelpCar"));
		game.Run("click GameControl onClickContinues");
		Assert.Equal(2, GV.idLevel);
		Assert.Equal(1, game.Count("HelpCar"));
		game.Run("click GameControl onClickReplay");
		Assert.Equal(2, GV.idLevel);
	}

	[Fact]
	public void EffectsPlayMoveAndRemoveOrOnlyHideThemselves()
	{
		using var game = new Game().ToLevel(5);
		Assert.Equal("Default", game.Get<SpriteRenderer>("car").sortingLayerName);
		Assert.Equal(0, game.Get<SpriteRenderer>("car").sortingOrder);
		game.Run("rest Player", "enter Player star", "hit Player landSpace");
		Transform star = game.Obj("EffectStar").transform, spark = game.Obj("Spark").transform;
		Vector3 sparkAt = spark.position;
		// The star's turn angle comes from its quaternion as 2·acos(w) in degrees. Half a second
		// later it has turned 20 degrees more, a rate of 40 degrees per second.
		double turned = 2 * System.Math.Acos(star.rotation.w) * 180 / System.Math.PI;
		game.Run("wait 0.5");
		Assert.Equal(turned + 20, 2 * System.Math.Acos(star.rotation.w) * 180 / System.Math.PI, 1);
		Assert.True(spark.position != sparkAt);
		game.Run("wait 1.1");
		Assert.Equal(0, game.Count("EffectStar"));
		Assert.False(game.Shown("LandEffect"));
		Assert.NotNull(game.Obj("LandEffect"));
		game.Run("hit Player car");
		var hit = game.Obj("EffectCarHit");
		Assert.True(hit.GetComponent<ParticleSystem>().enableEmission && game.Get<ParticleSystem>("Sparks").isPlaying);
		Vector3 hitAt = hit.transform.position;
		game.Run("wait 0.02");
		// A hit effect moving at 30 units per second covers 30 × 0.02 = 0.6 in one 0.02 s frame,
		// checked to three decimals.
		Assert.Equal(30 * 0.02f, Vector3.Distance(hit.transform.position, hitAt), 3);
		game.Run("hit Player bomb");
		var wreck = game.Obj("EffectCarDie");
		Assert.Equal("player", wreck.GetComponent<Renderer>().sortingLayerName);
		Assert.Equal(4, wreck.GetComponent<Renderer>().sortingOrder);
		Vector3 smoke = game.Obj("Smoke").transform.position;
		game.Run("wait 0.5");
		Assert.True(game.Obj("Smoke").transform.position != smoke);
		// After 1.5 s in all, the car-death effect has removed itself, while LandEffect was only
		// hidden and still exists.
		game.Run("wait 1");
		Assert.Equal(0, game.Count("EffectCarDie"));
	}
}
