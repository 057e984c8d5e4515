/*
 * Wraps three native iOS purchase functions linked into the player through DllImport("__Internal")
 * and receives their string results. MyIAP sets gProductID and then calls BuyItem. A successful
 * ResultBuyItem, or each ResultRestoreItem, hands control back to MyIAP.BuyProductIOS, with the
 * restore flag set only for restores.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class MyIAP_IOS : MonoBehaviour
{
    public static string gProductID = string.Empty;

    [DllImport("__Internal")]   private static extern void MyiOSInAppInit ();
    [DllImport("__Internal")]   private static extern void MyiOSBuyItem (string strProductId);
	[DllImport("__Internal")]   private static extern void MyiOSRestoreCompletedTransactions ();
    
    private static MyIAP_IOS _instance = null;
    private string m_Log = null;

	public static MyIAP_IOS GetInstance()
    {
        if (_instance == null)
            {
            _instance = new GameObject("MyIAP_IOS").AddComponent<MyIAP_IOS>();
            }
        
        return _instance;
    }
    
    public void InAppInit()
    {
        MyiOSInAppInit();
	}

	public void BuyItem()
	{
        Debug.Log("MyIAP_IOS : " + gProductID);
        
        MyiOSBuyItem(gProductID);
    }

    public void PurchaseLoaded(string strResult)
    {
        // Hides the loading overlay; it expects a "MyLoading" child under "UI Root".
        GameObject.Find("UI Root").transform.Find("MyLoading").gameObject.SetActive(false);
    }

    public void ResultBuyItem(string strResult)
    {
        // Only "cancelIAP" and "faileIAP" count as no purchase; any other result string is treated
        // as a completed buy and granted.
        if (strResult.Equals("cancelIAP")  ||  strResult.Equals("faileIAP")) {
            Debug.Log(" ################# IOS Manager : Cancle IAP ################# : ");
        } else {
            Debug.Log(" ################# IOS Manager : Buy IAP ################# : ");
            
            MyIAP.GetInstance().BuyProductIOS(gProductID, false);
        }
    }

    public void Verification(string nMsg)
    {
    }
    
    public void RestoreCompletedTransactions()
    {
        MyiOSRestoreCompletedTransactions();
    }

    public void ResultRestoreItem(string strRestoreItemId)
    {
        SetLog("ResultRestoreItem : " + strRestoreItemId);
    
        MyIAP.GetInstance().BuyProductIOS(strRestoreItemId, true);
    }
    
    public void SetLog(string _strLog)
    {
        // Keeps the last message so GetLog can return it.
        m_Log = _strLog;
        Debug.Log(m_Log);
    }
    
    public string GetLog()
    {
        return m_Log;
    }
}
