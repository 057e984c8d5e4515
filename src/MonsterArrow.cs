/*
 * Runs one pooled monster missile. Create claims a free slot for sorts 0 to 2, sets color, trail
 * and scale, and gives the missile a travel budget of the sort's attack range plus 50. FixedUpdate
 * moves it left each tick and subtracts that distance; once the budget goes negative, Remove frees
 * the slot. MonsterDamage passes a team hit on to the monster that fired the missile.
 */
using UnityEngine;

//=========================================================================================================================
//
//	몬스터 화살
//
//		몬스터가 쏘아대는 화살
//
//=========================================================================================================================
public class MonsterArrow : MonoBehaviour
{
	int				m_Timer;
	/// <summary>
	/// -1 means the slot is free; otherwise it holds the firing monster's sort.
	/// </summary>
	int				m_MonsterNum = -1;
	long			m_Damage;
	float			m_MoveAmount;
	page_stage		m_PageStage;
	SpriteRenderer	m_UISprite;
	TrailRenderer	m_Trail;
	Monster			m_MonsterObject;
	Vector3			m_TempVec;

	// 생성
	//
	public bool Create(Monster nMonsterObject, int nMonsterNum, long nDamage, Vector3 nWorldPos)
	{
		if(m_MonsterNum < 0 && (nMonsterNum == 0 || nMonsterNum == 1 || nMonsterNum == 2))
		{
			gameObject.SetActive(true);
			m_MonsterObject = nMonsterObject;
			m_Timer = 1;
			m_MonsterNum = nMonsterNum;
			m_Damage = nDamage;

			transform.position = nWorldPos;
			transform.localPosition = DEF_Balancing_Monster.LocalPosition_Missail(nMonsterNum, transform.localPosition);

			m_UISprite.color = DEF_Balancing_Monster.Color_Missail(nMonsterNum);

			m_Trail.startColor = DEF.COLOR(255, 255, 255);
			m_Trail.endColor = DEF_Balancing_Monster.Color_Missail(nMonsterNum);
			
			// With range 300 the budget is 350. Sort 0 moves 20 per tick, so it is still at 10
			// after 17 ticks and is removed on the 18th.
			m_MoveAmount = DEF_Balancing_Monster.ATTACK_RANGE(nMonsterNum) + 50.0f;

			if (nMonsterNum == 2)
			{
				// Sort 2 travels with both sprite and trail hidden.
				m_UISprite.enabled = false;
				m_Trail.enabled = false;
			}
			else
			{
				m_UISprite.enabled = true;
				m_Trail.enabled = true;

				if (nMonsterNum == 0)
				{
					m_TempVec.Set(20, 20, 20);
					m_UISprite.transform.localScale = m_TempVec;
				}
				else
				{
					m_TempVec.Set(100, 100, 100);
					m_UISprite.transform.localScale = m_TempVec;
				}
			}
			return true;
		}
		return false;
	}

	// 몬스터 객체
	//
	public Monster Monster()
	{
		return m_MonsterObject;
	}

	// 가지고 있는 몬스터 넘버
	//
	public int MonsterNum() { return m_MonsterNum; }

	// 없애기
	//
	public long Remove()
	{
		// A live missile returns its stored damage; one already free returns 10000000.
		if(m_MonsterNum >= 0)
		{
			m_MonsterNum = -1;
			gameObject.SetActive(false);
			long lTemp = m_Damage;
			return lTemp;
		}
		m_MonsterNum = -1;
		gameObject.SetActive(false);
		return 10000000;
	}
	
	// 팀 공격
	//
	public void MonsterDamage(int nHero, float nMulti, bool nSkill)
	{
		m_MonsterObject.DamageByTeamArrow(nHero, nMulti, nSkill);
	}

	// 만들어져 있냐
	//
	public bool IsCreate()
	{
		if(m_MonsterNum < 0)
		{
			return false;
		}
		return true;
	}

	// 초기화
	//
	public void Init(page_stage nPageStage)
	{
		m_PageStage = nPageStage;
		m_UISprite = transform.GetComponent<SpriteRenderer>();
		m_Trail = transform.GetComponent<TrailRenderer>();
	}
	
	// 갱신
	//
	void FixedUpdate ()
	{
		if(m_MonsterNum >= 0)
		{
			// 돼지풍
			if(m_MonsterNum == 0 || m_MonsterNum == 2)
			{
				m_TempVec = transform.localPosition;
				m_TempVec.x -= 20.0f;
				transform.localPosition = m_TempVec;
				m_MoveAmount -= 20.0f;
			}

			// 토네이도
			else if(m_MonsterNum == 1)
			{
				// m_Timer starts at 1, so sort 1 holds still for its first 8 ticks, then moves 30
				// left and 5 down per tick.
				m_Timer++;
				if(m_Timer < 10)
				{
					return;
				}

				m_TempVec = transform.localPosition;
				m_TempVec.x -= 30.0f;
				m_TempVec.y -= 5.0f;
				transform.localPosition = m_TempVec;
				m_MoveAmount -= 30.0f;
			}

			if(m_MoveAmount < 0.0f)
			{
				Remove();
			}
		}
	}
}
