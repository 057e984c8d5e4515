/*
 * Bridges to the Android activity through a lazily created singleton. It looks up the current
 * UnityPlayer activity and invokes named Java methods on it with one string argument. On other
 * platforms Init and CallJavaFunc do nothing, and the remaining methods only log the strings
 * passed to them.
 */
using UnityEngine;



public class MyAndroidPlugin : MonoBehaviour
{
	AndroidJavaObject curActivity;
	static MyAndroidPlugin _instance;

	public System.IntPtr cls_Activity;
	public System.IntPtr fid_Activity;
	public System.IntPtr obj_Activity;
	
	public System.IntPtr cls_helloWorldJava;
	public System.IntPtr helloWorldJava_constructor;
	

	public static MyAndroidPlugin GetInstance()
	{
		if (_instance == null)
		{
			_instance = new GameObject("MyAndroidPlugin").AddComponent<MyAndroidPlugin>();
			// Init runs only when the singleton is first created, so the activity lookup and the
			// GetVersion call happen once.
			_instance.Init();
		}
		return _instance;
	}
	
	void Init()
	{
		if( Application.platform == RuntimePlatform.Android)
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");

			CallJavaFunc("GetVersion", string.Empty);
			UnityEngine.Debug.Log(" ############ [Unity] > [Android] GetVersion ############ " );
		}
	}

	public void CallJavaFunc(string nStrFuncName, string nStrArg)
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			// curActivity stays null if Init never ran on Android, so the call is skipped with a
			// log instead of throwing.
			if (curActivity == null)
			{UnityEngine.Debug.Log("################### Android Manager NULL!!!! ###################");return;}

			UnityEngine.Debug.Log("################### AndroidManager Call Activitiy : ###################" + curActivity.ToString());
			curActivity.Call(nStrFuncName , nStrArg);


		}
	}
	private void SetJavaLog(string strJavaLog)
	{
		UnityEngine.Debug.Log("Call Unity From Android Library");
	}
	private void GetAndroidVersion(string nVersion)
	{
		DEF.DEBUG(" ############ CALL FROM ANDROID ############ " + nVersion);
	}

	public void ResultFromAndroid(string nMessage)
	{
		UnityEngine.Debug.Log("Unity Answer : " + nMessage);
	}
}
