// Stand-in for the Unity engine's Transform: a parent/child hierarchy with world and local
// position, rotation and scale. Not the engine; only the members the project's scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Holds local values with a parent link; world values are worked out on each read by
	/// multiplying parent matrices.
	/// </summary>
	public class Transform : Component
	{
		Vector3 local_position = Vector3.zero;
		Quaternion local_rotation = Quaternion.identity;
		Vector3 local_scale = Vector3.one;
		internal Transform parent_transform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parent_transform; }
			// World position and rotation survive the change; localScale does not, unlike Unity,
			// which also adjusts it to keep the world scale.
			set
			{
				Vector3 world_position = position;
				Quaternion world_rotation = rotation;
				if (parent_transform != null) parent_transform.children.Remove(this);
				parent_transform = value;
				if (value != null) value.children.Add(this);
				position = world_position;
				rotation = world_rotation;
			}
		}

		public Vector3 localPosition { get { return local_position; } set { local_position = value; } }
		public Quaternion localRotation { get { return local_rotation; } set { local_rotation = value; } }
		public Vector3 localScale { get { return local_scale; } set { local_scale = value; } }
		public Vector3 localEulerAngles { get { return local_rotation.eulerAngles; } set { local_rotation = Quaternion.Euler(value); } }

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 local = Matrix4x4.TRS(local_position, local_rotation, local_scale);
				return parent_transform == null ? local : parent_transform.localToWorldMatrix * local;
			}
		}
		public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

		public Vector3 position
		{
			get { return parent_transform == null ? local_position : parent_transform.TransformPoint(local_position); }
			set { local_position = parent_transform == null ? value : parent_transform.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parent_transform == null ? local_rotation : parent_transform.rotation * local_rotation; }
			set { local_rotation = parent_transform == null ? value : Quaternion.Inverse(parent_transform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parent_transform == null ? local_scale : Vector3.Scale(parent_transform.lossyScale, local_scale); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(Vector3 point) { return localToWorldMatrix.MultiplyPoint(point); }
		public Vector3 InverseTransformPoint(Vector3 point) { return worldToLocalMatrix.MultiplyPoint(point); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public void Rotate(Vector3 eulers) { local_rotation = local_rotation * Quaternion.Euler(eulers); }

		public Transform root { get { return parent_transform == null ? this : parent_transform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Only direct children, by exact name; Unity's lookup also takes a slash-separated path.
		/// </summary>
		public Transform FindChild(string name)
		{
			foreach (Transform child in children) if (child.name == name) return child;
			return null;
		}
	}
}
