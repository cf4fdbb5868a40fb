// Stand-in for the Unity engine: Transform. A child's world position is its parent's position plus
// its local position; parent rotation and scale are not applied to children.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get { return ReferenceEquals(_parent, null) ? localPosition : _parent.position + localPosition; }
			set { localPosition = ReferenceEquals(_parent, null) ? value : value - _parent.position; }
		}
		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 world = position;
				if (!ReferenceEquals(_parent, null)) _parent.children.RemoveAll(c => ReferenceEquals(c, this));
				_parent = value;
				if (!ReferenceEquals(_parent, null)) _parent.children.Add(this);
				position = world;
			}
		}
		public Transform root { get { Transform t = this; while (!ReferenceEquals(t._parent, null)) t = t._parent; return t; } }
		public Transform GetChild(int i) { return children[i]; }

		public void Translate(Vector3 v) { position += rotation * v; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 euler) { rotation = rotation * Quaternion.Euler(euler); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
	}
}
