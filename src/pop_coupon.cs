/*
 * A popup that shows a coupon result string in its "pop/ruby" label. Awake caches the motion
 * component and the label; Open activates the popup, plays the motion and sets the text.
 */
using UnityEngine;

public class pop_coupon : MonoBehaviour 
{
    private pop_motion m_UIPOP = null;
    private UILabel m_UIRuby = null;
    
    public void Open(string nStr)
    {
        this.gameObject.SetActive(true);
        this.m_UIPOP.Play();
        this.m_UIRuby.text = nStr;
    }

    public void OnClick_Close()
    {
        this.gameObject.SetActive(false);
    }

    void Awake()
    {
        this.m_UIPOP = transform.GetComponent<pop_motion>();
        this.m_UIRuby = transform.Find("pop").Find("ruby").GetComponent<UILabel>();
    }
}
