/*
 * Settings popup. Awake caches its widgets and initialises the cloud popup. The handlers toggle
 * sound, send coupons, open cloud save and load, and hand other buttons to platform plugins or
 * URLs.
 */
using UnityEngine;

public class pop_setting : MonoBehaviour
{
	public pop_ranking_id m_POPRankingID;

	public MySound m_Sound;
	public UISprite m_SoundIcon;

	// UI...
	private pop_motion m_UIPOP;

	private UIInput m_UIInput;
	private UILabel m_UICouponText;

	private UILabel m_UICloudID;

	// Cloud...
	private pop_cloud m_POPCloud;

	// Etc...
	private string m_CouponText;

	// Func...
	public void Open()
	{
		gameObject.SetActive(true);

		m_UIPOP.Play();

		m_UICouponText.text = RootGlobal.GetString(RootGlobal.TAG.TEXT_INPUT);

		MyGameCenter.Android_SetUserID();
		MyIgaworks.SetUserID();

		m_UICloudID.text = DEF.gCloudID;
	}

	//========================

	public void OnClick_Close()
	{
		gameObject.SetActive(false);
	}

	public void OnClick_Coupon()
	{
		// A coupon needs a ranking ID. When it is empty, the ID popup opens and the settings close
		// instead.
		if(DEF.gRankingID.Length < 1)
		{
			m_POPRankingID.Open_popNeed();
			OnClick_Close();
			return;
		}

		// The code is upper-cased and stripped of spaces, so ab c1 is sent as ABC1. The cleaned
		// text is also written back into the input.
		m_CouponText = m_UICouponText.text;
		m_CouponText = m_CouponText.ToUpper();
		m_CouponText = m_CouponText.Replace(" ", string.Empty);

		m_UIInput.label.text = m_CouponText;

		MyIgaworks.OnClick_CouponSend( m_CouponText );
	}

	//==================================

	public void OnClick_Sound()
	{
		// Sound flips between 1 and 0 and is saved before the music stops or plays. Any value
		// other than 1 counts as off, so the next toggle turns sound on.
		if(DEF.gSound == 1)
		{
			DEF.gSound = 0;
			DEF.SAVE();

			m_Sound.Stop();
		}
		else
		{
			DEF.gSound = 1;
			DEF.SAVE();

			m_Sound.Play();
		}

		RefreshSoundIcon();
	}

	private void RefreshSoundIcon()
	{
		// ui_setting_6_2 is shown when gSound is 1, ui_setting_6_1 otherwise.
		if(DEF.gSound == 1)
		{
			m_SoundIcon.spriteName = "ui_setting_6_2";
		}
		else
		{
			m_SoundIcon.spriteName = "ui_setting_6_1";
		}
	}

	//========================
	public void OnClick_DataSave()
	{
		m_POPCloud.OpenSavePOP();
	}
	
	public void OnClick_DataLoad()
	{
		m_POPCloud.OpenLoadPOP();
	}

	//========================
	public void OnClick_Mission()
	{
		MyGameCenter.Android_ShowAchievement();
	}
	
	public void OnClick_Ranking()
	{
		MyGameCenter.Android_ShowLeaderBoard();
	}
	
	public void OnClick_Share()
	{
		MyAndroidPlugin.GetInstance().CallJavaFunc("ShareBox", "https://play.google.com/store/apps/details?id=com.example.game");
	}
	
	public void OnClick_Mail()
	{
		MyAndroidPlugin.GetInstance().CallJavaFunc("SendEmail", "https://play.google.com/store/apps/details?id=com.example.game");
	}
	
	public void OnClick_Rate()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
	}

	public void OnClick_Facebook()
	{
		MyAndroidPlugin.GetInstance().CallJavaFunc("GoFacebook", "FACEBOOK_PAGE_ID");
	}
	
	public void OnClick_OtherGame()
	{
		Application.OpenURL("https://games.example/other");
	}

	//========================



	void Awake()
	{
		m_UIPOP = transform.Find( "pop" ).GetComponent<pop_motion>();
		m_UICloudID = m_UIPOP.transform.Find( "cloud_id" ).GetComponent<UILabel>();
		m_UIInput = m_UIPOP.transform.Find( "coupon" ).GetComponent<UIInput>();
		m_UICouponText = m_UIInput.transform.Find( "text" ).GetComponent<UILabel>();
		m_POPCloud = transform.Find( "pop_cloud" ).GetComponent<pop_cloud>();
		m_POPCloud.Init();

		// Sets the icon to match the saved setting before the first toggle.
		RefreshSoundIcon();
	}
}
