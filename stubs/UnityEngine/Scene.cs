// Stand-in for the Unity engine (UnityEngine), written from this project's calls: the player loop
// (lifecycle calls by reflection, coroutines, Invoke, Destroy, physics step with a plain trigger
// pass, simulated time), the absent scene made on demand, inspector fields bound on AddComponent,
// and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Scene
	{
		internal const float FIXED = 0.02f;
		// NGUI pixels a world unit: the UI root makes the landscape 1280x720 screen's height span 2
		// world units. Positions here are NGUI pixels (plain sums of localPositions), so velocities,
		// in world units a second, are scaled by it.
		internal const float UNIT_PIXELS = 360f;
		// The trigger pass's one hit reach (px) for every pair (collider sizes are scene data).
		// Positions name the units' feet (y -188); their hit boxes and shots sit up to about 180 px
		// above: a monster's head box 0.82-1.03 of its 180 scale up (DEF_Balancing_Monster,
		// page_stage.Init), the monsters' shots 112-230 px up, the allies' 50-200 px. It stays under
		// the 190-200 px at which the shortest-range monster (200) halts before whom it shoots.
		internal const float HIT_REACH = 180f;
		// Time runs in ticks of 1/300 s: a frame (1/60 s) is 5 ticks, a fixed step (0.02 s) 6.
		const int TICKS = 300, FRAME_TICKS = 5, FIXED_TICKS = 6;
		const BindingFlags ALL = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static List<GameObject> s_Roots = new List<GameObject>();
		// The behaviours that got OnEnable (awake, enabled, active), in that order; the player loop
		// calls only these. Ones put to sleep are dropped at the next frame.
		static List<MonoBehaviour> s_Enabled = new List<MonoBehaviour>();
		static List<Coroutine> s_Coroutines = new List<Coroutine>();
		static List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static List<KeyValuePair<Object, long>> s_DestroyQueue = new List<KeyValuePair<Object, long>>();
		static List<Action> s_Messages = new List<Action>();
		static List<Rigidbody2D> s_Bodies2D = new List<Rigidbody2D>();
		static List<Rigidbody> s_Bodies = new List<Rigidbody>();
		// The trigger pass: the behaviours with an OnTriggerEnter2D handler, the tagged objects,
		// where each active one stood after the last pass, and the pairs then within reach.
		static List<MonoBehaviour> s_Receivers = new List<MonoBehaviour>();
		static List<GameObject> s_Tagged = new List<GameObject>();
		static Dictionary<GameObject, Vector3> s_LastPos = new Dictionary<GameObject, Vector3>();
		static HashSet<(GameObject, GameObject)> s_Contacts = new HashSet<(GameObject, GameObject)>();
		static Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();
		static long s_Ticks, s_FixedTicks;

		class InvokeEntry { public MonoBehaviour mb; public string method; public long due; public long repeat; }

		// ---------- reset ----------
		internal static void Reset()
		{
			foreach (GameObject go in new List<GameObject>(s_Roots)) MarkDestroyed(go);
			s_Roots.Clear(); s_Enabled.Clear(); s_Coroutines.Clear(); s_Invokes.Clear();
			s_DestroyQueue.Clear(); s_Bodies2D.Clear(); s_Bodies.Clear();
			s_Receivers.Clear(); s_Tagged.Clear(); s_LastPos.Clear(); s_Contacts.Clear();
			lock (s_Messages) s_Messages.Clear();
			s_Ticks = 0; s_FixedTicks = 0; s_Logged.Clear(); s_Placeholders.Clear();
			Time.s_DeltaTime = 1f / 60f; Time.s_FrameCount = 0;
			Input.s_Down.Clear(); Input.s_Up.Clear();
			Application.s_Quit = false;
			PlayerPrefs.Reset();
		}
		static void MarkDestroyed(GameObject go)
		{
			go.m_Destroyed = true;
			foreach (Component c in go.m_Components) c.m_Destroyed = true;
			foreach (Transform t in go.m_Transform.m_Children) MarkDestroyed(t.m_GameObject);
		}

		// ---------- tree ----------
		internal static void AddRoot(GameObject go) { if (!s_Roots.Contains(go)) s_Roots.Add(go); }
		internal static void RemoveRoot(GameObject go) { s_Roots.Remove(go); }
		internal static List<GameObject> Roots { get { return s_Roots; } }

		internal static List<GameObject> Subtree(GameObject go, bool includeInactive)
		{
			List<GameObject> list = new List<GameObject>();
			Collect(go, includeInactive, list);
			return list;
		}
		static void Collect(GameObject go, bool includeInactive, List<GameObject> list)
		{
			if (go.m_Destroyed || (!includeInactive && !go.m_Active)) return;
			list.Add(go);
			foreach (Transform t in go.m_Transform.m_Children) Collect(t.m_GameObject, includeInactive, list);
		}
		internal static List<GameObject> AllObjects(bool includeInactive)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject r in s_Roots) Collect(r, includeInactive, list);
			return list;
		}
		static Component FindFirst(Type type)
		{
			foreach (GameObject go in AllObjects(true))
				foreach (Component c in go.m_Components)
					if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
			return null;
		}

		// GameObject.Find: an active object by name or path; the scene is absent, so a missing
		// one is made as a new root (or along the path).
		internal static GameObject FindOrMake(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new char[] { '/' }, 2);
				GameObject root = null;
				foreach (GameObject r in s_Roots) if (r.name == parts[0] && r.m_Active && !r.m_Destroyed) { root = r; break; }
				if (root == null) root = new GameObject(parts[0]);
				return root.transform.Find(parts[1]).gameObject;
			}
			foreach (GameObject r in s_Roots) if (r.name == name && r.m_Active && !r.m_Destroyed) return r;
			foreach (GameObject go in AllObjects(false)) if (go.name == name) return go;
			return new GameObject(name);
		}

		// ---------- components ----------
		internal static bool IsStandIn(Type t)
		{
			string ns = t.Namespace ?? "";
			if (ns.StartsWith("UnityEngine") || ns.StartsWith("Spine")) return true;
			return ns.Length == 0 && t.Name.Length > 2 && t.Name.StartsWith("UI") && char.IsUpper(t.Name[2]);
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == typeof(Transform)) return go.transform;
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = go;
			go.m_Components.Add(c);
			Register(c);
			if (!IsStandIn(type)) Bind(c);
			Component p;
			if (s_Placeholders.TryGetValue(type, out p) && p.m_GameObject != go && go.name == type.Name && s_Placeholders.Remove(type) && !((MonoBehaviour)p).m_Awoken) Repoint(p, c);
			if (c is MonoBehaviour && go.activeInHierarchy && !c.m_Destroyed) Wake((MonoBehaviour)c);
			return c;
		}
		static void Register(Component c)
		{
			if (c is Rigidbody2D) s_Bodies2D.Add((Rigidbody2D)c);
			else if (c is Rigidbody) s_Bodies.Add((Rigidbody)c);
			else if (c is MonoBehaviour && FindMethod(c.GetType(), "OnTriggerEnter2D", 1) != null) s_Receivers.Add((MonoBehaviour)c);
		}
		internal static void Tagged(GameObject go)
		{
			if (go.m_TagListed) return;
			go.m_TagListed = true;
			s_Tagged.Add(go);
		}

		static IEnumerable<FieldInfo> Fields(Type t)
		{
			for (; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(ALL))
					if (!f.IsStatic && !f.IsInitOnly) yield return f;
		}
		static bool IsSerialized(FieldInfo f)
		{
			return (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false);
		}

		// Inspector references: a null GameObject/Transform/stand-in component field (or element of
		// a field's array) gets a child named after the field; a field typed a class of the project
		// gets the existing object of that type, else a new (inactive) child of RootInit named after
		// the class.
		static void Bind(Component c)
		{
			foreach (FieldInfo f in Fields(c.GetType()))
			{
				if (!IsSerialized(f)) continue;
				Type ft = f.FieldType;
				if (ft.IsArray && IsReference(ft.GetElementType()))
				{
					Array a = (Array)f.GetValue(c);
					// An array the scene fills (left null in code, e.g. a prefab list) holds one.
					if (a == null) f.SetValue(c, a = Array.CreateInstance(ft.GetElementType(), 1));
					for (int i = 0; i < a.Length; i++)
						if (IsNull(a.GetValue(i))) a.SetValue(MakeReference(c, ft.GetElementType(), f.Name + "[" + i + "]"), i);
				}
				else if (IsReference(ft) && IsNull(f.GetValue(c))) f.SetValue(c, MakeReference(c, ft, f.Name));
			}
		}
		static bool IsReference(Type t)
		{
			return (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) && !t.IsAbstract && !t.ContainsGenericParameters;
		}
		static bool IsNull(object v) { return v == null || (v is Object && ((Object)v).m_Destroyed); }
		static Object MakeReference(Component c, Type ft, string name)
		{
			if (ft == typeof(GameObject)) return c.transform.Find(name).gameObject;
			if (ft == typeof(Transform)) return c.transform.Find(name);
			if (IsStandIn(ft)) return c.transform.Find(name).gameObject.GetComponent(ft);
			Component found = FindFirst(ft);
			if (found != null) return found;
			// A scene popup/page the code opens itself: it waits inactive, and wakes when the
			// code first activates it.
			Transform root = FindOrMakeRoot("RootInit").transform;
			Transform t = root.FindChild(ft.Name);
			if (t != null) return t.gameObject.GetComponent(ft);
			t = root.Find(ft.Name);
			t.gameObject.SetActive(false);
			Component made = t.gameObject.GetComponent(ft);
			if (made is MonoBehaviour) s_Placeholders[ft] = made;
			return made;
		}
		// A placeholder made above stands in until the code adds that class where the scene holds
		// it, on an object named after the class (Unity binds references after the whole scene is
		// loaded): if it never woke, the references to it move to the real one and it goes. A class
		// many objects carry (pop_motion) keeps its placeholder.
		static Dictionary<Type, Component> s_Placeholders = new Dictionary<Type, Component>();
		static void Repoint(Component from, Component to)
		{
			foreach (GameObject go in AllObjects(true))
				foreach (Component c in go.m_Components)
					if (!IsStandIn(c.GetType()))
						foreach (FieldInfo f in Fields(c.GetType()))
						{
							object v = f.GetValue(c);
							if (ReferenceEquals(v, from)) f.SetValue(c, to);
							else if (v is Array && f.FieldType.GetElementType().IsInstanceOfType(to))
								for (int i = 0; i < ((Array)v).Length; i++)
									if (ReferenceEquals(((Array)v).GetValue(i), from)) ((Array)v).SetValue(to, i);
						}
			MarkDestroyed(from.m_GameObject);
		}
		static GameObject FindOrMakeRoot(string name)
		{
			foreach (GameObject r in s_Roots) if (r.name == name && !r.m_Destroyed) return r;
			return new GameObject(name);
		}

		// Each exception is logged with the object it came from; a repeat of the same one (same
		// place, same object) is counted but not printed again.
		static HashSet<string> s_Logged = new HashSet<string>();
		static void LogException(Exception e, string method, Component c)
		{
			string where = method + " on " + (c != null && c.m_GameObject != null ? PathOf(c.m_GameObject) : "?");
			string st = e.StackTrace ?? "";
			int nl = st.IndexOf('\n');
			if (!s_Logged.Add(where + "|" + e.GetType().Name + "|" + (nl > 0 ? st.Substring(0, nl) : st))) return;
			Debug.LogError(where + " (repeats not shown): " + e);
		}

		internal static string PathOf(GameObject go)
		{
			string p = go.name;
			for (Transform t = go.transform.m_Parent; t != null; t = t.m_Parent) p = t.m_GameObject.name + "/" + p;
			return p;
		}

		// ---------- lifecycle ----------
		static MethodInfo FindMethod(Type type, string name, int args)
		{
			var key = (type, name, args);
			MethodInfo m;
			if (s_Methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(ALL))
					if (mi.Name == name && (args < 0 || mi.GetParameters().Length == args) && !mi.ContainsGenericParameters) { m = mi; break; }
			s_Methods[key] = m;
			return m;
		}
		static object Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, 0);
			return m == null ? null : Invoke(mb, m, null);
		}
		static object Invoke(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException ?? e, m.Name, target as Component);
				return null;
			}
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Call(mb, "Awake");
			}
			if (mb.m_Enabled && !mb.m_EnableCalled && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
			{
				mb.m_EnableCalled = true;
				if (!mb.m_Listed) { mb.m_Listed = true; s_Enabled.Add(mb); }
				Call(mb, "OnEnable");
			}
		}
		static void Sleep(MonoBehaviour mb, bool stopCoroutines)
		{
			if (stopCoroutines) foreach (Coroutine co in mb.m_Coroutines) co.m_Done = true;
			if (mb.m_EnableCalled)
			{
				mb.m_EnableCalled = false;
				Call(mb, "OnDisable");
			}
		}

		// The object's active flag or parent changed its activity in the hierarchy: wake or put to
		// sleep the behaviours of it and of its children whose own flag is on.
		internal static void HierarchyActiveChanged(GameObject go, bool nowActive)
		{
			List<GameObject> list = new List<GameObject>();
			list.Add(go);
			foreach (Transform t in go.m_Transform.m_Children) Collect(t.m_GameObject, false, list);
			foreach (GameObject g in list)
			{
				// Shown again (a pooled shot reused), it enters where it now stands, not swept
				// from where it stood before.
				s_LastPos.Remove(g);
				foreach (Component c in g.m_Components.ToArray())
				{
					if (!(c is MonoBehaviour) || c.m_Destroyed) continue;
					if (g.activeInHierarchy != nowActive) break;
					if (nowActive) Wake((MonoBehaviour)c); else Sleep((MonoBehaviour)c, true);
				}
			}
		}
		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || !mb.m_GameObject.activeInHierarchy) return;
			if (mb.m_Enabled) Wake(mb); else Sleep(mb, false);
		}

		// ---------- messages ----------
		// SendMessage: every MonoBehaviour on the object with a method of that name (any access).
		internal static bool Send(GameObject go, string name, object value)
		{
			bool any = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.m_Destroyed) continue;
				MethodInfo m = FindMethod(c.GetType(), name, value == null ? 0 : 1) ?? FindMethod(c.GetType(), name, value == null ? 1 : 0);
				if (m == null) continue;
				any = true;
				Invoke(c, m, Args(m, value));
			}
			return any;
		}
		internal static bool HasMethod(GameObject go, string name)
		{
			foreach (Component c in go.m_Components)
				if (c is MonoBehaviour && !c.m_Destroyed && FindMethod(c.GetType(), name, -1) != null) return true;
			return false;
		}
		static object[] Args(MethodInfo m, object value)
		{
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 0) return null;
			Type pt = ps[0].ParameterType;
			if (value != null && !pt.IsInstanceOfType(value)) value = Convert(value, pt);
			if (value == null && pt.IsValueType) value = Activator.CreateInstance(pt);
			return new object[] { value };
		}
		static object Convert(object value, Type pt)
		{
			string s = value as string;
			if (s != null)
			{
				if (pt == typeof(Vector2) || pt == typeof(Vector3))
				{
					string[] p = s.Split(',');
					Vector3 v = new Vector3(float.Parse(p[0]), float.Parse(p[1]), p.Length > 2 ? float.Parse(p[2]) : 0f);
					return pt == typeof(Vector2) ? (object)(Vector2)v : v;
				}
				if (pt.IsEnum) return Enum.Parse(pt, s);
			}
			return System.Convert.ChangeType(value, pt, System.Globalization.CultureInfo.InvariantCulture);
		}

		// A message from the device (Java's UnitySendMessage) arrives on the next frame.
		internal static void Post(Action a) { lock (s_Messages) s_Messages.Add(a); }

		// ---------- coroutines / invoke ----------
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!mb.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_Owner = mb;
			co.m_Routine = routine;
			co.m_Stack.Push(routine);
			mb.m_Coroutines.Add(co);
			s_Coroutines.Add(co);
			Step(co);
			return co;
		}
		static void Step(Coroutine co)
		{
			co.m_Frame = Time.s_FrameCount;
			while (!co.m_Done)
			{
				IEnumerator top = co.m_Stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { LogException(e, "coroutine " + co.m_Routine.GetType().Name, co.m_Owner); co.m_Done = true; break; }
				if (co.m_Done) break;
				if (!more)
				{
					co.m_Stack.Pop();
					if (co.m_Stack.Count == 0) co.m_Done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { co.m_Stack.Push((IEnumerator)y); continue; }
				co.m_Wait = y;
				if (y is WaitForSeconds) co.m_WaitUntil = s_Ticks + (long)Math.Ceiling(((WaitForSeconds)y).m_Seconds * TICKS - 1e-3);
				return;
			}
			co.m_Owner.m_Coroutines.Remove(co);
		}
		static bool Ready(Coroutine co)
		{
			object w = co.m_Wait;
			if (w is WaitForSeconds) return s_Ticks >= co.m_WaitUntil;
			// A request waited on takes no simulated time: the frame waits for the real reply, so
			// a run does not depend on how fast the server answers.
			if (w is WWW) { while (!((WWW)w).isDone) System.Threading.Thread.Sleep(1); return true; }
			if (w is Coroutine) return ((Coroutine)w).m_Done;
			return co.m_Frame < Time.s_FrameCount;
		}
		static void RunCoroutines()
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.m_Done) continue;
				if (co.m_Owner.m_Destroyed || !co.m_Owner.m_GameObject.activeInHierarchy) { co.m_Done = true; co.m_Owner.m_Coroutines.Remove(co); continue; }
				if (Ready(co)) Step(co);
			}
			s_Coroutines.RemoveAll(c => c.m_Done);
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
		{
			InvokeEntry e = new InvokeEntry();
			e.mb = mb; e.method = method;
			e.due = s_Ticks + (long)Math.Round(time * TICKS);
			e.repeat = repeat < 0 ? -1 : Math.Max(1, (long)Math.Round(repeat * TICKS));
			s_Invokes.Add(e);
		}
		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.ToArray())
			{
				if (!s_Invokes.Contains(e)) continue;
				if (e.mb.m_Destroyed) { s_Invokes.Remove(e); continue; }
				if (e.due > s_Ticks || !e.mb.m_GameObject.activeInHierarchy) continue;
				if (e.repeat < 0) s_Invokes.Remove(e); else e.due += e.repeat;
				MethodInfo m = FindMethod(e.mb.GetType(), e.method, 0);
				if (m == null) Debug.LogError(e.mb.GetType().Name + " has no method " + e.method);
				else Invoke(e.mb, m, null);
			}
		}

		// ---------- destroy ----------
		internal static void DestroyLater(Object obj, float t)
		{
			s_DestroyQueue.Add(new KeyValuePair<Object, long>(obj, s_Ticks + (long)Math.Round(t * TICKS)));
		}
		static void RunDestroys()
		{
			foreach (KeyValuePair<Object, long> e in s_DestroyQueue.ToArray())
			{
				if (e.Value > s_Ticks) continue;
				s_DestroyQueue.Remove(e);
				if (!e.Key.m_Destroyed) DestroyNow(e.Key);
			}
		}
		internal static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy)
					foreach (GameObject g in Subtree(go, false))
						foreach (Component c in g.m_Components.ToArray())
							if (c is MonoBehaviour && !c.m_Destroyed) Sleep((MonoBehaviour)c, true);
				foreach (GameObject g in Subtree(go, true))
					foreach (Component c in g.m_Components.ToArray()) DestroyComponent(c);
				Transform p = go.m_Transform.m_Parent;
				if (p != null) p.m_Children.Remove(go.m_Transform); else s_Roots.Remove(go);
				MarkDestroyed(go);
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				if (comp is Transform) return;
				if (comp is MonoBehaviour && comp.m_GameObject.activeInHierarchy) Sleep((MonoBehaviour)comp, true);
				DestroyComponent(comp);
				comp.m_GameObject.m_Components.Remove(comp);
				return;
			}
			obj.m_Destroyed = true;
		}
		static void DestroyComponent(Component c)
		{
			if (c.m_Destroyed) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				foreach (Coroutine co in mb.m_Coroutines) co.m_Done = true;
				s_Invokes.RemoveAll(e => e.mb == (object)mb);
				if (mb.m_Awoken) Call(mb, "OnDestroy");
			}
			else if (c is Rigidbody2D) s_Bodies2D.Remove((Rigidbody2D)c);
			else if (c is Rigidbody) s_Bodies.Remove((Rigidbody)c);
			if (mb != null) s_Receivers.Remove(mb);
			c.m_Destroyed = true;
		}

		// ---------- the player loop ----------
		static void CallAll(string name)
		{
			foreach (MonoBehaviour mb in s_Enabled.ToArray())
			{
				if (!mb.m_Started || !mb.m_EnableCalled || mb.m_Destroyed) continue;
				MethodInfo m = FindMethod(mb.GetType(), name, 0);
				if (m != null) Invoke(mb, m, null);
			}
		}
		static void RunStarts()
		{
			foreach (MonoBehaviour mb in s_Enabled.ToArray())
			{
				if (mb.m_Started || !mb.m_EnableCalled || mb.m_Destroyed) continue;
				mb.m_Started = true;
				object r = Call(mb, "Start");
				if (r is IEnumerator) StartCoroutine(mb, (IEnumerator)r);
			}
		}
		static void RunMessages()
		{
			Action[] list;
			lock (s_Messages) { list = s_Messages.ToArray(); s_Messages.Clear(); }
			foreach (Action a in list)
			{
				try { a(); }
				catch (Exception e) { LogException(e, "message", null); }
			}
		}
		static void Physics()
		{
			foreach (Rigidbody2D b in s_Bodies2D.ToArray())
				if (!b.m_Destroyed && b.m_GameObject.activeInHierarchy) b.transform.position += (Vector3)(b.velocity * (UNIT_PIXELS * FIXED));
			foreach (Rigidbody b in s_Bodies.ToArray())
				if (!b.m_Destroyed && b.m_GameObject.activeInHierarchy) b.transform.position += b.velocity * (UNIT_PIXELS * FIXED);
			Triggers();
		}

		// The trigger pass: an object with an OnTriggerEnter2D handler receives it once, with the
		// other's Collider2D, when a tagged object comes within HIT_REACH of it (x and y): along both
		// paths since the last pass, so a fast shot skips no target. A pair within reach stays in
		// contact; once out of reach it may enter again. Earliest entries go first; an object the
		// code hid in a handler takes no more. Never itself, its parents or its children.
		static void Triggers()
		{
			s_Tagged.RemoveAll(g => g.m_Destroyed);
			List<GameObject> tagged = new List<GameObject>(), receivers = new List<GameObject>();
			foreach (GameObject g in s_Tagged) if (g.tag != "Untagged" && g.activeInHierarchy) tagged.Add(g);
			foreach (MonoBehaviour r in s_Receivers)
				if (r.m_GameObject.activeInHierarchy && !receivers.Contains(r.m_GameObject)) receivers.Add(r.m_GameObject);
			Dictionary<GameObject, Vector3> now = new Dictionary<GameObject, Vector3>();
			foreach (GameObject g in tagged) now[g] = g.transform.position;
			foreach (GameObject g in receivers) now[g] = g.transform.position;

			HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();
			List<KeyValuePair<float, (GameObject r, GameObject m)>> hits = new List<KeyValuePair<float, (GameObject, GameObject)>>();
			foreach (GameObject r in receivers)
			{
				Vector3 r0, r1 = now[r];
				bool rNew = !s_LastPos.TryGetValue(r, out r0);
				foreach (GameObject m in tagged)
				{
					Vector3 m0, m1 = now[m];
					bool fresh = !s_LastPos.TryGetValue(m, out m0) || rNew;
					// The other's path as seen from the receiver (one just shown enters where it is).
					Vector3 a = fresh ? m1 - r1 : m0 - r0, b = m1 - r1;
					float t = Entry(a, b);
					if (t < 0 || m == r || Related(r, m)) continue;
					if (b.x * b.x + b.y * b.y <= HIT_REACH * HIT_REACH) contacts.Add((r, m));
					if (fresh || !s_Contacts.Contains((r, m))) hits.Add(new KeyValuePair<float, (GameObject, GameObject)>(t, (r, m)));
				}
			}
			s_Contacts = contacts;
			// A stable sort: equal entries keep the receivers' and tagged objects' order.
			foreach (var h in System.Linq.Enumerable.OrderBy(hits, h => h.Key))
				if (h.Value.r.activeInHierarchy && h.Value.m.activeInHierarchy)
					Send(h.Value.r, "OnTriggerEnter2D", h.Value.m.GetComponent<Collider2D>());

			s_LastPos.Clear();
			foreach (GameObject g in now.Keys) if (g.activeInHierarchy) s_LastPos[g] = g.transform.position;
		}
		// The first fraction of the path from a to b (x and y) within HIT_REACH of the origin, or -1.
		static float Entry(Vector3 a, Vector3 b)
		{
			float rr = HIT_REACH * HIT_REACH, aa = a.x * a.x + a.y * a.y;
			if (aa <= rr) return 0;
			float dx = b.x - a.x, dy = b.y - a.y, dd = dx * dx + dy * dy, ad = a.x * dx + a.y * dy;
			// |a + t d|^2 = rr: the smaller root of dd t^2 + 2 ad t + aa - rr = 0.
			float disc = ad * ad - dd * (aa - rr);
			if (dd == 0 || disc < 0) return -1;
			float t = (-ad - (float)Math.Sqrt(disc)) / dd;
			return t >= 0 && t <= 1 ? t : -1;
		}
		static bool Related(GameObject x, GameObject y)
		{
			for (Transform t = x.transform.m_Parent; t != null; t = t.m_Parent) if (t.m_GameObject == y) return true;
			for (Transform t = y.transform.m_Parent; t != null; t = t.m_Parent) if (t.m_GameObject == x) return true;
			return false;
		}

		// Whether the frame framesAhead from now runs a fixed step.
		internal static bool FrameHasFixed(int framesAhead)
		{
			long t = s_Ticks + framesAhead * FRAME_TICKS;
			return (t / FIXED_TICKS) > ((t - FRAME_TICKS) / FIXED_TICKS);
		}

		internal static void Frame()
		{
			s_Enabled.RemoveAll(mb => { if (mb.m_EnableCalled && !mb.m_Destroyed) return false; mb.m_Listed = false; return true; });
			s_Ticks += FRAME_TICKS;
			Time.s_FrameCount++;
			Time.s_DeltaTime = 1f / 60f;
			RunMessages();
			RunStarts();
			while (s_FixedTicks + FIXED_TICKS <= s_Ticks)
			{
				s_FixedTicks += FIXED_TICKS;
				Time.s_DeltaTime = FIXED;
				CallAll("FixedUpdate");
				Physics();
			}
			Time.s_DeltaTime = 1f / 60f;
			RunStarts();
			CallAll("Update");
			RunInvokes();
			RunCoroutines();
			CallAll("LateUpdate");
			RunDestroys();
		}

		// ---------- Instantiate ----------
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject src = original is Component ? ((Component)original).gameObject : original as GameObject;
			if (src == null) return original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(src, map);
			copy.name = src.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> e in map)
				if (e.Key is Component && !(e.Key is Transform)) CopyFields((Component)e.Key, (Component)e.Value, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// wake the copies, as Unity does
			if (copy.activeInHierarchy) HierarchyActiveChanged(copy, true);
			return original is Component ? map[original] : copy;
		}
		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.m_Active = src.m_Active;
			go.tag = src.tag;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.m_GameObject = go;
				go.m_Components.Add(n);
				Register(n);
				map[c] = n;
			}
			foreach (Transform t in src.transform.m_Children)
			{
				if (t.m_Destroyed) continue;
				GameObject child = CopyTree(t.m_GameObject, map);
				RemoveRoot(child);
				child.transform.m_Parent = go.transform;
				go.transform.m_Children.Add(child.transform);
			}
			return go;
		}
		// Copies what Unity serializes: for the project's classes the public and [SerializeField]
		// fields, for stand-ins all their value fields; references into the copied tree are re-pointed.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour) ((Behaviour)to).m_Enabled = ((Behaviour)from).m_Enabled;
			bool standIn = IsStandIn(from.GetType());
			foreach (FieldInfo f in Fields(from.GetType()))
			{
				if (!standIn && !IsSerialized(f)) continue;
				object v = f.GetValue(from);
				Type ft = f.FieldType;
				if (ft.IsValueType || ft == typeof(string)) f.SetValue(to, v);
				else if (typeof(Object).IsAssignableFrom(ft)) f.SetValue(to, Remap(v, map));
				else if (ft.IsArray && v != null && IsCopyable(ft.GetElementType()))
				{
					Array a = (Array)((Array)v).Clone();
					if (!ft.GetElementType().IsValueType) for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
					f.SetValue(to, a);
				}
				else if (v is IList && ft.IsGenericType && IsCopyable(ft.GetGenericArguments()[0]))
				{
					IList l = (IList)Activator.CreateInstance(ft);
					foreach (object o in (IList)v) l.Add(Remap(o, map));
					f.SetValue(to, l);
				}
			}
		}
		static bool IsCopyable(Type t) { return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t); }
		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			Object m;
			return o != null && map.TryGetValue(o, out m) ? m : v;
		}
	}
}
