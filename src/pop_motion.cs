/*
 * Plays a frame-counted scale bounce when a popup is shown. Play activates the object and arms the
 * timer, then Update steps the scale once per frame until the sequence ends.
 */
using UnityEngine;

public class pop_motion : MonoBehaviour {
	private Vector3 m_TempVec;
    private int m_OpenTimer;

    public void Play() {
        m_OpenTimer = 1;
        gameObject.SetActive(true);
    }

    /********************************************************/
    /* 버튼 클릭 관련 */
    /********************************************************/
    public void OnClick_Close() {
        gameObject.SetActive(false);
    }

	private void Update() {
        UpdateOpen();
	}

    // 팝업창 등장(0.98배 > 1.03배 > 1배)
    private void UpdateOpen() {
        if (m_OpenTimer > 0) {
            m_OpenTimer++;
            // nTime runs from 0: the scale rises from 0.98 to 1.03 at 5, then falls from 1.02 at 6
            // to 1.00 at 8. At 9 the scale is set to 1 and the timer stops, about ten frames in
            // all.
            int nTime = m_OpenTimer - 2;
            float nScale = 1;
            if (nTime < 6) {
                nScale = 0.98f + (nTime * 0.01f);
            } else if (nTime < 9) {
                nScale = 1.02f - ((nTime - 6) * 0.01f);
            } else {
                m_OpenTimer = 0;
            }
            m_TempVec.Set(nScale, nScale, nScale);
            transform.localScale = m_TempVec;
            return;
        }
    }
}
