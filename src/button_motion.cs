/*
 * Pulses the scale of the attached UISprite, either once through Play and Update or at a phase the
 * caller drives through Loop.
 */
using UnityEngine;

public class button_motion : MonoBehaviour {
	
	private int m_Timer;

	private UISprite m_UIButton;

	private Vector3 m_TempVec;

	void Awake()
	{
		m_UIButton = transform.GetComponent<UISprite>();
	}



	// Use this for initialization
	public void Init()
	{
		m_TempVec.Set(1, 1, 1);
		m_UIButton.transform.localScale = m_TempVec;
	}

	// Update is called once per frame
	void Update () 
	{
		// Counted per rendered frame. Phases 0 to 8 give scales 1, 0.96, 0.92, 0.92, 1.0, 1.08,
		// 1.08, 1.06, 1.04, and phase 9 stops at scale 1.
		if(m_Timer > 0)
		{
			m_Timer ++;

			int i = m_Timer-2;

			float nRatio = 1;
			if(i<3)
			{
				nRatio = 1 - 0.04f*i;
			}
			else if(i<6)
			{
				nRatio = 0.92f + 0.08f*(i-3);
			}
			else if(i<9)
			{
				nRatio = 1.08f - 0.02f*(i-6);
			}
			else
			{
				m_Timer = 0;
			}
			m_TempVec.Set(nRatio,nRatio,nRatio);
			m_UIButton.transform.localScale = m_TempVec;
		}
	}

	public void Play()
	{
		m_Timer = 1;
	}

	public void Loop(int tTimer)
	{
		// The remainder goes negative below 2, so tTimer 0 gives phase -2, which takes the first
		// branch and scales to 1.08.
		int i = (tTimer-2)%9;

		float nRatio = 1;
		if(i<3)
		{
			nRatio = 1 - 0.04f*i;
		}
		else if(i<6)
		{
			nRatio = 0.92f + 0.08f*(i-3);
		}
		else if(i<9)
		{
			nRatio = 1.08f - 0.02f*(i-6);
		}
		m_TempVec.Set(nRatio,nRatio,nRatio);
		m_UIButton.transform.localScale = m_TempVec;
	}
}
