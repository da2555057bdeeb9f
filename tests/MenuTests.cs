/*
 * Checks the menus: the splash screen, the menu ball that picks an item by collision, the item
 * flags that exit buttons clear, the fading exit button, locked and unlocked level buttons, the
 * skin choice screen and a few pointer buttons. Tests drive them with collision, trigger and mouse
 * messages, then compare the clips played and the Loaded scene name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void SplashPlaysTheLogoThenLoadsTheMenu()
	{
		Animation text = Add<Animation>("Text");
		Add<ZeroScript>("Zero").Text = text.gameObject;
		// Nothing plays by frame 110; LogoText has played by frame 340 with nothing loaded yet,
		// and Menu 1 is loaded by frame 360.
		Frame(110);
		Assert.Empty(text.played);
		Frame(230);
		Assert.Equal(new[] { "LogoText" }, text.played);
		Assert.Equal("", Loaded);
		Frame(20);
		Assert.Equal("Menu 1", Loaded);
	}

	/// <summary>
	/// The item is chosen by the name of the object hit. Opt loads nothing, and only Exit asks to
	/// quit.
	/// </summary>
	[Theory]
	[InlineData("Start", "LevelSelect", false)]
	[InlineData("Mode", "EndlessMode", false)]
	[InlineData("Char", "Menu2", false)]
	[InlineData("Opt", "", false)]
	[InlineData("Exit", "", true)]
	public void MenuBallActsOnTheItemItHits(string item, string scene, bool quits)
	{
		Add<MainMenu>("Ball").gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject(item)));
		Frame();
		Assert.Equal(scene, Loaded);
		Assert.Equal(quits, Application.quitRequested);
	}

	[Fact]
	public void ItemsSetOnReleaseAndAnExitPressClearsFive()
	{
		Component[] items = { Add<MenuStart>("a"), Add<MenuMode>("b"), Add<MenuOptions>("c"), Add<MenuExit>("d"), Add<MenuCharacter>("e"), Add<MenuAchi>("f"), Add<MenuBook>("g") };
		// The same check runs for exit and for EditorExit. Each pass releases every item again, so
		// the flags are set before the press clears them; MenuAchi and MenuBook stay set.
		foreach (Component exitButton in new Component[] { Add<GUITexture>("exit").gameObject.AddComponent<exit>(), Add<GUITexture>("EditorExit").gameObject.AddComponent<EditorExit>() })
		{
			foreach (Component item in items)
				Release(item);
			Assert.True(MenuStart.isActive && MenuMode.isActive && MenuOptions.isActive && MenuExit.isActive && MenuCharacter.isActive);
			Press(exitButton);
			Assert.False(MenuStart.isActive || MenuMode.isActive || MenuOptions.isActive || MenuExit.isActive || MenuCharacter.isActive);
			Assert.True(MenuAchi.isActive && MenuBook.isActive);
		}
	}

	[Fact]
	public void ExitFadesInGreysAndInMenu2FirstClearsTheSkin()
	{
		SceneManager.Reset("Menu2");
		GUITexture texture = Add<GUITexture>("Exit");
		exit button = texture.gameObject.AddComponent<exit>();
		// The texture reaches alpha 0.5 by frame 56 and nearly 1 by frame 156, and a press greys
		// it to red 0.3. In Menu2 the first release only clears CustomSled.Selected; the second
		// loads Menu 1.
		Frame(56);
		Assert.Equal(0.5f, texture.color.a, 2);
		Frame(100);
		Assert.InRange(texture.color.a, 0.98f, 1);
		Press(button);
		Assert.Equal(0.3f, texture.color.r);
		CustomSled.Selected = true;
		Release(button);
		Frame();
		Assert.False(CustomSled.Selected);
		Assert.Equal("Menu2", Loaded);
		Release(button);
		Frame();
		Assert.Equal("Menu 1", Loaded);
	}

	[Fact]
	public void LevelButtonLoadsOnATapOnlyWhenUnlocked()
	{
		SpriteRenderer button = Add<SpriteRenderer>("Level5");
		LevelButton level = button.gameObject.AddComponent<LevelButton>();
		SpriteRenderer[] parts = Enumerable.Range(0, 4).Select(i => Add<SpriteRenderer>("part", button.gameObject)).ToArray();
		// At x 6 the button has scale 2 and its third part is at half alpha. A tap loads only
		// while the fourth part is disabled and the pointer moved little: a 50-pixel move is
		// ignored, while a 9-pixel move loads.
		button.transform.position = new Vector3(6, 0, 0);
		Frame();
		Assert.Equal(0.5f, parts[2].color.a, 3);
		Assert.Equal(2f, button.transform.localScale.x, 3);
		Press(level, 100);
		Release(level, 105);
		Frame();
		Assert.Equal("", Loaded);
		parts[3].enabled = false;
		Press(level, 100);
		Release(level, 150);
		Frame();
		Assert.Equal("", Loaded);
		Press(level, 100);
		Release(level, 91);
		Frame();
		Assert.Equal("Level5", Loaded);
	}

	[Fact]
	public void SkinChoicePlaysAndExitPlaysItBackward()
	{
		SceneManager.Reset("Menu2");
		// These selections are cleared because they persist across tests.
		CustomLight.Selected = CustomMech.Selected = CustomSled.Selected = HeroSkin.Light = HeroSkin.Mech = HeroSkin.Sled = false;
		Animation menu = Add<Animation>("CustomMenu");
		SkinControll skins = menu.gameObject.AddComponent<SkinControll>();
		Animation[] a = "light trail mech gradC haloC mainC mechC lightC trailC".Split(' ').Select(n => Add<Animation>(n)).ToArray();
		skins.light = a[0].gameObject; skins.trail = a[1].gameObject; skins.mech = a[2].gameObject;
		skins.gradC = a[3].gameObject; skins.haloC = a[4].gameObject; skins.mainC = a[5].gameObject;
		skins.mechC = a[6].gameObject; skins.lightC = a[7].gameObject; skins.trailC = a[8].gameObject;
		CustomLight light = Add<CustomLight>("Light");
		CustomMech mech = Add<CustomMech>("Mech");
		exit back = Add<GUITexture>("Exit").gameObject.AddComponent<exit>();
		Frame();
		// Choosing light plays one clip on each piece listed and on the menu, reverses mainCHide
		// on lightC, and leaves mechC alone. Exit then plays each of these a second time in the
		// opposite direction, SelectLight from its end. Choosing mech afterwards hides light and
		// shows mech.
		Release(light);
		Frame(3);
		Assert.True(HeroSkin.Light && !HeroSkin.Mech && !HeroSkin.Sled);
		Assert.Equal("SelectLight HideTrail HideMech GradCHide HaloCHide mainCHide mainCHide HideCusMenu", string.Join(" ", a.Take(6).Append(a[7]).Append(menu).Select(x => x.played.Single())));
		Assert.Equal(-1, a[7]["mainCHide"].speed);
		Assert.Empty(a[6].played);
		Release(back);
		Frame(3);
		Assert.False(CustomLight.Selected);
		Assert.True(new[] { a[0], a[1], a[3], a[7], menu }.All(x => x.played.Count == 2));
		Assert.Equal(-1, a[0]["SelectLight"].speed);
		Assert.Equal(a[0]["SelectLight"].length, a[0]["SelectLight"].time);
		Assert.Equal(-1, a[3]["GradCHide"].speed);
		Assert.Equal(1, a[7]["mainCHide"].speed);
		Release(mech);
		Frame(3);
		Assert.True(HeroSkin.Mech && !HeroSkin.Light);
		Assert.Equal("HideLight SelectMech mainCHide", string.Join(" ", new[] { a[0], a[2], a[6] }.Select(x => x.played.Last())));
		Assert.Equal(3, menu.played.Count);
		LightC.LightCBool = MechC.MechCBool = TrailC.TrailCBool = false;
		// Each colour button sets its flag on press.
		Press(Add<LightC>("L"));
		Press(Add<MechC>("M"));
		Press(Add<TrailC>("T"));
		Assert.True(LightC.LightCBool && MechC.MechCBool && TrailC.TrailCBool);
	}

	[Fact]
	public void TestAndAdminButtonsAnswerThePointer()
	{
		GameObject hero = new GameObject("hero") { tag = "Player" };
		Animation[] children = Enumerable.Range(0, 13).Select(i => Add<Animation>("c", hero)).ToArray();
		Add<PVPMode>("PVP");
		Add<adminbutton>("Admin");
		// A press near the top left plays AtackForm on the hero's thirteenth child. Presses at the
		// left edge above or below mid-height set compl to 50 or to 0.
		Input.mousePosition = new Vector3(150, Screen.height - 150, 0);
		Frame();
		Assert.Empty(children[12].played);
		Input.mousePressed = true;
		Frame();
		Assert.Equal(new[] { "AtackForm" }, children[12].played);
		Input.mousePosition = new Vector3(10, Screen.height / 2 + 50, 0);
		Input.mousePressed = true;
		Frame();
		Assert.Equal(50, PlayerPrefs.GetInt("compl"));
		Input.mousePosition = new Vector3(10, Screen.height / 2 - 50, 0);
		Input.mousePressed = true;
		Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("compl"));
		isClicked clicked = Add<isClicked>("Clicked");
		Release(clicked);
		Assert.True(clicked.isClickedObj);
	}
}
