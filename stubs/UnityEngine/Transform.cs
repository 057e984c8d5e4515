// Stand-in for the Unity engine (UnityEngine), written from this project's calls: Transform.
// Position = parent position + localPosition; rotation and scale are kept as set.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform m_Parent;
		internal List<Transform> m_Children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position
		{
			get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
			set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
		}
		public Quaternion rotation
		{
			get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
			set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Setting the parent keeps the world position, as in Unity.
		public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == m_Parent) return;
			Vector3 pos = position;
			Quaternion rot = rotation;
			bool was = m_GameObject.activeInHierarchy;
			if (m_Parent != null) m_Parent.m_Children.Remove(this); else Scene.RemoveRoot(m_GameObject);
			m_Parent = p;
			if (p != null) p.m_Children.Add(this); else Scene.AddRoot(m_GameObject);
			if (worldPositionStays) { position = pos; rotation = rot; }
			if (was != m_GameObject.activeInHierarchy) Scene.HierarchyActiveChanged(m_GameObject, !was);
		}
		public int childCount { get { return m_Children.Count; } }
		public Transform GetChild(int index) { return m_Children[index]; }

		// Finds a child by name or "a/b" path. The scene is absent: a missing child is made
		// (empty and active) so that code finding its widgets by path always gets an object.
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform c = t.FindChild(part);
				if (c == null)
				{
					GameObject go = new GameObject(part);
					go.transform.SetParent(t, false);
					c = go.transform;
				}
				t = c;
			}
			return t;
		}
		internal Transform FindChild(string n)
		{
			foreach (Transform c in m_Children) if (c.m_GameObject.name == n && !c.m_Destroyed) return c;
			return null;
		}

		public void Rotate(Vector3 euler) { localRotation = localRotation * Quaternion.Euler(euler); }
	}
}
