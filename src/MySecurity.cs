/*
 * Keeps a second, encoded copy of each tracked currency and progress value and compares it with
 * the live value in DEF, to spot values changed outside the game's own setters. Each Detect
 * property encodes on write as (value + key) * factor and decodes on read by dividing and
 * subtracting the key. The live value and its copy must therefore always be written together. Once
 * a mismatch is found, FixedUpdate shows the cheat popup, blocks saving and posts the event to the
 * server.
 */
#region Using

using UnityEngine;
using ScottGarland;

#endregion Using

public class MySecurity : MonoBehaviour {
	#region public_var

	public GameObject m_UIPOPCheat;

	public static BigInteger gDetectDiamond	= new BigInteger("0");
	public static string gLog = string.Empty;
	public static bool gDetect = false;
	public static long gDetectSoul			= 0;
	public static long gDetectCash			= 0;
	public static long gDetectCoin			= 0;
	public static long gDetectBestStage		= 0;
	public static long gDetectHeroBestStage	= 0;
	public static long gDetectArtifact		= 0;

	public static BigInteger tDiamondkey	= new BigInteger("0");
	public static long tSoulkey				= 0;
	public static long tCashkey				= 0;
	public static long tCoinkey				= 0;
	public static long tBestStage			= 0;
	public static long tHeroBestStage		= 0;
	public static long tArtifactkey			= 0;

	#endregion

	/// <summary>
	/// Only these three keys are randomised; the others keep their initial zero. Each key lies
	/// between 3 and 12 times its factor, e.g. 3 * 79 = 237 up to 12 * 79 = 948. Stored copies
	/// decode with the key in force when read, so this must run before those copies are written.
	/// </summary>
	public static void SetDetectKey()
    {
		tCashkey		= UnityEngine.Random.Range(3, 13) * 79;
		tCoinkey		= UnityEngine.Random.Range(3, 13) * 83;
		tBestStage		= UnityEngine.Random.Range(3, 13) * 47;
    }
    /// <summary>
    /// The first mismatch latches gDetect, so later calls return true at once without rechecking.
    /// gLog keeps the name of the first value that failed.
    /// </summary>
    public static bool CheckMemoryCheat()
	{
		if( gDetect )
			return true;

		if( DEF.Cash != DetectCash )		{ gLog = "Cash Cheat";			gDetect = true; DEF.DEBUG("Cash !!!!!!!!!!!!!!!!! : ");			return true; }
		if( DEF.Diamond != DetectDiamond )	{ gLog = "Diamond Cheat";		gDetect = true; DEF.DEBUG("Diamond !!!!!!!!!!!!!!!!! : ");		return true; }
		if( DEF.GOLD != DetectCoin )		{ gLog = "Coin Cheat";			gDetect = true; DEF.DEBUG("Coin !!!!!!!!!!!!!!!!! : ");			return true; }
		if( DEF.BestStage != DetectBestStage )			{ gLog = "BestStage Cheat";			gDetect = true; DEF.DEBUG("BestStage !!!!!!!!!!!!!!!!! : ");		return true; }
		if( DEF.HeroBestHeroMode != DetectHeroBestStage){ gLog = "Hero BestStage Cheat";	gDetect = true; DEF.DEBUG("Hero BestStage !!!!!!!!!!!!!!!!! : ");	return true; }
		if( DEF.SOUL != DetectSoul )		{ gLog = "Soul Cheat";			gDetect = true; DEF.DEBUG("Soul !!!!!!!!!!!!!!!!! : ");			return true; }
		if( DEF.ARTIFACT != DetectArtifact ){ gLog = "Artifact Cheat";	gDetect = true; DEF.DEBUG("Artifact !!!!!!!!!!!!!!!!! : ");		return true; }

		return false;
	}
    private void FixedUpdate()
    {
		// The gDetect latch plus the activeSelf check mean the popup and report fire once, and
		// again only if the popup is later hidden.
		if( DEF.gInit && CheckMemoryCheat() && !m_UIPOPCheat.gameObject.activeSelf )
        {
			m_UIPOPCheat.gameObject.SetActive( true );
			RootInit.gSaveBlock			= true;

			WWWForm form			= new WWWForm();
			form.AddField( "page"		, "sc_cheat_userdata" );
			form.AddField( "tel"		, DEF.gInfo_TEL );
			form.AddField( "cloud"		, DEF.gCloudID );
			form.AddField( "id"			, DEF.gRankingID );
			form.AddField( "versioncode", DEF.gInfo_VerCode );
			form.AddField( "market"		, RootInit.MARKET );
			form.AddField( "log"		, gLog );

			WWW www = new WWW( "http://game-gate.example/gate", form );
			// Waits in place until the request completes. The response text or error only goes to
			// the debug log.
			while( !www.isDone ) { }
            if( www.error == null )
            {
				DEF.DEBUG("CHEAT!!!!!!!!!!!!!!! : " + www.text );
            }
            else
            {
				DEF.DEBUG("CHEAT!!!!!!!!!!!!!!! : " + www.error );
            }
        }
    }
    #region func_Save_Detect
	public static BigInteger DetectDiamond
    {
		get { return gDetectDiamond / 13 - tDiamondkey; }
		set { gDetectDiamond  = ( value + tDiamondkey ) * 13; }
    }
	public static long DetectCash
    {
		// Worked example with tCashkey 237: setting 100 stores (100 + 237) * 2 = 674, and reading
		// gives 674 / 2 - 237 = 100.
		get { return gDetectCash / 2 - tCashkey; }
		set { gDetectCash  = ( value + tCashkey ) * 2; }
    }
	public static long DetectSoul
    {
		get { return gDetectSoul / 31 - tSoulkey; }
		set { gDetectSoul  = ( value + tSoulkey ) * 31; }
    }
	public static long DetectArtifact
    {
		get { return gDetectArtifact / 37 - tArtifactkey; }
		set { gDetectArtifact  = ( value + tArtifactkey ) * 37; }
    }
	public static long DetectCoin
	{
		get { return gDetectCoin / 7 - tCoinkey; }
		set { gDetectCoin  = ( value + tCoinkey ) * 7; }
	}
	public static long DetectBestStage
	{
		get { return gDetectBestStage / 7 - tBestStage; }
		set { gDetectBestStage  = ( value + tBestStage ) * 7; }
	}
	public static long DetectHeroBestStage
	{
		get { return gDetectHeroBestStage / 11 - tHeroBestStage; }
		set { gDetectHeroBestStage  = ( value + tHeroBestStage ) * 11; }
	}
    #endregion
}
