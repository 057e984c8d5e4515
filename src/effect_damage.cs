/*
 * A pooled floating hit marker. Create claims an idle instance, shows the chosen label sprites,
 * places it 140 above nLocalPos and sets its sorting. FixedUpdate then lifts and shrinks it until
 * Remove hides it after about a second. Init must run first, since it fills every renderer
 * reference used here.
 */
using UnityEngine;

public class effect_damage : MonoBehaviour 
{

	/// <summary>
	/// Ten digit renderers are chained as nested children named "damage", each offset 0.4 along x
	/// from its parent.
	/// </summary>
	private SpriteRenderer[] m_UIDamage = new SpriteRenderer[10];

	private int m_Monster;

	private SpriteRenderer m_Critical;
	private SpriteRenderer m_HeadShot;
	private SpriteRenderer m_SuperCrt;
	private SpriteRenderer m_Normal;

	private int m_Timer;
	private float m_Frame;

	private int m_CreateCount;

	private Vector3 m_TempVec = new Vector3();
	private Vector3[] m_TempVecList = new Vector3[5];

	public bool Create(long nDamage, Vector3 nLocalPos, int nCount, bool nHead, int nMonster, int nCreateCount, bool nCritical, bool nSuperCrt, bool nNormal)
	{
		// A busy instance refuses and returns false, so the caller can try another.
		if(m_Timer > 0)
		{
			return false;
		}

		m_CreateCount = nCreateCount;
		m_Timer = 1;
		m_Frame = 0;

		gameObject.SetActive(true);

		if(nHead == true)
		{
			m_HeadShot.gameObject.SetActive(true);
		}
		else
		{
			m_HeadShot.gameObject.SetActive(false);
		}

		if(nCritical == true)
		{
			m_Critical.gameObject.SetActive(true);
		}
		else
		{
			m_Critical.gameObject.SetActive(false);
		}

		if(nSuperCrt == true)
		{
			m_SuperCrt.gameObject.SetActive(true);
		}
		else
		{
			m_SuperCrt.gameObject.SetActive(false);
		}

		if(nNormal == true)
		{
			m_Normal.gameObject.SetActive(true);
		}
		else
		{
			m_Normal.gameObject.SetActive(false);
		}



		m_Monster = nMonster;

		m_TempVec = nLocalPos;

		int nDynamicY = 140;

		m_TempVec.y += nDynamicY;

		transform.localPosition = m_TempVec;

		// Only the digits and the headshot mark get nCount as their sorting order; the other
		// labels keep theirs.
		for(int i=0; i<m_UIDamage.Length; i++)
		{
			m_UIDamage[i].sortingOrder = nCount;
		}
		m_HeadShot.sortingOrder = nCount;

		return true;
	}

	public void Remove()
	{
		m_Frame = 0;
		m_Timer = 0;
		gameObject.SetActive(false);
	}

	public void CheckRemove(int nCreateCount)
	{
		// Removal happens only when the id matches the one stored at creation, so a request for an
		// older hit does not hide a reused instance.
		if(m_CreateCount == nCreateCount)
		{
			Remove();
		}
	}

	// Use this for initialization
	public void Init()
	{
		m_HeadShot = transform.Find("headshot").GetComponent<SpriteRenderer>();
		m_Critical = transform.Find("critical").GetComponent<SpriteRenderer>();
		m_SuperCrt = transform.Find("super").GetComponent<SpriteRenderer>();
		m_Normal = transform.Find("normal").GetComponent<SpriteRenderer>();

		for(int i=0; i<m_TempVecList.Length; i++)
		{
			m_TempVecList[i] = new Vector3();
		}

		m_UIDamage[0] = transform.Find("damage").GetComponent<SpriteRenderer>();
		for(int i=1; i<m_UIDamage.Length; i++)
		{
			m_UIDamage[i] = m_UIDamage[i-1].transform.Find("damage").GetComponent<SpriteRenderer>();
			m_TempVec.Set(0.4f, 0, 0);
			m_UIDamage[i].transform.localPosition = m_TempVec;
		}
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		if(m_Timer > 0)
		{
			m_Frame += Time.deltaTime;
			m_Timer ++;
			m_TempVec = transform.localPosition;
			m_TempVec.y += 1;
			transform.localPosition = m_TempVec;

			// Scale is 80 times (1 - frame/2): 80 at the start, 60 at 0.5 s and 40 at 1 s, after
			// which Remove runs.
			m_TempVec.Set(80 * (1 - m_Frame * 0.5f),80 * (1 - m_Frame * 0.5f),1);
			transform.localScale = m_TempVec;
			if(m_Frame > 1.0f)
			{
				Remove();
			}
		}
	}
}
