/*
 * Computes the PvP ranking reward and, when the object wakes, fills the nine reward labels of the
 * info popup with it.
 */
using UnityEngine;

public class pop_ranking_result_info : MonoBehaviour
{

	// Static...
	public static int GetReward( long nRanking, long nTotal )
	{
		if( nRanking <= 1)
			return 3000;
		else if( nRanking <= 2)
			return 2800;
		else if( nRanking <= 3)
			return 2600;
		else if( nRanking <= 4)
			return 2400;
		else if( nRanking <= 10)
			return 2000;
		else if( nRanking <= 30)
			return 1500;
		else if( nRanking <= 50)
			return 1000;
		else
		{
			long nTemp = nRanking * 100 / nTotal;

			if( nTemp <= 20 )
				return 500;
			else if( nTemp <= 50 )
				return 300;
		}

		return 0;
	}

	// Etc...
	public void Awake()
	{
		// Each label uses a sample rank from its bracket. For example, rank 200 of 1000 gives
		// percentile 20, so the reward is 500.
		transform.Find("Grid").Find("reward_1").GetComponent<UILabel>().text = GetReward( 1, 100 ).ToString();
		transform.Find("Grid").Find("reward_2").GetComponent<UILabel>().text = GetReward( 2, 100 ).ToString();
		transform.Find("Grid").Find("reward_3").GetComponent<UILabel>().text = GetReward( 3, 100 ).ToString();
		transform.Find("Grid").Find("reward_4").GetComponent<UILabel>().text = GetReward( 4, 100 ).ToString();
		transform.Find("Grid").Find("reward_5").GetComponent<UILabel>().text = GetReward( 5, 100 ).ToString();
		transform.Find("Grid").Find("reward_6").GetComponent<UILabel>().text = GetReward( 11, 100 ).ToString();
		transform.Find("Grid").Find("reward_7").GetComponent<UILabel>().text = GetReward( 31, 100 ).ToString();
		transform.Find("Grid").Find("reward_8").GetComponent<UILabel>().text = GetReward( 200, 1000 ).ToString();
		transform.Find("Grid").Find("reward_9").GetComponent<UILabel>().text = GetReward( 500, 1000 ).ToString();
	}
}
