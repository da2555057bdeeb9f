// Stand-in for the Unity engine's built-in components (bodies, colliders, joints, renderers,
// animation, camera, GUI texture) and Physics2D. They hold values; SceneManager moves the bodies.
// Not the engine itself.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public float gravityScale = 1;

		/// <summary>A force on a unit mass over one 0.02 s physics step.</summary>
		public void AddForce(Vector2 force)
		{
			if (!isKinematic)
				velocity = velocity + force * 0.02f;
		}
	}

	/// <summary>A box of the given size, scaled with its object, centred on it.</summary>
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision2D
	{
		public GameObject gameObject;

		public Collision2D(GameObject gameObject) { this.gameObject = gameObject; }
	}

	public class HingeJoint2D : Behaviour
	{
		public Vector2 connectedAnchor;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1, 1, 1);
	}

	public class AnimationState
	{
		public float length = 1, speed = 1, time;
	}

	/// <summary>A clip's state exists once asked for; the first one asked for is the default clip. Plays are recorded.</summary>
	public class Animation : Behaviour
	{
		[NonSerialized] Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		[NonSerialized] string clip;
		[NonSerialized] public List<string> played = new List<string>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
					states[name] = new AnimationState();
				clip = clip ?? name;
				return states[name];
			}
		}

		public void Play() { played.Add(clip); }
		public void Play(string name) { played.Add(name); }
	}

	/// <summary>An orthographic view of Screen.width x Screen.height pixels, centred on its object.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get { GameObject o = GameObject.FindGameObjectWithTag("MainCamera"); return o == null ? null : o.GetComponent<Camera>(); }
		}

		float unit { get { return Screen.height / 2f / orthographicSize; } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			return new Vector3((p.x - transform.position.x) * unit + Screen.width / 2f, (p.y - transform.position.y) * unit + Screen.height / 2f, p.z - transform.position.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return new Vector3((p.x - Screen.width / 2f) / unit + transform.position.x, (p.y - Screen.height / 2f) / unit + transform.position.y, p.z + transform.position.z);
		}
	}

	public class Texture : Object
	{
	}

	public class GUITexture : Behaviour
	{
		public Color color;
		public Rect pixelInset;
		public Texture texture;
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);

		public static Collider2D OverlapPoint(Vector2 point)
		{
			return SceneManager.active.Select(o => o.GetComponent<Collider2D>()).FirstOrDefault(c => c != null && c.enabled
				&& Mathf.Abs(point.x - c.transform.position.x) <= c.size.x * c.transform.localScale.x / 2
				&& Mathf.Abs(point.y - c.transform.position.y) <= c.size.y * c.transform.localScale.y / 2);
		}
	}
}
