/*
 * Exercises the level editor and level sharing through small hand-built scenes: each test advances
 * frames, sends mouse, touch and trigger messages, and then checks positions, flags and the loaded
 * scene. The editor tests start from Editor, which wires an obj_menu camera and clears the static
 * editor flags that keep their values between tests. The sharing tests run a LevelServer on a port
 * picked in the static constructor and set as the HTTP proxy, so requests made through WWW reach
 * it. Sharing wires a SaveLevel, Piece marks prefabs with a SaveBeacon, and Snapshot turns the
 * scene into a comparable string.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EditorTests : Scene
{
	/// <summary>
	/// Builds the editor camera with its Save and Run buttons and its Set and Trash objects, and
	/// returns its obj_menu so a test can reach further members. The statics are cleared here
	/// because they carry over from earlier tests.
	/// </summary>
	static obj_menu Editor()
	{
		obj_menu menu = Add<Camera>("Main Camera", tag: "MainCamera").gameObject.AddComponent<obj_menu>();
		menu.saveB = Add<Button>("Save");
		menu.runB = Add<Button>("Run");
		menu.Set = new GameObject("Set");
		menu.trash = new GameObject("Trash");
		obj_menu.isPlaying = obj_menu.isUseGrvity = EditorWin.isWon = false;
		forbut.rendr = true;
		return menu;
	}

	[Fact]
	public void PaletteItemsEaseIntoScrollingSlotsAndPlacePieces()
	{
		obj_menu menu = Editor();
		menu.n = 8;
		GameObject piece = SceneManager.Prefab(new GameObject("eborder"));
		EditorHeroSelect[] items = Enumerable.Range(0, 8).Select(i => Add<SpriteRenderer>("item" + i).gameObject.AddComponent<EditorHeroSelect>()).ToArray();
		for (int i = 0; i < 8; i++)
		{
			items[i].numb = i;
			items[i].target = piece;
			items[i].gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
			menu.obj[i] = items[i].gameObject;
		}
		// Resting targets for the eight items. After 100 frames each item sits on its target, as
		// item 3 at -7.5 shows; the first item is fully opaque, while the fourth's alpha is driven
		// to -4.
		float[] slots = { 2.5f, 0, -2.5f, -7.5f, -10, -12.5f, -15, -17.5f };
		Frame(100);
		Assert.Equal(slots, menu.targets);
		Assert.Equal(-7.5f, items[3].transform.position.y, 3);
		Assert.Equal(1f, items[0].GetComponent<SpriteRenderer>().color.a, 3);
		Assert.Equal(-4f, items[3].GetComponent<SpriteRenderer>().color.a, 3);
		// With the list already at its top slots, a release of Down must not move the targets.
		Release(Add<downobj>("Down"));
		Frame();
		Assert.False(downobj.isPressed);
		Assert.Equal(slots, menu.targets);
		// Up shifts every target by one slot and puts 7.5 at the front, so item 1 eases to 2.5,
		// where item 0 was.
		Release(Add<upobj>("Up"));
		Frame(100);
		Assert.Equal(new[] { 7.5f, 2.5f, 0, -2.5f, -7.5f, -10, -12.5f, -15 }, menu.targets);
		Assert.Equal(2.5f, items[1].transform.position.y, 3);
		// Setting the press flag directly, without a release, restores the original targets within
		// one frame; only targets are checked, not positions.
		downobj.isPressed = true;
		Frame();
		Assert.Equal(slots, menu.targets);
		// Pressing a palette item instantiates its target prefab at the item's own position.
		Press(items[2]);
		Assert.Equal(items[2].transform.position, GameObject.Find("eborder(Clone)").transform.position);
	}

	[Fact]
	public void PiecesDragByTouchScaleRotateAndDeleteInTheCorner()
	{
		Editor();
		// The clone name matters, because the final delete check finds the piece by it.
		TranformatioN piece = Add<Collider2D>("PlatformEdit(Clone)").gameObject.AddComponent<TranformatioN>();
		piece.transform.position = new Vector3(1, 1, 0);
		piece.transform.localScale = new Vector3(1, 2, 1);
		// A touch must begin on the piece before a Moved touch with the same fingerId drags it;
		// after two frames of moving, the piece sits at (3, 0, 0).
		Input.touches = new[] { new Touch { fingerId = 3, position = new Vector2(712 + 36, 432 - 72), phase = TouchPhase.Began } };
		Frame();
		Input.touches = new[] { new Touch { fingerId = 3, position = new Vector2(712 + 36 + 144, 432 - 144), phase = TouchPhase.Moved } };
		Frame(2);
		Assert.Equal(new Vector3(3, 0, 0), piece.transform.position);
		// After the touch ends, a new Moved touch with no Began for that finger must not drag the
		// piece again.
		Input.touches[0].phase = TouchPhase.Ended;
		Frame();
		Input.touches = new[] { new Touch { fingerId = 3, position = new Vector2(100, 100), phase = TouchPhase.Moved } };
		Frame(2);
		Assert.Equal(new Vector3(3, 0, 0), piece.transform.position);
		Input.touches = new Touch[0];
		// A mouse release over the piece makes it the editor's selected target.
		Release(piece, 600, 600);
		Assert.Same(piece.gameObject, obj_menu.target);
		// Holding the mouse here is expected to scale x by 1.01 per frame, so ten frames give
		// 1.01^10, about 1.1046, while y is expected to be 1.
		Input.mouseHeld = true;
		Input.mousePosition = new Vector3(784, 432, 0);
		Frame(10);
		Assert.Equal((float)System.Math.Pow(1.01, 10), piece.transform.localScale.x, 4);
		Assert.Equal(1f, piece.transform.localScale.y);
		// Holding further right turns the piece instead; five frames are expected to reach 15
		// degrees.
		Input.mousePosition = new Vector3(928, 432, 0);
		Frame(5);
		Assert.Equal(15f, piece.transform.eulerAngles.z, 3);
		Input.mouseHeld = false;
		// A release at (10, 10) deletes the piece only outside play: during play it survives, and
		// in edit mode it is gone after the next frame.
		obj_menu.isPlaying = true;
		Release(piece, 10, 10);
		Frame();
		Assert.NotNull(GameObject.Find("PlatformEdit(Clone)"));
		obj_menu.isPlaying = false;
		Release(piece, 10, 10);
		Frame();
		Assert.Null(GameObject.Find("PlatformEdit(Clone)"));
	}

	[Fact]
	public void HeroPhysicsFollowsPlayAndGravityAndMillAnchorsFollowMills()
	{
		Editor();
		// Outside play, a Player-tagged hero is kept kinematic with no gravity, and a mill's
		// connectedAnchor is set to the mill's position, here (2, 3).
		Rigidbody2D hero = Add<Rigidbody2D>("ehero(Clone)", tag: "Player");
		hero.gameObject.AddComponent<TranformatioN>();
		HingeJoint2D mill = Add<HingeJoint2D>("eround(Clone)");
		mill.gameObject.AddComponent<TranformatioN>();
		mill.transform.position = new Vector3(2, 3, 0);
		Frame();
		Assert.True(hero.isKinematic);
		Assert.Equal(0, hero.gravityScale);
		Assert.Equal(2, mill.connectedAnchor.x);
		Assert.Equal(3, mill.connectedAnchor.y);
		// Play with gravity on makes the hero dynamic with gravity scale 1; a win then drops
		// gravity back to 0.
		obj_menu.isPlaying = obj_menu.isUseGrvity = true;
		Frame();
		Assert.False(hero.isKinematic);
		Assert.Equal(1, hero.gravityScale);
		EditorWin.isWon = true;
		Frame();
		Assert.Equal(0, hero.gravityScale);
		// These statics are set back because they carry into the next test.
		obj_menu.isPlaying = EditorWin.isWon = false;
	}

	[Fact]
	public void RunWaitsForHeroAndGoalThenTogglesPlay()
	{
		obj_menu menu = Editor();
		Frame();
		// Save and Run stay disabled, and kostilVoid does not start play, until objects named
		// ehero(Clone) and eislam(Clone) exist.
		Assert.False(menu.saveB.interactable || menu.runB.interactable);
		menu.kostilVoid();
		Assert.False(obj_menu.isPlaying);
		new GameObject("ehero(Clone)");
		new GameObject("eislam(Clone)");
		Frame();
		Assert.True(menu.saveB.interactable && menu.runB.interactable);
		// Each kostilVoid call toggles play. Starting hides Trash and moves Set to x 30; stopping
		// shows Trash again and returns Set to 0.
		menu.kostilVoid();
		Assert.True(obj_menu.isPlaying);
		Assert.False(menu.trash.activeSelf);
		Assert.Equal(30, menu.Set.transform.position.x);
		menu.kostilVoid();
		Assert.False(obj_menu.isPlaying);
		Assert.True(menu.trash.activeSelf);
		Assert.Equal(0, menu.Set.transform.position.x);
		// GravityChange turns isUseGrvity on from the false that Editor left, and Hide clears the
		// selected target.
		menu.GravityChange();
		Assert.True(obj_menu.isUseGrvity);
		obj_menu.target = menu.trash;
		menu.Hide();
		Assert.Null(obj_menu.target);
	}

	[Fact]
	public void ReachingTheEndWinsAndEditorExitClosesTheMenuFirst()
	{
		obj_menu menu = Editor();
		// Six children of the camera are made, with the last three inactive, so the win can be
		// seen to activate and play each of those once while the third child stays unplayed.
		Animation[] shown = Enumerable.Range(0, 6).Select(i => Add<Animation>("c" + i, menu.gameObject)).ToArray();
		foreach (Animation a in shown.Skip(3))
			a.gameObject.SetActive(false);
		Animation overlay = Add<SpriteRenderer>("SUIPause", tag: "SUIPause").gameObject.AddComponent<Animation>();
		overlay.gameObject.AddComponent<StrahIUzhasControll>();
		Rigidbody2D hero = Add<Rigidbody2D>("ehero(Clone)", tag: "Player");
		hero.velocity = new Vector2(3, 1);
		// A Player entering the End trigger wins and stops the hero by zeroing its velocity and
		// gravity. It also plays the pause clip on the SUIPause overlay once, at speed 3.
		Add<EditorWin>("End").gameObject.SendMessage("OnTriggerEnter2D", hero.gameObject.AddComponent<Collider2D>());
		Assert.True(EditorWin.isWon);
		Assert.Equal(0, hero.velocity.x + hero.velocity.y + hero.gravityScale);
		Assert.Equal(3, overlay["StrahIUzhasPause"].speed);
		Assert.Single(overlay.played);
		Assert.True(shown.Skip(3).All(a => a.gameObject.activeSelf && a.played.Count == 1));
		Assert.Empty(shown[2].played);
		EditorWin.isWon = false;
		GameObject panel = new GameObject("Menu");
		GUITexture texture = Add<GUITexture>("EditorExit");
		EditorExit exitButton = texture.gameObject.AddComponent<EditorExit>();
		exitButton.menu = panel;
		// The exit texture fades in to alpha 0.5 by frame 56.
		Frame(56);
		Assert.Equal(0.5f, texture.color.a, 2);
		obj_menu.isPlaying = true;
		// While play is running, the first release only closes the menu panel, keeping play on and
		// loading nothing; the second release stops play and loads Menu 1.
		Release(exitButton);
		Frame();
		Assert.False(panel.activeSelf);
		Assert.True(obj_menu.isPlaying);
		Assert.Equal("", Loaded);
		Release(exitButton);
		Frame();
		Assert.False(obj_menu.isPlaying);
		Assert.Equal("Menu 1", Loaded);
	}

	/// <summary>The game's URLs reach the level server replacement through the standard proxy setting, on a free port.</summary>
	static readonly int port;

	/// <summary>
	/// Binding to port 0 lets the system pick a free port, which is read back and then released so
	/// LevelServer can bind it later. Setting the proxy in the static constructor puts it in place
	/// before any test in this class makes a request.
	/// </summary>
	static EditorTests()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		System.Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
	}

	/// <summary>
	/// Makes a named object marked for saving by a SaveBeacon of the given element type.
	/// </summary>
	static GameObject Piece(string name, Element type)
	{
		GameObject piece = new GameObject(name);
		piece.AddComponent<SaveBeacon>().elementType = type;
		return piece;
	}

	/// <summary>
	/// Wires a fresh SaveLevel with its panels, a SampleButton prefab for list rows, and the eight
	/// element prefabs in this order: hero, border, charge, rotating mill, charged mill, bad
	/// platform, collectable, lighting.
	/// </summary>
	static SaveLevel Sharing(GameObject[] p)
	{
		SaveLevel save = Add<SaveLevel>("SaveLevel");
		save.listTable = new GameObject("List");
		save.noConnection = new GameObject("NoConnection");
		save.noConnection.SetActive(false);
		save.doneS = new GameObject("Done");
		save.contentPanel = new GameObject("Content").transform;
		SampleButton sample = Add<SampleButton>("SampleButton");
		sample.button = Add<Button>("Button", sample.gameObject);
		sample.nameLabel = Add<Text>("Name", sample.gameObject);
		sample.nomberLabel = Add<Text>("Number", sample.gameObject);
		save.sampleButton = SceneManager.Prefab(sample.gameObject);
		save.Hero = p[0]; save.Border = p[1]; save.Charge = p[2]; save.Mill_Rotate = p[3];
		save.Mill_Charged = p[4]; save.Bad_Platform = p[5]; save.Collectable = p[6]; save.Lighting = p[7];
		return save;
	}

	/// <summary>
	/// Lists each SaveBeacon as one line of type, position, scale, z rotation, Charge value,
	/// chargeble flag and first child's Charge value; string.Join turns a missing component's null
	/// into an empty field. Sorting the lines makes two snapshots equal whatever order the objects
	/// are found in.
	/// </summary>
	static string Snapshot()
	{
		return string.Join("\n", Object.FindObjectsOfType(typeof(SaveBeacon)).Cast<SaveBeacon>().Select(b => string.Join(" ", b.elementType, b.transform.position.x, b.transform.position.y,
			b.transform.localScale.x, b.transform.localScale.y, b.transform.eulerAngles.z, b.GetComponent<Charge>()?.Value, b.GetComponent<ChargeValueChanger>()?.chargeble,
			b.transform.childCount > 0 ? b.transform.GetChild(0).GetComponent<Charge>()?.Value : null)).OrderBy(s => s));
	}

	[Fact]
	public void ASavedLevelIsListedPickedAndRebuiltAsItWasSaved()
	{
		// A fresh temporary folder keeps each run's levels apart, so the first save is expected as
		// Userlevel1.xml.
		string folder = Directory.CreateTempSubdirectory("levels").FullName;
		LevelServer server = new LevelServer(port, folder);
		server.Start();
		GameObject hero = Piece("ehero", Element.HERO);
		hero.tag = "Player";
		hero.AddComponent<Rigidbody2D>().isKinematic = true;
		GameObject charge = Piece("echarge", Element.CHARGE);
		Add<SpriteRenderer>("halo", charge);
		Add<SpriteRenderer>("wave", charge);
		charge.AddComponent<SpriteRenderer>();
		charge.AddComponent<Charge>();
		charge.AddComponent<ChargeValueChanger>();
		GameObject charged = Piece("eroundWithSmall", Element.MILL_CHARGED);
		charged.AddComponent<HingeJoint2D>();
		Add<Charge>("small", charged);
		GameObject[] prefabs = { hero, Piece("eborder", Element.BORDER), charge, Piece("eround", Element.MILL_CONSTANTROTATE), charged,
			Piece("ebad", Element.BAD_PLATFORM), Piece("ecollect", Element.COLLECTABLE), Piece("elight", Element.LIGHTING) };
		for (int i = 0; i < prefabs.Length; i++)
		{
			Transform piece = Object.Instantiate(SceneManager.Prefab(prefabs[i])).transform;
			// Piece i is placed at (i, -0.5i), and odd pieces and the charged mill also get scale
			// and rotation. For example, piece 3 sits at (3, -1.5) with scale (1.75, 0.875) and 30
			// degrees.
			piece.position = new Vector3(i, i * -0.5f, 0);
			if (i % 2 == 1 || i == 4)
			{
				piece.localScale = new Vector3(1 + i * 0.25f, 0.5f + i * 0.125f, 1);
				piece.eulerAngles = new Vector3(0, 0, 10 * i);
			}
		}
		// These non-default charge values, including the charged mill's child, give the round trip
		// values to carry.
		GameObject.Find("echarge(Clone)").transform.localScale = new Vector3(0.7f, 0.7f, 1);
		GameObject.Find("echarge(Clone)").GetComponent<Charge>().Value = 12.5f;
		GameObject.Find("echarge(Clone)").GetComponent<ChargeValueChanger>().chargeble = false;
		GameObject.Find("eroundWithSmall(Clone)").transform.GetChild(0).GetComponent<Charge>().Value = -7;
		SaveLevel save = Sharing(prefabs);
		Frame();
		Assert.False(save.listTable.activeSelf || save.noConnection.activeSelf);
		Assert.Equal(0, save.contentPanel.childCount);
		string saved = Snapshot();
		// Saving under German culture, where the decimal separator is a comma, and loading under
		// the invariant culture checks that the saved numbers do not depend on the current
		// culture.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		save.SaveProcess();
		Assert.True(save.doneS.activeSelf);
		Frame(2);
		// The upload reaches the server within two frames, and the Done panel hides again within
		// the next 110.
		Assert.True(File.Exists(Path.Combine(folder, "Userlevel1.xml")));
		Frame(110);
		Assert.False(save.doneS.activeSelf);
		// Moving every piece and flipping chargeble makes the scene differ from the snapshot, so
		// the later equality shows the load restored it.
		foreach (SaveBeacon b in Object.FindObjectsOfType(typeof(SaveBeacon)))
			b.transform.position = b.transform.position + new Vector3(1, 1, 0);
		GameObject.Find("echarge(Clone)").GetComponent<ChargeValueChanger>().chargeble = true;
		Assert.NotEqual(saved, Snapshot());
		// The hero is remembered to check that the load keeps this same object rather than making
		// a new one.
		GameObject sceneHero = GameObject.FindGameObjectWithTag("Player");
		SaveLevel again = Sharing(prefabs);
		Frame();
		// A second SaveLevel lists the saved level as a row numbered 1; clicking the row while the
		// list is open loads the level and closes the list.
		Assert.Equal(1, again.contentPanel.childCount);
		SampleButton listed = again.contentPanel.GetChild(0).GetComponent<SampleButton>();
		Assert.Equal("1", listed.nomberLabel.text);
		again.listTable.SetActive(true);
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		listed.button.onClick.Invoke();
		Frame(2);
		// The server is stopped before the assertions, so a failing one does not leave it running.
		server.Stop();
		Assert.Equal(saved, Snapshot());
		Assert.Same(sceneHero, GameObject.FindGameObjectWithTag("Player"));
		Assert.False(again.listTable.activeSelf);
	}

	[Fact]
	public void WithNoServerTheNoConnectionPanelShowsAndNoButtonIsMade()
	{
		// With nothing listening on the proxy port, the listing request fails, so NoConnection
		// shows and no row is made.
		SaveLevel save = Sharing(new GameObject[8]);
		Frame();
		Assert.True(save.noConnection.activeSelf);
		Assert.Equal(0, save.contentPanel.childCount);
		Piece("eborder", Element.BORDER);
		// Asking for a level without a server leaves the existing pieces in the scene.
		save.SomethingToDo("1");
		Frame(2);
		Assert.NotNull(GameObject.Find("eborder"));
		UploadButton upload = Add<UploadButton>("Upload");
		upload.Panel = new GameObject("Panel");
		upload.Panel.SetActive(false);
		// Releasing Upload opens its panel even without a connection.
		Release(upload);
		Assert.True(upload.Panel.activeSelf);
	}
}
