/*
 * Checks the level-side components: fades run by StrahIUzhasControll2, the pause toggle, energy
 * pickups and sparks, tutorial hints, the Level28 and level 9 start-up, charge forces with their
 * drag control and halo, and the endless dodge mode. Where behaviour depends on the scene name, a
 * test sets it with SceneManager.Reset. Tests build objects through Fader and MakeCharge, advance
 * frames, and read Loaded and the static counters; some static flags are set back at the end.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : Scene
{
	/// <summary>
	/// Builds a Strah sprite carrying the Animation that StrahIUzhasControll2 drives for fades.
	/// </summary>
	static Animation Fader()
	{
		Animation fade = Add<SpriteRenderer>("Strah").gameObject.AddComponent<Animation>();
		fade.gameObject.AddComponent<StrahIUzhasControll2>();
		return fade;
	}

	/// <summary>
	/// The first child is halo and the second is wave, the order the halo test reaches through
	/// GetChild; value sets the starting Charge.Value.
	/// </summary>
	static ChargeValueChanger MakeCharge(float value)
	{
		SpriteRenderer sprite = Add<SpriteRenderer>("Charge");
		Add<SpriteRenderer>("halo", sprite.gameObject);
		Add<SpriteRenderer>("wave", sprite.gameObject);
		sprite.gameObject.AddComponent<Charge>().Value = value;
		return sprite.gameObject.AddComponent<ChargeValueChanger>();
	}

	[Fact]
	public void RestartFadesOnLevelScenesAndReloadsAtOnceElsewhere()
	{
		// On Level3 a restart fades. After 25 frames the wake clip plays backward at speed -1 with
		// the fader still present; 30 frames later the fader is gone, Level3 is reloaded, energy
		// is 0 and isRestart is cleared.
		SceneManager.Reset("Level3");
		Animation fade = Fader();
		Restart restart = Add<Restart>("Restart");
		Frame();
		energy.ochki = 4;
		Release(restart);
		Frame(25);
		Assert.Equal(-1, fade["StrahIUzhasWake"].speed);
		Assert.NotNull(GameObject.Find("Strah"));
		Frame(30);
		Assert.Null(GameObject.Find("Strah"));
		Assert.Equal("Level3", Loaded);
		Assert.Equal(0f, energy.ochki);
		Assert.False(StrahIUzhasControll2.isRestart);
		// In EndlessMode a pending isRestart acts on the first frame with no fade: the fader is
		// removed and energy is reset.
		SceneManager.Reset("EndlessMode");
		Fader();
		energy.ochki = 4;
		StrahIUzhasControll2.isRestart = true;
		Frame();
		Assert.Null(GameObject.Find("Strah"));
		Assert.Equal(0f, energy.ochki);
	}

	/// <summary>
	/// level2 fades for 25 frames before loading Menu 1, so one frame after the fade the scene is
	/// still level2; Level3 loads Menu 1 on the first frame. In both cases forbut.rendr, cleared
	/// after the call, ends true.
	/// </summary>
	[Theory]
	[InlineData("level2", 25)]
	[InlineData("Level3", 0)]
	public void ToMenuFadesFirstOnlyOnLowerLAndTScenes(string scene, int fadeFrames)
	{
		SceneManager.Reset(scene);
		Fader().GetComponent<StrahIUzhasControll2>().ToMenu();
		forbut.rendr = false;
		Frame(fadeFrames + 1);
		Assert.Equal(fadeFrames > 0 ? scene : "Menu 1", Loaded);
		Frame(30);
		Assert.Equal("Menu 1", Loaded);
		Assert.True(forbut.rendr);
	}

	[Fact]
	public void ToLevelsFadesAndLoadsTheMenuWithUpScene()
	{
		SceneManager.Reset("Level4");
		forbut pause = Add<forbut>("Pause");
		pause.aplay = true;
		StrahIUzhasControll2.upScene = false;
		// The pause button's aplay is cleared during the fade; 30 frames later Menu 1 is loaded
		// with upScene set.
		Fader().GetComponent<StrahIUzhasControll2>().ToLevels();
		Frame(25);
		Assert.False(pause.aplay);
		Assert.Equal("Level4", Loaded);
		Frame(30);
		Assert.Equal("Menu 1", Loaded);
		Assert.True(StrahIUzhasControll2.upScene);
	}

	/// <summary>
	/// The two-digit case checks that the whole level number is incremented, not just its last
	/// digit.
	/// </summary>
	[Theory]
	[InlineData("Level7", "Level8")]
	[InlineData("Level12", "Level13")]
	public void NextLevelFadesAndLoadsTheFollowingLevel(string level, string next)
	{
		SceneManager.Reset(level);
		StrahIUzhasControll2 control = Fader().GetComponent<StrahIUzhasControll2>();
		Frame();
		control.NextLevel();
		Frame(25);
		Assert.Equal(level, Loaded);
		Frame(30);
		Assert.Equal(next, Loaded);
	}

	[Fact]
	public void PauseButtonTogglesTheTextureAndTheOverlayOnceEachWay()
	{
		// The clip's length is 2, so the reverse play can be seen to start from its end.
		forbut.rendr = true;
		forbut pause = Add<GUITexture>("Pause").gameObject.AddComponent<forbut>();
		PauseSpriteChanger changer = pause.gameObject.AddComponent<PauseSpriteChanger>();
		changer.paused = new Texture();
		changer.notPaused = new Texture();
		Animation overlay = Add<SpriteRenderer>("Overlay").gameObject.AddComponent<Animation>();
		overlay.gameObject.AddComponent<StrahIUzhasControll>();
		AnimationState clip = overlay["StrahIUzhasPause"];
		clip.length = 2;
		Frame();
		Assert.Same(changer.notPaused, pause.GetComponent<GUITexture>().texture);
		Assert.Empty(overlay.played);
		// The first release pauses: rendr goes off, the paused texture shows, and the overlay clip
		// plays once at speed 3. The second release resumes, with a second play at speed -3 from
		// time 2.
		Release(pause);
		Frame(3);
		Assert.False(forbut.rendr);
		Assert.Same(changer.paused, pause.GetComponent<GUITexture>().texture);
		Assert.Single(overlay.played);
		Assert.Equal(3, clip.speed);
		Release(pause);
		Frame(3);
		Assert.True(forbut.rendr);
		Assert.Equal(2, overlay.played.Count);
		Assert.Equal(-3, clip.speed);
		Assert.Equal(2, clip.time);
	}

	[Fact]
	public void EnergyCountsOnceAndASparkReloadsTheLevel()
	{
		SceneManager.Reset("Level4");
		energy.ochki = 0;
		Animation pickup = Add<Animation>("Energy");
		pickup.gameObject.AddComponent<energy>();
		Collider2D hero = Add<Collider2D>("hero", tag: "Player");
		Collider2D rock = Add<Collider2D>("rock");
		// The untagged rock is ignored, and the Player counts only once although it enters twice,
		// so ochki goes from 0 to 1 and the energy clip plays once.
		pickup.gameObject.SendMessage("OnTriggerEnter2D", rock);
		pickup.gameObject.SendMessage("OnTriggerEnter2D", hero);
		pickup.gameObject.SendMessage("OnTriggerEnter2D", hero);
		Assert.Equal(1f, energy.ochki);
		Assert.Equal(new[] { "energy" }, pickup.played);
		forbut pause = Add<forbut>("Pause");
		pause.aplay = true;
		forbut.rendr = false;
		// The spark also ignores the rock. The Player resets ochki, turns rendr on and clears
		// aplay; one frame later the spark is gone and Level4 is reloaded.
		sparkdead spark = Add<sparkdead>("Spark");
		spark.gameObject.SendMessage("OnTriggerEnter2D", rock);
		Frame();
		Assert.NotNull(GameObject.Find("Spark"));
		spark.gameObject.SendMessage("OnTriggerEnter2D", hero);
		Assert.Equal(0f, energy.ochki);
		Assert.True(forbut.rendr);
		Assert.False(pause.aplay);
		Frame();
		Assert.Null(GameObject.Find("Spark"));
		Assert.Equal("Level4", Loaded);
	}

	[Fact]
	public void TutorialHandsPlayTheirHints()
	{
		SceneManager.Reset("level2");
		Animation hand = Add<Animation>("Hand");
		hand.gameObject.AddComponent<tutorialHandAnimation>();
		// On level2 the hint waits, playing nothing by frame 150 and tutorial by frame 250. On
		// level3 with orient false the vertical hint plays; orient is set back before the
		// assertion so a failure does not leave it false.
		Frame(150);
		Assert.Empty(hand.played);
		Frame(100);
		Assert.Equal(new[] { "tutorial" }, hand.played);
		SceneManager.Reset("level3");
		ChargeValueChanger.orient = false;
		hand = Add<Animation>("Hand");
		hand.gameObject.AddComponent<tutorialHandAnimation>();
		Frame(200);
		ChargeValueChanger.orient = true;
		Assert.Equal(new[] { "verticalTutorial2" }, hand.played);
	}

	[Fact]
	public void Level28ButtonsStaggerFromTheLevelLoadAndFreeTheRound()
	{
		// Running 500 frames before loading Level28 shows that the stagger is timed from the load,
		// not from the start.
		Frame(500);
		Application.LoadLevel("Level28");
		Frame();
		ButtonLevel28 buttons = Add<ButtonLevel28>("Buttons");
		Animation[] c = Enumerable.Range(0, 4).Select(i => Add<Animation>("b" + i, buttons.gameObject)).ToArray();
		// After 30 frames only child 1 has played; 50 frames later children 2 and 3 have played
		// too.
		c[1]["GameButtom1"].length = 2;
		Frame(30);
		Assert.Single(c[1].played);
		Assert.Empty(c[2].played);
		Frame(50);
		Assert.Single(c[2].played);
		Assert.Single(c[3].played);
		// A Player entering the trigger makes the Round-tagged body dynamic.
		Rigidbody2D round = Add<Rigidbody2D>("Round", tag: "Round");
		round.isKinematic = true;
		buttons.gameObject.SendMessage("OnTriggerEnter2D", Add<Collider2D>("hero", tag: "Player"));
		Assert.False(round.isKinematic);
	}

	[Fact]
	public void LevelNineNewStrahAndMechSkinRunFromStart()
	{
		forbut.rendr = true;
		Animation cam = Add<Animation>("Camera");
		Add<level9>("Level9").cam = cam.gameObject;
		Animation strah = Add<Animation>("Strah");
		// The clip starts at 0.7, so newStrah can be seen to rewind it to 0 before playing.
		strah["newStrah"].time = 0.7f;
		strah.gameObject.AddComponent<newStrah>();
		MechSkin mech = Add<MechSkin>("Mech");
		// The seven parts all start at (1, 0, 0). After one frame the first is untilted and the
		// next four tilt alternately; negative angles read back wrapped, so 359.45 is -0.55. Part
		// 1's y of sin(0.5°) fits a 0.5-degree turn at radius 1 about the origin.
		Transform[] parts = Enumerable.Range(0, 7).Select(i => Add<Transform>("part", mech.gameObject)).ToArray();
		foreach (Transform part in parts)
			part.position = new Vector3(1, 0, 0);
		Frame();
		Assert.False(forbut.rendr);
		Assert.Equal(new[] { "level9" }, cam.played);
		Assert.Equal(new[] { "newStrah" }, strah.played);
		Assert.Equal(0, strah["newStrah"].time);
		Assert.Equal(0f, parts[0].eulerAngles.z);
		Assert.Equal(new[] { 0.5f, 359.45f, 0.605f, 359.3345f }, parts.Skip(1).Take(4).Select(p => (float)System.Math.Round(p.eulerAngles.z, 4)));
		Assert.Equal(Mathf.Sin(0.5f * Mathf.PI / 180), parts[1].position.y, 4);
	}

	[Fact]
	public void ChargePushesOrPullsTheHeroWeakerWithDistance()
	{
		// A positive charge at the origin pushes a hero at x 2 along +x. At x 4, twice as far, the
		// push is a quarter as strong, so it falls with the square of the distance. A negative
		// value pulls, and a kinematic hero is not moved.
		Charge charge = MakeCharge(10).GetComponent<Charge>();
		Rigidbody2D hero = Add<Rigidbody2D>("hero", tag: "Player");
		hero.gravityScale = 0;
		hero.transform.position = new Vector3(2, 0, 0);
		Frame();
		float near = hero.velocity.x;
		Assert.True(near > 0);
		hero.velocity = new Vector2(0, 0);
		hero.transform.position = new Vector3(4, 0, 0);
		Frame();
		Assert.Equal(near / 4, hero.velocity.x, 5);
		charge.Value = -10;
		hero.velocity = new Vector2(0, 0);
		Frame();
		Assert.True(hero.velocity.x < 0);
		hero.isKinematic = true;
		hero.velocity = new Vector2(0, 0);
		Frame();
		Assert.Equal(0, hero.velocity.x);
	}

	[Fact]
	public void DraggingSetsTheChargeWithinItsRange()
	{
		ChargeValueChanger control = MakeCharge(0);
		Charge charge = control.GetComponent<Charge>();
		// Dragging from x 100 to 160 takes the value from 0 to 30, half a unit per pixel. The next
		// drag starts from 30, so moving 20 pixels left gives 20; far moves clamp at 50 and -50.
		Frame(30);
		Press(control, 100);
		Input.mousePosition.x = 160;
		Frame();
		Assert.Equal(30, charge.Value);
		Release(control, 160);
		Frame(30);
		Press(control, 100);
		Input.mousePosition.x = 80;
		Frame();
		Assert.Equal(20, charge.Value);
		Input.mousePosition.x = 400;
		Frame();
		Assert.Equal(50, charge.Value);
		Input.mousePosition.x = -400;
		Frame();
		Assert.Equal(-50, charge.Value);
		Release(control);
		// An immediate press at x 0 sets the value back to 0.
		Press(control);
		Assert.Equal(0, charge.Value);
		Release(control);
		Frame(30);
		// With chargeble off, the same drag changes nothing.
		control.chargeble = false;
		Press(control, 100);
		Input.mousePosition.x = 300;
		Frame();
		Assert.Equal(0, charge.Value);
	}

	[Fact]
	public void HaloShowsSignAndSizeAndTheWaveWidensAndFades()
	{
		// At 50 the halo has scale 0.75 and red 0.84; at -5 it shrinks to 0.232 with red 0.2. So
		// size follows magnitude and colour follows sign, while the wave grows and fades over
		// time.
		ChargeValueChanger control = MakeCharge(50);
		Transform halo = control.transform.GetChild(0), wave = control.transform.GetChild(1);
		Frame(3);
		Assert.Equal(0.75f, halo.localScale.x, 3);
		Assert.Equal(0.84f, halo.GetComponent<SpriteRenderer>().color.r, 3);
		float scale = wave.localScale.x, alpha = wave.GetComponent<SpriteRenderer>().color.a;
		Frame(10);
		Assert.True(wave.localScale.x > scale && wave.GetComponent<SpriteRenderer>().color.a < alpha);
		control.GetComponent<Charge>().Value = -5;
		Frame();
		Assert.Equal(0.232f, halo.localScale.x, 3);
		Assert.Equal(0.2f, halo.GetComponent<SpriteRenderer>().color.r, 3);
	}

	[Fact]
	public void DodgeBallsAimAtTheOriginHurtAndRestartTheMode()
	{
		// In EndlessMode the first ball appears between frames 45 and 55, moving at speed 3
		// straight toward the origin: the dot product of its unit velocity and unit position is
		// -1.
		SceneManager.Reset("EndlessMode");
		GameObject ball = SceneManager.Prefab(new GameObject("Ball"));
		ball.AddComponent<Rigidbody2D>().gravityScale = 0;
		ball.AddComponent<DangerousBall>();
		DodgeMode dodge = Add<DodgeMode>("hero", tag: "Player");
		dodge.DangerousBall = ball;
		Fader();
		Frame(45);
		Assert.Null(GameObject.Find("Ball(Clone)"));
		Frame(10);
		GameObject spawned = GameObject.Find("Ball(Clone)");
		Vector2 at = spawned.transform.position, velocity = spawned.GetComponent<Rigidbody2D>().velocity;
		Assert.Equal(3, Mathf.Sqrt(velocity.sqrMagnitude), 3);
		Assert.Equal(-1, velocity.normalized.x * at.normalized.x + velocity.normalized.y * at.normalized.y, 3);
		// A hit takes hp to 2. The ball survives OnBecameInvisible but is removed after a
		// following OnBecameVisible. At hp 0 the hero is gone within two frames.
		spawned.SendMessage("OnTriggerEnter2D", dodge.gameObject.AddComponent<Collider2D>());
		Assert.Equal(2, dodge.hp);
		spawned.SendMessage("OnBecameInvisible");
		Frame();
		Assert.Contains(spawned, (GameObject[])Object.FindObjectsOfType(typeof(GameObject)));
		spawned.SendMessage("OnBecameVisible");
		Frame();
		Assert.DoesNotContain(spawned, (GameObject[])Object.FindObjectsOfType(typeof(GameObject)));
		dodge.hp = 0;
		Frame(2);
		Assert.Null(GameObject.Find("hero"));
	}
}
