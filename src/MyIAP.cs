/*
 * Runs the in-app purchase flow and grants what was bought. BuyItem stores the product code in the
 * static gBuyCode and hands the request to the Android plugin or, on iOS, to MyIAP_IOS. Results
 * come back through BuyProduct_Android, BuyProductTStore or BuyProductIOS, and on success each
 * reaches the private BuyProduct. BuyProduct keys on gBuyCode to set the price label and amount,
 * and calls ShowBuyResult to set reward flags and counts read by shop and popup classes. Unless
 * the call is a restore, it also adds to DEF.gPuchaseTotal and logs the sale through LogInapp.
 * BuyProduct_Android first has a server check the purchase token.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;
using LitJson;

public class MyIAP : MonoBehaviour
{
    /// <summary>
    /// Product code of the purchase in progress, always an Android product name; set by BuyItem or
    /// BuyProductTStore and read when the result arrives, so the grant follows this value rather
    /// than the product the store reports back.
    /// </summary>
    public static string gBuyCode = string.Empty;
    
    public pop_alert m_UIAlert;
    
    private static MyIAP _instance = null;

    public const int IAP_1 = 300;
    
    StringBuilder m_TempStr = new StringBuilder();

    public static string gIAPTime;
    /// <summary>
    /// Price of the last granted product as a number, e.g. 11000 for "robin_11000_won"; this is
    /// what gets added to DEF.gPuchaseTotal.
    /// </summary>
    public static long gIAPwonNumber;
    /// <summary>
    /// Display label matching gIAPwonNumber, e.g. "11,000" or "33,000 ( Gold VIP )"; sent as the
    /// log title.
    /// </summary>
    public static string gIAPwon;

    /// <summary>
    /// Starts the native iOS purchase layer when the component wakes, so it is ready before BuyItem
    /// or RestoreItem call into it; other platforms do nothing here.
    /// </summary>
    void Awake(){
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            MyIAP_IOS.GetInstance().InAppInit();
        }
    }

    /// <summary>
    /// Lazily creates a GameObject holding MyIAP on the first call and returns the same component
    /// afterwards; only this path sets _instance.
    /// </summary>
    public static MyIAP GetInstance()
    {
        if (_instance == null)
        {
            _instance = new GameObject("MyIAP").AddComponent<MyIAP>();
        }
        
        return _instance;
    }
    
    /// <summary>
    /// Starts a purchase for the current platform and returns at once; the result arrives later
    /// through a callback. On iOS, gBuyCode still gets the Android name because BuyProduct and
    /// ShowBuyResult only know those names, while nIOS_Product goes to MyIAP_IOS.gProductID for the
    /// store. For example, BuyItem("robin_3000_won", "ios_3000") on iOS buys "ios_3000" and grants
    /// the "robin_3000_won" reward. Other platforms do nothing.
    /// </summary>
    public void BuyItem(string nAndroid_Product, string nIOS_Product = "")
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            DEF.DEBUG("BuyItem : " + nAndroid_Product);
            
            gBuyCode = nAndroid_Product;
            
            MyAndroidPlugin.GetInstance().CallJavaFunc("IAP_BuyItem", nAndroid_Product);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            DEF.DEBUG("[IOS] BuyItem : " + nIOS_Product);
            DEF.DEBUG("[ANDROID] BuyItem : " + nAndroid_Product);
            
            gBuyCode = nAndroid_Product;
            MyIAP_IOS.gProductID = nIOS_Product;
            
            MyIAP_IOS.GetInstance().BuyItem();
        }
    }
    
    /// <summary>
    /// Asks the native iOS layer to restore earlier purchases; each restored item returns through
    /// MyIAP_IOS.ResultRestoreItem as a restore, so it is granted but not counted or logged.
    /// </summary>
    public void RestoreItem()
    {
        MyIAP_IOS.GetInstance().RestoreCompletedTransactions();
    }

    /// <summary>
    /// Handles a Google purchase result sent as '$'-separated parts; the third part is the purchase
    /// JSON, and fewer than three parts throws. The token and product go to a verification page,
    /// and gBuyCode is granted only if the reply parses as JSON without an "error" key.
    /// </summary>
    private void BuyProduct_Android(string nProduct){

        string[] token = nProduct.Split('$');
        Debug.Log("---------------- Unity ----------------");
        Debug.Log("CHECK : " + token[0]);
        Debug.Log("---------------------------------------");

        JsonData jsonString = JsonMapper.ToObject (token[2]);
        string purchaseToken = jsonString ["purchaseToken"].ToString ();
        string productId = jsonString ["productId"].ToString ();
        string purchaseTime = jsonString ["purchaseTime"].ToString ();

        Debug.Log ("[JSON] purchaseToken : ***");
        Debug.Log ("[JSON] productId : " + productId);
        Debug.Log ("[JSON] purchaseTime : " + purchaseTime);
        Debug.Log ("ServerTime : " + DEF.gServerTime);

        WWWForm form = new WWWForm();
        form.AddField("page","sc_inappcheck_Android");
        form.AddField("Tel",DEF.gInfo_TEL);
        form.AddField("Ver",DEF.gInfo_VerCode);
        form.AddField("ID",DEF.gRankingID);
        form.AddField("Time",DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"));
        form.AddField("Package",DEF.gInfo_Package);
        form.AddField("ProductID",productId);
        form.AddField("PurchaseToken",purchaseToken);

        WWW www=new WWW("http://test-gate.example/sc_gate_ver2", form);
        while(!www.isDone);

        // A network error is only logged: nothing is granted and no alert is shown.
        if(www.error==null){
            jsonString = JsonMapper.ToObject(www.text);

            if(JsonDataContainsKey(jsonString, "error")){
                Debug.Log("IAP Log Error !!");
                m_UIAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_FAULT_INAPP));
            }else{
                Debug.Log("IAP Log Success !!");
                BuyProduct(gBuyCode, false);

            }
        }else{
            Debug.Log("IAP Error : " + www.error);
        }
    }

    /// <summary>
    /// Returns true only when data is a JSON object that holds key; null, arrays and plain values
    /// give false. The check goes through the IDictionary view that LitJson's JsonData offers for
    /// objects.
    /// </summary>
    public static Boolean JsonDataContainsKey(JsonData data, String key){
        
        Boolean result = false;
        
        if (data == null)
            return result;
        
        if (!data.IsObject) 
            return result;
        
        var tdict = data as System.Collections.IDictionary;
        
        if (tdict == null)
            return result;
        
        if (tdict.Contains(key))
            result = true;
        
        return result;
    }
    
    //////////////////////// ANDROID ONLY BY TSTORE
    public void BuyProductTStore(string nProduct)
    {
        // TStore purchase or restore result; it is always granted and logged as a new purchase,
        // never as a restore.
        DEF.DEBUG("################### BUY or RESTORE RESULT #######################################");

		// A result starting with this prefix sets gBuyCode to "1_dollar"; any other result keeps
		// the code set by BuyItem.
		if (nProduct.StartsWith ("0910069600")) {
			gBuyCode = "1_dollar";
		}

        DEF.DEBUG("TStore : " + nProduct);
        DEF.DEBUG("Android : " + gBuyCode);

        BuyProduct(gBuyCode, false);

        DEF.DEBUG("#################################################################################");
    }
    

    //////////////////////// IOS ONLY and ANDROID GOOGLE
    public void BuyProductIOS(string nProduct, Boolean nIosRestore)
    {
        // Called for iOS purchases and restores and for Google; the grant follows gBuyCode, so
        // nProduct only appears in the log, and nIosRestore decides whether the sale is counted
        // and logged.
        DEF.DEBUG("################### BUY or RESTORE RESULT #######################################");
        
        DEF.DEBUG("IOS : " + nProduct);
        DEF.DEBUG("Android : " + gBuyCode);
        
        BuyProduct(gBuyCode, nIosRestore);
        
        DEF.DEBUG("#################################################################################");
    }

    
    /// <summary>
    /// Sets gIAPwon and gIAPwonNumber from the product code, calls ShowBuyResult, then, for a
    /// non-restore, adds the price to the total and logs it. Example: "robin_11000_won" gives
    /// "11,000" and 11000, ShowBuyResult sets a ruby count of 6600, and DEF.gPuchaseTotal grows by
    /// 11000. An unmatched code leaves both fields at their previous values.
    /// </summary>
    private void BuyProduct(string nProduct, Boolean nIosRestore)
    {
        DEF.DEBUG("################### BUY or RESTORE RESULT ####################################### : " + gBuyCode);
        DEF.DEBUG("nProduct : " + nProduct);
        
        if(nProduct.Equals("robin_3000_won")){
            gIAPwon = "3,000";
            gIAPwonNumber = 3000;
        }else if(nProduct.Equals("robin_11000_won")){
            gIAPwon = "11,000";
            gIAPwonNumber = 11000;
        }
        else if(nProduct.Equals("robin_33000_won")){
            gIAPwon = "33,000";
            gIAPwonNumber = 33000;
        }
        else if(nProduct.Equals("robin_55000_won")){
            gIAPwon = "55,000";
            gIAPwonNumber = 55000;
        }
        else if(nProduct.Equals("robin_110000_won")){
            gIAPwon = "110,000";
            gIAPwonNumber = 110000;
        }
        // package
        else if(nProduct.Equals("robin_base_package_gold")){
            gIAPwon = "33,000 ( Gold VIP )";
            gIAPwonNumber = 33000;
        }
        else if(nProduct.Equals("robin_base_package_ruby")){
            gIAPwon = "33,000 ( Ruby VIP )";
            gIAPwonNumber = 33000;
        }
        // package - event
        else if(nProduct.Equals("robin_base_package_gold_event")){
            gIAPwon = "11,000 ( Gold VIP )";
            gIAPwonNumber = 11000;
        }
        else if(nProduct.Equals("robin_base_package_ruby_event")){
            gIAPwon = "11,000 ( Ruby VIP )";
            gIAPwonNumber = 11000;
        }
        // skill & ticket
        else if(nProduct.Equals("robin_skill_1day")){
            gIAPwon = "3,300 ( Skill 1 Day )";
            gIAPwonNumber = 3300;
        }
        else if(nProduct.Equals("robin_skill_25day")){
            gIAPwon = "33,000 ( Skill 25 Day )";
            gIAPwonNumber = 33000;
        }
        else if(nProduct.Equals("robin_ticket_25day")){
            gIAPwon = "33,000 ( Ticket 25 Day )";
            gIAPwonNumber = 33000;
        }
        else if(nProduct.Equals("event_gift_1")){
            gIAPwon = "1,100 ( Event 1 )";
            gIAPwonNumber = 1100;
        }
        else if(nProduct.Equals("event_gift_2")){
            gIAPwon = "3,300 ( Event 2 )";
            gIAPwonNumber = 3300;
        }
        else if(nProduct.Equals("event_gift_3")){
            gIAPwon = "11,000 ( Event 3 )";
            gIAPwonNumber = 11000;
        }
        else if(nProduct.Equals("event_gift_4")){
            gIAPwon = "33,000 ( Event 4 )";
            gIAPwonNumber = 33000;
        }
        else if(nProduct.Equals("event_gift_5")){
            gIAPwon = "55,000 ( Event 5 )";
            gIAPwonNumber = 55000;
        }
        // infinity
        else if(nProduct.Equals("infinity_fight")){
            gIAPwon = "33,000 ( Infinity )";
            gIAPwonNumber = 33000;
        }
        // hero ticket
        else if(nProduct.Equals("event_hero")){
            // This label also lists the three event heroes from DEF, so the logged title depends
            // on their current values.
            gIAPwon = "99,000 ( event hero " + DEF.gEventHero1 + " , " + DEF.gEventHero2 + " , " + DEF.gEventHero3 + " ) ";
            gIAPwonNumber = 99000;
        }
        // diamond
        else if(nProduct.Equals("diamond_11000")){
            gIAPwon = "11,000 ( diamond )";
            gIAPwonNumber = 11000;
        }
        else if(nProduct.Equals("diamond_33000")){
            gIAPwon = "33,000 ( diamond )";
            gIAPwonNumber = 33000;
        }
        else if(nProduct.Equals("diamond_55000")){
            gIAPwon = "55,000 ( diamond )";
            gIAPwonNumber = 55000;
        }
        else if(nProduct.Equals("diamond_99000")){
            gIAPwon = "99,000 ( diamond )";
            gIAPwonNumber = 99000;
        }
        ShowBuyResult(gBuyCode);
        
        // 복원이 아니면 LOG 기록
        if(!nIosRestore){
            DEF.gPuchaseTotal = DEF.gPuchaseTotal + gIAPwonNumber;
            LogInapp(gIAPwonNumber, gIAPwon);
        }
    }


    /// <summary>
    /// Stamps gIAPTime and builds a form with the player, price, label, version, market and
    /// language. The form is sent without waiting; LogPurchaseMoney only reports the outcome to the
    /// debug log, and a failed post is not retried.
    /// </summary>
    public void LogInapp(long nPrice, string nStrPrice){
        gIAPTime = System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss");

        WWWForm form = new WWWForm();
        form.AddField("page","sc_logIAP");
        form.AddField("phone", DEF.gInfo_TEL);
        form.AddField("id", DEF.gRankingID);
        form.AddField("time", gIAPTime);
        form.AddField("title", nStrPrice);
        form.AddField("price", nPrice.ToString());
        form.AddField("mail", DEF.gGooglePlayMail);
        form.AddField("version", DEF.gInfo_VerName);
        form.AddField("package", DEF.gInfo_Package);
        form.AddField("market", RootInit.MARKET);
        form.AddField("language", RootInit.LANGUAGE);
        
        WWW www = new WWW("http://gate.example/sc_robin_gate", form); 
        StartCoroutine(LogPurchaseMoney(www));
    }

    IEnumerator LogPurchaseMoney(WWW www){
        yield return www;
        if(www.error==null){
            DEF.DEBUG("IAP SUCCESS"); 
        }else{
            DEF.DEBUG("IAP FAIL"); 
        }
        yield return null;
    }

    /// <summary>
    /// Turns a product code into reward state. Ruby, gold and diamond packs set a flag and count on
    /// page_shop; skill and ticket codes set flags on their popups; event gifts and the infinity
    /// ticket add cash directly and save. Codes with no branch change nothing here, but
    /// DEF.SAVE_NOW still runs at the end.
    /// </summary>
    private void ShowBuyResult(string nProduct)
    {
        m_TempStr.Remove(0, m_TempStr.Length);

        // Ruby packs set gFreeVideoRuby with the ruby amount and zero the gold count, e.g.
        // "robin_3000_won" gives 1800.
        if (nProduct.Equals("robin_3000_won")) {
            page_shop.gFreeVideoRuby = true;
            page_shop.gFreeVideoRubyCount = 1800;
            page_shop.gFreeVideoGoldCount = 0;
        }else if(nProduct.Equals("robin_11000_won")){
            page_shop.gFreeVideoRuby = true;
            page_shop.gFreeVideoRubyCount = 6600;
            page_shop.gFreeVideoGoldCount = 0;
        }
        else if(nProduct.Equals("robin_33000_won")){
            page_shop.gFreeVideoRuby = true;
            page_shop.gFreeVideoRubyCount = 21600;
            page_shop.gFreeVideoGoldCount = 0;
        }
        else if(nProduct.Equals("robin_55000_won")){
            page_shop.gFreeVideoRuby = true;
            page_shop.gFreeVideoRubyCount = 39000;
            page_shop.gFreeVideoGoldCount = 0;
        }
        else if(nProduct.Equals("robin_110000_won")){
            page_shop.gFreeVideoRuby = true;
            page_shop.gFreeVideoRubyCount = 84000;
            page_shop.gFreeVideoGoldCount = 0;
        }
        else if(nProduct.Equals("robin_base_package_gold"))
        {
            // Gold package: the amount is twenty times DEF_Balancing.Coin1000Cash(), and the
            // purchase is stamped with DEF.gServerTimeBase, as the ruby package is below.
            page_shop.gFreeVideoGold = true;
            page_shop.gFreeVideoRubyCount = 0;
            page_shop.gFreeVideoGoldCount = DEF_Balancing.Coin1000Cash() * 20;
            
            DEF.g3000VIPGold = DEF.gServerTimeBase;
        }
        else if(nProduct.Equals("robin_base_package_ruby"))
        {
            page_shop.gFreeVideoRuby = true;
            page_shop.gFreeVideoRubyCount = 20000;
            page_shop.gFreeVideoGoldCount = 0;
            
            DEF.g3000VIPRuby = DEF.gServerTimeBase;
        }
        else if(nProduct.Equals("robin_skill_1day"))
        {
            pop_skill_confirm.gSkill1Day = true;
        }
        else if(nProduct.Equals("robin_skill_25day"))
        {
            pop_skill_confirm.gSkill25Day = true;
        }
        else if(nProduct.Equals("robin_ticket_25day"))
        {
            pop_hero_ticketbuy.gBuy = true;
            
            // The ticket's end time is the current server time plus a fixed offset, saved at once.
            DEF.gHeroTicketTimeMonth = DEF.gServerTime + 2159999000;
            
            DEF.SAVE();
        }
        else if(nProduct.Equals("event_gift_1")) // event gift
        {
            // Each event gift marks the event as finished, sets a DEF.gEventGift flag, and adds a
            // fixed cash amount plus pop_event_gift.gEventGold before saving; e.g. "event_gift_1"
            // adds 600 cash.
            pop_event_gift.gEventFinsish = true;
            
            DEF.gEventGift1 = 1;
            
            DEF.UseCashIAP(600);
            DEF.UseGoldIAP(pop_event_gift.gEventGold);
            DEF.SAVE();
        }
        else if(nProduct.Equals("event_gift_3")) // event gift
        {
            pop_event_gift.gEventFinsish = true;
            
            DEF.gEventGift2 = 1;
            
            DEF.UseCashIAP(12000);
            DEF.UseGoldIAP(pop_event_gift.gEventGold);
            DEF.SAVE();
        }
        else if(nProduct.Equals("event_gift_4")) // event gift
        {
            pop_event_gift.gEventFinsish = true;
            
            DEF.gEventGift3 = 1;
            
            DEF.UseCashIAP(36000);
            DEF.UseGoldIAP(pop_event_gift.gEventGold);
            DEF.SAVE();
        }
        else if(nProduct.Equals("event_gift_5")) // event gift
        {
            pop_event_gift.gEventFinsish = true;
            
            DEF.gEventGift4 = 1;
            
            DEF.UseCashIAP(66000);
            DEF.UseGoldIAP(pop_event_gift.gEventGold);
            DEF.SAVE();
        }
        else if(nProduct.Equals("event_gift_6")) // event gift
        {
            pop_event_gift.gEventFinsish = true;
            
            DEF.gEventGift5 = 1;
            
            DEF.UseCashIAP(120000);
            DEF.UseGoldIAP(pop_event_gift.gEventGold);
            DEF.SAVE();
        }
        else if(nProduct.Equals("infinity_fight")) // infinity ticket
        {
            // Infinity ticket: sets DEF.gInfinityTicket, reuses pop_hero_ticketbuy.gBuy, adds
            // 10000 cash and saves.
            DEF.gInfinityTicket = 1;
            
            pop_hero_ticketbuy.gBuy = true;
            
            DEF.UseCashIAP(10000);
            
            DEF.SAVE();
        }
        else if(nProduct.Equals("event_hero")) // hero ticket
        {
            pop_event_hero.gBuy = true;
        }
        else if(nProduct.Equals("diamond_11000")) // diamond
        {
            // Diamond packs set only the diamond flag and count, e.g. "diamond_11000" gives 2000.
            page_shop.gFreeVideoDiamond = true;
            page_shop.gFreeVideoDiamondCount = 2000;
        }
        else if(nProduct.Equals("diamond_33000")) // diamond
        {
            page_shop.gFreeVideoDiamond = true;
            page_shop.gFreeVideoDiamondCount = 7000;
        }
        else if(nProduct.Equals("diamond_55000")) // diamond
        {
            page_shop.gFreeVideoDiamond = true;
            page_shop.gFreeVideoDiamondCount = 14000;
        }
        else if(nProduct.Equals("diamond_99000")) // diamond
        {
            page_shop.gFreeVideoDiamond = true;
            page_shop.gFreeVideoDiamondCount = 30000;
        }
        
        // Saves immediately for every product, after any DEF.SAVE calls in the branches above.
        DEF.SAVE_NOW();
        
        DEF.DEBUG("################################################################################# : SUCCESS : " + m_TempStr.ToString());
    }
}
