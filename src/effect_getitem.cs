/*
 * A pooled pickup effect for a weapon, cash or gold. Each Create call returns false while the
 * effect is busy; otherwise it places the effect and shows one sprite. A weapon starts its timer
 * at 1 and drifts upward. Cash and gold start at 100, fly along a LeanTween spline to a fixed
 * point on the next fixed step, and hide after 0.6 s. Init must run before any Create, since it
 * fills the renderer and label references.
 */
using UnityEngine;

public class effect_getitem : MonoBehaviour 
{
	private SpriteRenderer m_UIWeapon;
	private SpriteRenderer m_UICoin;

	private SpriteRenderer m_UICash;
	private UILabel m_UIDouble;

	private int m_Timer;
	private float m_Frame;

	private Vector3[] m_TempVecList = new Vector3[6];
	private Vector3 m_TempVec = new Vector3();

	public bool CreateWeapon(DEF_Balancing_Weapon.WEAPON nWeapon, Vector3 nPos, int nMonster)
	{
		if(m_Timer > 0)
		{
			return false;
		}
		gameObject.SetActive(true);
		ResetFirstPosition(nPos, nMonster);
		m_Timer = 1;
		m_Frame = 0;

		m_UIWeapon.gameObject.SetActive(true);
		// Looks up the object named RootInit and its RootSprite on every call; the enum value
		// indexes its six-entry weapon array.
		m_UIWeapon.sprite = GameObject.Find("RootInit").GetComponent<RootSprite>().getItemWeapon((int)nWeapon);
		m_UICoin.gameObject.SetActive(false);
		m_UICash.gameObject.SetActive(false);
		return true;
	}
	
	public bool CreateCash(long nCount, Vector3 nPos, int nMonster)
	{
		if(m_Timer > 0)
		{
			return false;
		}
		gameObject.SetActive(true);
		ResetFirstPosition(nPos, nMonster);
		m_Timer = 100;
		m_Frame = 0;

		m_UIWeapon.gameObject.SetActive(false);
		m_UICoin.gameObject.SetActive(false);
		m_UICash.gameObject.SetActive(true);


		return true;
	}

	public bool CreateGold(long nCount, Vector3 nPos, int nMonster)
	{
		if(m_Timer > 0)
		{
			return false;
		}
		gameObject.SetActive(true);
		ResetFirstPosition(nPos, nMonster);
		m_Timer = 100;

		m_UIWeapon.gameObject.SetActive(false);
		m_UICoin.gameObject.SetActive(true);
		m_UICash.gameObject.SetActive(false);

		
		// The double label is a child of the coin, so it appears only with gold: x2 by default, x4
		// when gDouble is 2, x8 when it is 4.
		if(DEF.gSkill_2_Gold > 0)
		{
			m_UIDouble.gameObject.SetActive(true);

			if(pop_stage_select.gDouble == 2)
			{
				m_UIDouble.text = "x4";
			}
			else if(pop_stage_select.gDouble == 4)
			{
				m_UIDouble.text = "x8";
			}
			else
			{
				m_UIDouble.text = "x2";
			}
		}
		else
		{
			m_UIDouble.gameObject.SetActive(false);
		}

		return true;
	}

	public void Remove()
	{
		m_Timer = 0;
		gameObject.SetActive(false);
	}

	public bool IsCreate()
	{
		if(m_Timer > 0)
			return true;
		return false;
	}

	// Use this for initialization
	public void Init()
	{
		m_UIWeapon = transform.Find("weapon").GetComponent<SpriteRenderer>();
		m_UICoin = transform.Find("coin").GetComponent<SpriteRenderer>();
		m_UICash = transform.Find("cash").GetComponent<SpriteRenderer>();
		m_UIDouble = m_UICoin.transform.Find("double").GetComponent<UILabel>();

	}

	// Update is called once per frame
	void FixedUpdate () 
	{
		if(m_Timer > 0)
		{
			m_Timer ++;

			if(m_UICash.gameObject.activeSelf == true || m_UICoin.gameObject.activeSelf == true)
			{
				float nSpeed = 0.6f;
				// Cash and gold start at 100, so the first step reaches 101 and builds the path;
				// later steps only time the 0.6 s flight.
				if(m_Timer >= 101)
				{
					if(m_Timer == 101)
					{
						m_TempVecList[0] = transform.localPosition;
						m_TempVecList[1] = transform.localPosition;
						if(m_UICash.gameObject.activeSelf == true)
						{
							// The six points repeat each end, because LeanTween's spline uses the
							// first and last as control points. Cash bends 50 left toward (-146,
							// 262), and the coin bends 50 right toward (123, 262).
							m_TempVecList[4].Set(-146, 262,0);
							m_TempVecList[5].Set(-146, 262,0);
							m_TempVecList[2].Set(m_TempVecList[0].x - 50, Vector3.Lerp(m_TempVecList[0], m_TempVecList[5], 0.4f).y , 0);
							m_TempVecList[3].Set(Vector3.Lerp(m_TempVecList[0], m_TempVecList[5], 0.8f).x, Vector3.Lerp(m_TempVecList[0], m_TempVecList[5], 0.8f).y, 0);
						}
						else if(m_UICoin.gameObject.activeSelf == true)
						{
							m_TempVecList[4].Set(123, 262,0);
							m_TempVecList[5].Set(123, 262,0);
							m_TempVecList[2].Set(m_TempVecList[0].x + 50, Vector3.Lerp(m_TempVecList[0], m_TempVecList[5], 0.4f).y, 0);
							m_TempVecList[3].Set(Vector3.Lerp(m_TempVecList[0], m_TempVecList[5], 0.8f).x, Vector3.Lerp(m_TempVecList[0], m_TempVecList[5], 0.8f).y, 0);
						}
						LeanTween.moveSplineLocal(gameObject, m_TempVecList, nSpeed);
					}
					else
					{
						m_Frame += Time.deltaTime;
						if(m_Frame > nSpeed)
						{
							m_Timer = 0;
							m_Frame = 0;
							gameObject.SetActive(false);
						}
					}
				}
			}
			else
			{
				// A weapon rises 0.5 per step while its timer is below 100. Starting from 1 it
				// moves on timers 2 to 99, which is 98 steps or 49 units, and it hides at 100.
				if(m_Timer < 100)
				{
					m_TempVec = transform.localPosition;
					m_TempVec.y += 0.5f;
					transform.localPosition = m_TempVec;
				}
				else
				{
					m_Timer = 0;
					gameObject.SetActive(false);
				}
			}
		}
	}

	private void ResetFirstPosition(Vector3 nPos, int nMonster)
	{
		m_TempVec = nPos;
		transform.localPosition = m_TempVec;
	}
}
