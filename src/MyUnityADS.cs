/*
 * Shows a rewarded video through a chain of providers and, when one finishes, grants the reward
 * chosen by the static gSort. ShowUnityAds tries the "rewardedVideo" placement, then MyAdmob
 * video, then any ready Unity ad. If none is ready, it shows a popup and grants the reward
 * directly. gShowVideo and gTimer form a short guard against repeated requests, which FixedUpdate
 * clears.
 */
#region Using

using UnityEngine;
using UnityEngine.Advertisements;

#endregion Using

public class MyUnityADS : MonoBehaviour
{
    #region var

    public enum FROM
    {
        BUY_FREE_CASH = 0,
        BUY_FREE_COIN,
		AUTO, SKILL,
        
		BONUS_GOLD, BONUS_WEAPON,
    }
    public static FROM gSort;

    public static int  gTimer       = 0;
    public static bool gShowVideo   = false;
    public static bool gLessVideoAD = false;

    #endregion

    #region func
    void Awake()
    {
	    // Unsupported platforms only log here, and every non-Android platform gets the iOS game
	    // ID.
	    if( Advertisement.isSupported )
	    {
			if( Application.platform == RuntimePlatform.Android  )
			{
				DEF.DEBUG("################ UNITY ADS SETTING ################");
				Advertisement.Initialize("YOUR_ANDROID_GAME_ID");
			}
			else
			{
				DEF.DEBUG("################ UNITY ADS SETTING ################");
				Advertisement.Initialize("YOUR_IOS_GAME_ID");
			}
        }
	    else
	    {
			DEF.DEBUG("################ UNITY ADS ################ : Platform not supported");
	    }
    }
    /// <summary>
    /// gTimer counts fixed steps from 1 once a request starts and resets at 100, which re-enables
    /// ShowUnityAds. At Unity's default 0.02 s step that is about two seconds.
    /// </summary>
    void FixedUpdate()
    {
        if( gTimer > 0)
        {
            gTimer++;
            if (gTimer >= 100)
            {
                gTimer = 0;
                gShowVideo = false;
                Debug.Log("---------- End ShowUnityAds ---------- ");
            }
        }
    }
    #endregion
    
    public static bool ShowUnityAds( MyUnityADS.FROM nSort )
    {
        // When DEF.g3000VIPGold is zero or more, no ad is shown: the reward is granted at once and
        // the guard is cleared.
        if( DEF.g3000VIPGold >= 0)
		{
			gSort 		= nSort;
			gTimer		= 0;
			gShowVideo	= false;
			AfterReward();
			return true;
        }

        // A repeated call while the guard is active returns true without showing anything or
        // changing gSort.
        if( gShowVideo == true ) return true;
        Debug.Log("---------- OnClick ShowUnityAds ---------- ");

        gTimer = 1;
        gShowVideo = true;
        // gSort must be set before any provider runs, because AfterReward reads it later from a
        // result callback.
        gSort = nSort;

        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", new ShowOptions
            {
                resultCallback = result =>
                {
                    DEF.DEBUG("################# UNITY AD END #################" + result );
                    if (result == ShowResult.Finished)
                    {
                        MyUnityADS.AfterReward();
                    }
                }
            });
            return true;
        }

        if( MyAdmob.GetInstance().ShowVideo() ) return true;
        
        if (Advertisement.IsReady())
        {
            DEF.DEBUG("################# UNITY AD NO REWARD #################");
            ShowOptions options = new ShowOptions();
            options.resultCallback =
            result =>
            {
                    DEF.DEBUG("################# UNITY AD NO REWARD END #################" + result);
                    if (result == ShowResult.Finished)
                    {
                        MyUnityADS.AfterReward();
                    }
            };

            Advertisement.Show(null, options);
            return true;
        }

		// With nothing ready, the reward is still granted, so every path through this method
		// returns true.
		MyAdmob.GetInstance().ShowPOP(false);
		AfterReward();
        return true;
    }

    /// <summary>
    /// Only sets flags and counters that the matching screen reads later, then logs an analytics
    /// event with the hero best stage. Free ruby adds 60000 * 30 = 1,800,000 to the server time,
    /// while free gold adds 900,000, so the gold cooldown is half as long.
    /// </summary>
    public static void AfterReward()
    {
        Debug.Log("---------- Video Result AfterReward ---------- ");
        if( gSort == FROM.BUY_FREE_CASH )	// 루비
        {
            page_shop.gFreeVideoRuby		= true;
            page_shop.gFreeVideoRubyCount	= 300;
			page_shop.gFreeVideoGoldCount	= 0;
            DEF.gVideoCashTime = DEF.gServerTime + ( 60000 * 30 );
            DEF.SAVE();
			MyFirebase.Log( "Unity_FreeCash", "{\"FREE_CASH\":\"" + DEF.HeroBestHeroMode + "\"}" );
        }
        else if( gSort == FROM.BUY_FREE_COIN )	// 골드
        {
            page_shop.gFreeVideoGold		= true;
            page_shop.gFreeVideoRubyCount	= 0;
            page_shop.gFreeVideoGoldCount	= DEF_Balancing.CoinBounceVideo();
            DEF.gVideoGoldTime = DEF.gServerTime + 900000;
            DEF.SAVE();
			MyFirebase.Log( "Unity_FreeGold", "{\"FREE_COIN\":\"" + DEF.HeroBestHeroMode + "\"}" );
        }
        else if (gSort == FROM.AUTO)
        {
            pop_confirm_video.gViedoReward = true;
			MyFirebase.Log( "Unity_FreeAuto", "{\"STAGE_AUTO\":\"" + DEF.HeroBestHeroMode + "\"}" );
        }
		else if( gSort == FROM.SKILL )
		{
			pop_skill.gViedoReward = true;
			MyFirebase.Log( "Unity_FreeSkill", "{\"STAGE_AUTO\":\"" + DEF.HeroBestHeroMode + "\"}" );
		}
        else if( gSort == FROM.BONUS_GOLD )
        {
			pop_bonus.gBonusReward = true;
			MyFirebase.Log( "Unity_BonusTimeGold", "{\"STAGE_AUTO\":\"" + DEF.HeroBestHeroMode + "\"}" );
        }
        else if (gSort == FROM.BONUS_WEAPON)
        {
			pop_get_weapon.gUnityADS = true;
			MyFirebase.Log( "Unity_BonusTimeWeapon", "{\"STAGE_AUTO\":\"" + DEF.HeroBestHeroMode + "\"}" );
        }
    }
}
