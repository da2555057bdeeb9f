// Stand-in for the Unity engine's Transform: position (moving with the parent), rotation about z,
// scale, parent and children. Not the engine itself.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Vector3 localPosition;
		Vector3 euler;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTransform;
		List<Transform> children = new List<Transform>();

		public Transform parent { get { return parentTransform; } }
		public int childCount { get { return children.Count; } }
		public Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation
		{
			get { return new Quaternion { eulerAngles = euler }; }
			set { euler = value.eulerAngles; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { euler = value; }
		}

		public void SetParent(Transform newParent)
		{
			Vector3 world = position;
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add(this);
			position = world;
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void Rotate(Vector3 axis, float angle)
		{
			euler = euler + axis * angle;
		}

		/// <summary>Turns the position about the point, in the plane of the z axis, and the rotation with it.</summary>
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			float a = angle * axis.z * Mathf.PI / 180;
			Vector3 d = position - point;
			position = point + new Vector3(d.x * Mathf.Cos(a) - d.y * Mathf.Sin(a), d.x * Mathf.Sin(a) + d.y * Mathf.Cos(a), d.z);
			Rotate(axis, angle);
		}
	}
}
