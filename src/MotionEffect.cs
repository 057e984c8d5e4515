/*
 * Animates a transform on each fixed tick. StartMotion sets m_Timer to 1, and while m_Timer is
 * positive the pulsing scale always runs, whatever m_Type holds. The auto modes (bob up and down,
 * sway left and right, spin) run only while m_Timer is 0, driven by the m_Type set in the
 * inspector; StopMotion sets the type to NONE and halts both.
 */
using UnityEngine;

public class MotionEffect : MonoBehaviour
{
	public enum TYPE
	{
		NONE = -1,
		ZERO_BIG_ZERO = 0,
		AUTO_LEFT_RIGHT = 99,
		AUTO_UP_DOWN = 100,
		AUTO_SPIN = 101,
	}

	public TYPE		m_Type;
	public float		m_Move = 1;
	int				m_Timer;
	int				m_AutoTimer;
	Vector3			m_FirstPos = default(Vector3);
	Vector3			m_TempVec = default(Vector3);

	//=========================================================================================================
	//
	//	InterFace
	//
	public void StartMotion(TYPE nType)
	{
		m_Timer = 1;
		m_Type = nType;
	}

	public void StopMotion()
	{
		m_Timer = 0;
		m_Type = TYPE.NONE;
	}

	public bool IsPlay()
	{
		if(m_Timer > 0)
		{
			return true;
		}

		return false;
	}
	
	//=========================================================================================================
	// 초기화
	//
	void Awake()
	{
		m_FirstPos = transform.localPosition;
	}

	//=========================================================================================================
	// 구동부
	//
	void FixedUpdate()
	{
		if(m_Timer > 0)
		{
			m_Timer++;
			ZERO_BIG_ZERO_Draw();
		}

		else if(m_Type == TYPE.AUTO_UP_DOWN)
		{
			DRAW_AUTO_UP_DOWN();
		}
		else if(m_Type == TYPE.AUTO_SPIN)
		{
			DRAW_AUTO_SPIN();
		}
		else if(m_Type == TYPE.AUTO_LEFT_RIGHT)
		{
			DRAW_AUTO_LEFT_RIGHT();
        }
	}

	void ZERO_BIG_ZERO_Draw()
	{
		float f = 1;
		if(m_Timer < 10)
		{
			// Scale rises by 0.01 per tick to 1.09, then falls from 1.1 to 1.01; at tick 20 the
			// scale returns to 1 and the timer restarts at 1.
			f = 1 + 0.01f * m_Timer;
		}
		else if(m_Timer < 20)
		{
			f = 1.1f - 0.01f * (m_Timer - 10);
		}
		else
		{
			m_Timer = 1;
		}

		m_TempVec.Set(f, f, f);
		transform.localScale = m_TempVec;
	}

	void DRAW_AUTO_UP_DOWN()
	{
		m_AutoTimer++;
		m_TempVec = transform.localPosition;
		// Ten ticks up, then ten down by m_Move each, so the position returns to its start every
		// 20 ticks.
		int nTimer = m_AutoTimer % 20;
		if (nTimer < 10)
		{
			m_TempVec.y += m_Move;
		}
		else
		{
			m_TempVec.y -= m_Move;
        }
		transform.localPosition = m_TempVec;
	}

	void DRAW_AUTO_LEFT_RIGHT()
	{
		m_AutoTimer++;
		m_TempVec = transform.localPosition;
		int nTimer = m_AutoTimer % 20;
		if (nTimer < 10)
		{
			m_TempVec.x += m_Move;
		}
		else
		{
			m_TempVec.x -= m_Move;
		}
		transform.localPosition = m_TempVec;
	}

	void DRAW_AUTO_SPIN()
	{
		m_AutoTimer++;
		m_TempVec = transform.eulerAngles;
		// Adds m_Move degrees around z on every tick.
		m_TempVec.z += m_Move;
		transform.eulerAngles = m_TempVec;
	}
}
