/*
 * Offers a gold bonus popup. Open shows the CoinBounceVideo amount, and either OK pays it and sets
 * the next bonus time, while the video button starts an ad. When gBonusReward becomes true,
 * FixedUpdate doubles the amount and switches to the result view.
 */
using UnityEngine;

public class pop_bonus : MonoBehaviour {

	/// <summary>
	/// Polled by FixedUpdate, so whatever sets it is picked up on the next fixed step.
	/// </summary>
	public static bool	gBonusReward	= false;	// 코인두배

	private long		m_Coin = 0;

	private pop_motion	m_POPMotion;
	private UILabel		m_UIFirst;
	private UILabel		m_UIFirstCoin;
	private UILabel		m_UIResult;
	private UILabel		m_UIResultCoin;

	public void Open() {
		gameObject.SetActive(true);
		m_POPMotion.Play();
		m_Coin					= DEF_Balancing.CoinBounceVideo();
		m_UIFirstCoin.text	= m_Coin.ToString();
		m_UIFirst.gameObject.SetActive(true);
		m_UIResult.gameObject.SetActive(false);
	}

	public void OnClick_Close() {
		gameObject.SetActive(false);
	}

	public void OnClick_OK() {
		// The next bonus time is set from the server time, so the bonus cannot be taken again
		// until that moment passes.
		DEF.gBonusTime	= DEF.gServerTime+1200000L;
		DEF.UseGold(m_Coin);
		DEF.SAVE();
		DEF.SAVE_NOW();
		OnClick_Close();
	}

	public void OnClick_Video() {
		// Cleared before the ad starts, so a stale true cannot double this offer.
		gBonusReward	= false;
		MyUnityADS.ShowUnityAds(MyUnityADS.FROM.BONUS_GOLD);
	}

	public void OnClick_Double_OK() {
		DEF.gBonusTime	= DEF.gServerTime+1200000L;
		DEF.UseGold(m_Coin);
		DEF.SAVE();
		DEF.SAVE_NOW();
		OnClick_Close();
	}

	void Awake() {
		m_POPMotion				= transform.GetComponent<pop_motion>();
		m_UIFirst				= transform.Find("title").GetComponent<UILabel>();
		m_UIFirstCoin			= m_UIFirst.transform.Find("gold").GetComponent<UILabel>();
		m_UIResult				= transform.Find("result").GetComponent<UILabel>();
		m_UIResultCoin			= m_UIResult.transform.Find("gold").GetComponent<UILabel>();
	}

	/// <summary>
	/// Reset at once so the doubling runs a single time; m_Coin then holds twice the base amount
	/// for OnClick_Double_OK to pay.
	/// </summary>
	void FixedUpdate() {
		if (gBonusReward) {
			gBonusReward		= false;
			m_Coin				= DEF_Balancing.CoinBounceVideo() * 2;
			m_UIFirst.gameObject.SetActive(false);
			m_UIResult.gameObject.SetActive(true);
			m_UIResultCoin.text	= m_Coin.ToString();
			m_POPMotion.Play();
		}
	}


}
