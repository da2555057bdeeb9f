// The start: does the engine's part for the game's first scene, the splash. It makes the splash's
// objects as the scene holds them, runs frames through the engine stand-in, prints what plays and
// which scene loads, and ends once "Menu 1" has loaded.
using UnityEngine;
using UnityEngine.SceneManagement;

GameObject text = new GameObject("Text");
Animation logo = text.AddComponent<Animation>();
new GameObject("Splash").AddComponent<ZeroScript>().Text = text;

int shown = 0;
while (Application.loadedLevelName != "Menu 1")
{
	SceneManager.Frame();
	for (; shown < logo.played.Count; shown++)
		System.Console.WriteLine("{0:0.00} s: plays {1}", Time.time, logo.played[shown]);
}
System.Console.WriteLine("{0:0.00} s: loaded {1}", Time.time, Application.loadedLevelName);
