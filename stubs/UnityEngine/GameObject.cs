// Stand-in for the Unity engine (UnityEngine), written from this project's calls: GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal bool m_Active = true;
		internal Transform m_Transform;
		internal List<Component> m_Components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			Scene.AddRoot(this);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		// A tagged object takes part in the trigger pass (tags are scene data the start places).
		public string tag { get { return m_Tag; } set { m_Tag = value; if (value != "Untagged") Scene.Tagged(this); } }
		string m_Tag = "Untagged";
		internal bool m_TagListed;

		public bool activeSelf { get { return m_Active; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_Transform; t != null; t = t.m_Parent)
					if (!t.m_GameObject.m_Active) return false;
				return !m_Destroyed;
			}
		}
		public void SetActive(bool value)
		{
			if (m_Active == value) return;
			bool was = activeInHierarchy;
			m_Active = value;
			if (was != activeInHierarchy) Scene.HierarchyActiveChanged(this, !was);
		}

		// An active object by name or path; the scene is absent, so a missing one is made.
		public static GameObject Find(string name) { return Scene.FindOrMake(name); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) { return Scene.AddComponent(this, type); }

		// The absent scene holds every component the code looks for: a missing one of a concrete
		// type is added (interfaces and abstract types: the implementing one, else null).
		public T GetComponent<T>()
		{
			object c = GetComponent(typeof(T));
			return c == null ? default(T) : (T)c;
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
			if (type.IsInterface || type.IsAbstract || !typeof(Component).IsAssignableFrom(type) || type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour))
				return null;
			return AddComponent(type);
		}
		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>()
		{
			List<T> list = new List<T>();
			foreach (GameObject go in Scene.Subtree(this, false))
				foreach (Component c in go.m_Components) if (c is T && !c.m_Destroyed) list.Add((T)(object)c);
			return list.ToArray();
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
				if (t.m_GameObject.activeInHierarchy)
					foreach (Component c in t.m_GameObject.m_Components) if (c is T && !c.m_Destroyed) return (T)(object)c;
			return default(T);
		}

		public void SendMessage(string methodName, object value)
		{
			if (!Scene.Send(this, methodName, value)) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}
	}
}
