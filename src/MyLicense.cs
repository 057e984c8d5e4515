/*
 * Reads device and app details passed in as one string and sets the store market, then starts the
 * server state check and logs a "Start" event.
 */
using UnityEngine;

public class MyLicense : MonoBehaviour
{
	public void SetDeviceInfo(string nVersion)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{

		}else{
			Debug.Log(" ############ [Android] > [Unity] SetDeviceInfo ############ " + nVersion);
			
			CheckDeviceAndroid(nVersion);
		}

		MyCheckTime.GetInstance ().StartCheckServerState ();

		MyFirebase.Log("Start", "{\"Market\":\""+RootInit.MARKET+"\",\"Version\":\""+DEF.gInfo_VerName+"\"}");
    }

	void CheckDeviceAndroid(string nVersion)
	{
		// Needs at least seven '/'-separated parts; parts 0 to 3 and 6 are read and the rest are
		// ignored.
		string[] token = nVersion.Split('/');
		
		DEF.gInfo_OSVer = token[0];
    	DEF.gInfo_TEL = token[1];
		DEF.gInfo_VerCode = token[2];
        DEF.gInfo_VerName = token[3];
		DEF.gInfo_Package = token[6];
		
		// A phone value shorter than two characters is replaced with Unity's device unique
		// identifier.
		if(DEF.gInfo_TEL.Length < 2){
			DEF.gInfo_TEL = SystemInfo.deviceUniqueIdentifier;
		}

	    if (DEF.gInfo_Package.Equals ("com.velmebex.robintstore")) {
			RootInit.MARKET = "TSTORE";

		    MyAndroidPlugin.GetInstance().CallJavaFunc("UnityCall_OneStoreIAP_Init", "ONESTORE_APP_ID");
			DEF.TSTORE_URL = "onestore://common/product/ONESTORE_APP_ID?view_type=1";

	    } else {
		    RootInit.MARKET = "GOOGLE";
	    }
	}
    
}
