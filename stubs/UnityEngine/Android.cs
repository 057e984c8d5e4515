// Stand-in for the Unity engine (UnityEngine), written from this project's calls: AndroidJavaClass,
// AndroidJavaObject and AndroidJavaProxy, standing in for the device. The activity answers
// GetVersion with SetDeviceInfo to the scene object carrying MyLicense; IAP_BuyItem is the billing
// stand-in (unpaid unless a test's own call sets it paid); other calls only log.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		const string PACKAGE = "com.example.game";
		// Billing answers unpaid; only a test sets this (after Player.Start, which clears it).
		public static bool s_TestPaid;

		protected string m_ClassName;

		public AndroidJavaObject(string className, params object[] args)
		{
			m_ClassName = className;
			Debug.Log("[Android] new " + className);
		}

		public void Call(string methodName, params object[] args)
		{
			string arg = args != null && args.Length > 0 && args[0] != null ? args[0].ToString() : string.Empty;
			Debug.Log("[Android] " + m_ClassName + "." + methodName + "(" + string.Join(", ", args ?? new object[0]) + ")");
			if (m_ClassName != "currentActivity") return;
			if (methodName == "GetVersion")
				SendToScene("MyLicense", "SetDeviceInfo", "14/010-0000-0000/1/1.0.0/-/-/" + PACKAGE, false);
			else if (methodName == "IAP_BuyItem")
			{
				if (!s_TestPaid) { Debug.Log("[Android] IAP_BuyItem " + arg + ": not paid"); return; }
				long time = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
				string json = "{\"orderId\":\"GPA.0000-" + time + "\",\"packageName\":\"" + PACKAGE + "\",\"productId\":\"" + arg +
					"\",\"purchaseTime\":" + time + ",\"purchaseState\":0,\"purchaseToken\":\"token-" + arg + "-" + time + "\"}";
				SendToScene("MyIAP", "BuyProduct_Android", "OK$" + arg + "$" + json, true);
			}
		}
		public T GetStatic<T>(string fieldName)
		{
			if (m_ClassName == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject("currentActivity");
			return default(T);
		}
		public override string ToString() { return m_ClassName; }

		// UnitySendMessage from Java to the object carrying the component of that class name: the
		// device info comes back within the GetVersion call (RootInit.Awake reads it right after),
		// a purchase result on the next frame.
		static void SendToScene(string className, string method, string arg, bool nextFrame)
		{
			Action send = () =>
			{
				foreach (GameObject go in Scene.AllObjects(true))
					foreach (Component c in go.m_Components)
						if (c.GetType().Name == className && !c.m_Destroyed) { go.SendMessage(method, arg); return; }
				Debug.LogError("[Android] no object carries " + className + " for " + method);
			};
			if (nextFrame) Scene.Post(send); else send();
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public class AndroidJavaProxy
	{
		public AndroidJavaProxy(string javaInterface) { }
	}
}
