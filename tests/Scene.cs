/*
 * Base for the test classes: it resets the shared scene and offers helpers that add objects, run
 * frames and send mouse messages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene and builds its objects as the scene would.</summary>
public abstract class Scene
{
	/// <summary>
	/// xUnit creates a new instance for every test, so this reset runs before each test. Tests run
	/// one at a time because the scene and Input are static.
	/// </summary>
	protected Scene() { SceneManager.Reset(); }

	protected static T Add<T>(string name, GameObject parent = null, string tag = "Untagged") where T : Component, new()
	{
		GameObject go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.SetParent(parent.transform);
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	protected static void Frame(int n = 1) { SceneManager.Frame(n); }

	protected static void Press(Component c, float x = 0, float y = 0)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.mousePressed = true;
		c.gameObject.SendMessage("OnMouseDown");
	}

	protected static void Release(Component c, float x = 0, float y = 0)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		c.gameObject.SendMessage("OnMouseUp");
	}

	protected static string Loaded { get { return Application.loadedLevelName; } }
}
