// Stand-in for the Unity engine (UnityEngine), written from this project's calls: MonoBehaviour, coroutines, Invoke.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_EnableCalled, m_Started;
		internal List<Coroutine> m_Coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine) { return Scene.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object r = Scene.CallMethod(this, methodName, value, true);
			return r is IEnumerator ? StartCoroutine((IEnumerator)r) : null;
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.m_Done = true; }
		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in m_Coroutines) if (c.m_Routine == routine) c.m_Done = true;
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in m_Coroutines) if (c.m_Method == methodName) c.m_Done = true;
		}
		public void StopAllCoroutines() { foreach (Coroutine c in m_Coroutines) c.m_Done = true; }

		public void Invoke(string methodName, float time) { Scene.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Scene.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Scene.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Scene.CancelInvoke(this, methodName); }
		public bool IsInvoking() { return Scene.IsInvoking(this, null); }
		public bool IsInvoking(string methodName) { return Scene.IsInvoking(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal string m_Method;
		internal Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal object m_Wait;
		internal long m_WaitUntil;
		internal int m_Frame;
		internal bool m_Done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
}
